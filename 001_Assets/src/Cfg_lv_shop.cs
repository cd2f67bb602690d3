/// <summary>
/// A plain data row of two integers, with no logic of its own.
/// </summary>
public class cfg_lv_shop {
    public int lv {get;set;} 

    public int exp {get;set;} 

}
