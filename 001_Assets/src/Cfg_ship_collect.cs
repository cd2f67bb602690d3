/// <summary>
/// A data row of collection values. GetID joins star_lv and letter into a key, e.g. 3 and 2 give
/// "3_2".
/// </summary>
public class cfg_ship_collect {
    public int star_lv {get;set;} 

    public int letter {get;set;} 

    public int max_time {get;set;} 

    public int metal {get;set;} 

    public int crystal {get;set;} 

    public int energy {get;set;} 

    public int gold {get;set;} 

    public string GetID()
    {
        return string.Format("{0}_{1}", star_lv, letter);
    }
}
