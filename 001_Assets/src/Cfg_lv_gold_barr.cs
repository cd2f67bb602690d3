/// <summary>
/// A plain data row of three integers, with no logic of its own.
/// </summary>
public class cfg_lv_gold_barr {
    public int g_lv {get;set;} 

    public int g_add_max {get;set;} 

    public int need_gold {get;set;} 

}
