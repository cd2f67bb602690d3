/// <summary>
/// Result of adding a production queue: a gold amount and a gained items string.
/// </summary>
public class P_IncreaseProduceTeam
{
	public int gold;
    public string get_items;
}
