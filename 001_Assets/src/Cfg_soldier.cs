/// <summary>
/// A plain data row of four integer costs, with no logic.
/// </summary>
public class cfg_soldier {
    public int tech_lv {get;set;} 

    public int cost_metal {get;set;} 

    public int cost_crystal {get;set;} 

    public int cost_energy {get;set;} 

}
