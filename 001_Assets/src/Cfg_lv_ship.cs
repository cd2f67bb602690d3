/// <summary>
/// A plain data row of two ints and one long, with no logic.
/// </summary>
public class cfg_lv_ship {
    public int lv {get;set;} 

    public int type {get;set;} 

    public long exp {get;set;} 

}
