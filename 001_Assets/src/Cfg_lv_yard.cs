/// <summary>
/// A plain data row of four integers, with no logic of its own.
/// </summary>
public class cfg_lv_yard {
    public int lv {get;set;} 

    public int ship_lv {get;set;} 

    public int letter {get;set;} 

    public int star_lv {get;set;} 

}
