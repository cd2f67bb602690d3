/// <summary>
/// Holds one activity mission row. mission_desc is stored raw and translated through
/// Lang.TranslateFromDb on each read, while mission_finish and the three reward strings stay
/// unparsed.
/// </summary>
public class cfg_act_2019 {
    public int tid {get;set;} 

    private string _mission_desc;
    public string mission_desc
    {
        get { return Lang.TranslateFromDb(_mission_desc); }
        set { _mission_desc = value; }
    }

    public int mission_group {get;set;} 

    public string mission_finish {get;set;} 

    public string reward_0 {get;set;} 

    public string reward_1 {get;set;} 

    public string reward_2 {get;set;} 

}
