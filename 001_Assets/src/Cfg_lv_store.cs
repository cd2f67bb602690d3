/// <summary>
/// A plain data row of four integers, with no logic of its own.
/// </summary>
public class cfg_lv_store {
    public int store_lv {get;set;} 

    public int store_type {get;set;} 

    public int fight_mod {get;set;} 

    public int store_max {get;set;} 

}
