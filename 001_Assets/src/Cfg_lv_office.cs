/// <summary>
/// A data row whose office_name and office_desc are stored raw and translated through
/// Lang.TranslateFromDb on each read. need_item, need_face and icon stay untranslated strings.
/// </summary>
public class cfg_lv_office {
    public int office_lv {get;set;} 

    private string _office_name;
    public string office_name
    {
        get { return Lang.TranslateFromDb(_office_name); }
        set { _office_name = value; }
    }

    public string need_item {get;set;} 

    public string need_face {get;set;} 

    private string _office_desc;
    public string office_desc
    {
        get { return Lang.TranslateFromDb(_office_desc); }
        set { _office_desc = value; }
    }

    public string icon {get;set;} 

    public int att_mod {get;set;} 

}
