/// <summary>
/// A plain data row of ints and strings; desc and reward are returned untranslated.
/// </summary>
public class cfg_lv_role {
    public int role_lv {get;set;} 

    public int role_exp {get;set;} 

    public int tili_buy {get;set;} 

    public int remind {get;set;} 

    public string desc {get;set;} 

    public string reward {get;set;} 

}
