/// <summary>
/// Holds one News item, which has text, a force flag and an id.
/// </summary>
public class P_ServerNotice
{
    public News news;
}

[System.Serializable]
public class News
{
    public string news;

    public int is_force;

    public int news_id;
}
