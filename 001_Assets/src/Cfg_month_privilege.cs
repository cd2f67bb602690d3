/// <summary>
/// A data row with an id, an item number and a translated name.
/// </summary>
public class cfg_month_privilege {
    public int id {get;set;} 

    private string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }

    public int item {get;set;} 

}
