/// <summary>
/// A plain integer data row of trait values per id, with no logic.
/// </summary>
public class cfg_ship_trait 
{
    public int id {get;set;} 

    public int fire {get;set;} 

    public int armor {get;set;} 

    public int shield {get;set;} 

    public int anti_aircraft {get;set;} 

    public int hp_max {get;set;} 

}
