/// <summary>
/// Holds one row of activity mission data. name and page_name keep the raw stored text and pass it
/// through Lang.TranslateFromDb on every read, while click and reward stay unparsed strings.
/// </summary>
public class cfg_act_2003 {
    public int tid {get;set;} 

    private string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }

    public int day {get;set;} 

    public int page {get;set;} 

    private string _page_name;
    public string page_name
    {
        get { return Lang.TranslateFromDb(_page_name); }
        set { _page_name = value; }
    }

    public int show_seq {get;set;} 

    public int mission_group {get;set;} 

    public int mission_finish {get;set;} 

    public string click {get;set;} 

    public string reward {get;set;} 

    public int need_count {get;set;} 

}
