/// <summary>
/// Activity row keyed by aid in Cfg and given to Act. Title and description getters pass the stored
/// text through Lang.TranslateFromDb on every read, while the setters store it raw.
/// </summary>
public class cfg_act
{
    public int aid { get; set; }
    public int priority { get; set; }
    private string _act_title;

    public string act_title
    {
        get { return Lang.TranslateFromDb(_act_title); }
        set { _act_title = value; }
    }

    private string _act_desc;

    public string act_desc
    {
        get { return Lang.TranslateFromDb(_act_desc); }
        set { _act_desc = value; }
    }

    public int no_end { get; set; }
}
