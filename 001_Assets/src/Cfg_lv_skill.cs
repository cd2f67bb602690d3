/// <summary>
/// A plain data row of four integers, with no logic of its own.
/// </summary>
public class cfg_lv_skill {
    public int lv {get;set;} 

    public int type {get;set;} 

    public int buff {get;set;} 

    public int need_book {get;set;} 

}
