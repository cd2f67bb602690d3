/// <summary>
/// A data row whose name and desc hold raw text, translated through Lang.TranslateFromDb on each
/// get. The remaining int and string fields are plain stored values with no logic.
/// </summary>
public class cfg_lv_feature {
    private string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }

    public int type {get;set;} 

    public int commander_lv_unlock {get;set;} 

    public int commander_lv_notice {get;set;} 

    public int command_center_lv {get;set;} 

    public int research_lab_lv {get;set;} 

    private string _desc;
    public string desc
    {
        get { return Lang.TranslateFromDb(_desc); }
        set { _desc = value; }
    }

    public string icon {get;set;} 

    public int pos {get;set;} 

}
