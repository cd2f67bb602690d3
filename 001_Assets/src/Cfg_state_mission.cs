/// <summary>
/// A mission row whose mission_desc is translated through Lang.TranslateFromDb on each read.
/// mission_finish, reward_res, reward_other, condition and click stay unparsed strings.
/// </summary>
public class cfg_state_mission {
    public int tid {get;set;} 

    public int step {get;set;} 

    public int type {get;set;} 

    private string _mission_desc;
    public string mission_desc
    {
        get { return Lang.TranslateFromDb(_mission_desc); }
        set { _mission_desc = value; }
    }

    public int mission_group {get;set;} 

    public string mission_finish {get;set;} 

    public string reward_res {get;set;} 

    public string reward_other {get;set;} 

    public int need_count {get;set;} 

    public string condition {get;set;} 

    public int weight {get;set;} 

    public string click {get;set;} 

}
