/// <summary>
/// A plain data row of four integers, with no logic of its own.
/// </summary>
public class cfg_yard_monst {
    public int lv {get;set;} 

    public int first_atk_ts {get;set;} 

    public int atk_interval {get;set;} 

    public int hurt {get;set;} 

}
