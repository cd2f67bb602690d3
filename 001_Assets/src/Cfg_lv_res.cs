/// <summary>
/// A plain data row of three integers, with no logic of its own.
/// </summary>
public class cfg_lv_res {
    public int building_type {get;set;} 

    public int building_level {get;set;} 

    public int output_hour {get;set;} 

}
