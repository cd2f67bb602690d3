/*
 * A mission data row. name and mission_desc are stored raw and translated through
 * Lang.TranslateFromDb on each read, reward, create, mission_finish and click stay unparsed
 * strings, and the rest are plain integers.
 */
using UnityEngine;

public class cfg_mission {
    public int tid {get;set;} 

    private string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }

    private string _mission_desc;
    public string mission_desc
    {
        get { return Lang.TranslateFromDb(_mission_desc); }
        set { _mission_desc = value; }
    }

    public string reward {get;set;} 

    public string create {get;set;} 

    public string mission_finish {get;set;} 

    public int gtype {get;set;} 

    public int show_seq {get;set;} 

    public int value {get;set;} 

    public int show_group {get;set;} 

    public string click {get;set;} 

    public int mission_group {get;set;} 

    public int auto_click {get;set;} 

    public int need_count {get;set;} 

    public int tid_need {get;set;} 

}
