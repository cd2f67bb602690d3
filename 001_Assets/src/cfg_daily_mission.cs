/// <summary>
/// Daily mission row keyed by tid. Name and mission_desc are translated on every read, while
/// mission_finish stays a raw string.
/// </summary>
public class cfg_daily_mission
{
    public int tid { get; set; }
    public int mission_group { get; set; }
    private string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }
    public string mission_finish { get; set; }
    private string _mission_desc;
    public string mission_desc
    {
        get { return Lang.TranslateFromDb(_mission_desc); }
        set { _mission_desc = value; }
    }
}
