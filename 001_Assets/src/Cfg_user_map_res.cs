/// <summary>
/// cfg_user_map_res 星球表
/// </summary>

public class cfg_user_map_res {
    public int resid {get;set;} 

    public int land_type {get;set;} 

    public int land_lv {get;set;} 

    public int need_ts{get;set;} 

    public string output {get;set;} 

    public string cost {get;set;} 

    public int limit_count {get;set;} 

    public int prior_type {get;set;} 

    /// <summary>
    /// A private auto-property serves as the backing store for name.
    /// </summary>
    string _name {get;set;}
    public string name
    {
        // A null or empty stored name is returned as is, without calling the translator; anything
        // else is translated on each read.
        get { return string.IsNullOrEmpty(_name) ? _name : Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }

    public int name_type {get;set;} 

    private string _desc;
    public string desc
    {
        // desc follows the same rule: an empty or null value skips translation.
        get { return string.IsNullOrEmpty(_desc) ? _desc : Lang.TranslateFromDb(_desc); }
        set { _desc = value; }
    }

    public int delay {get;set;} 

}
