/// <summary>
/// A plain data row: an integer quality id with int and float modifiers.
/// </summary>
public class cfg_ship_qua {
    public int qua_id {get;set;} 

    public int ship_qua_mod {get;set;} 

    public float ship_qua_step_mod {get;set;} 

}
