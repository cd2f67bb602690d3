/// <summary>
/// Row pairing an activity id with a load_class string. Cfg's table load does not read this type.
/// </summary>
public class cfg_act_code
{
    public int aid { get; set; }
    public string load_class { get; set; }
}
