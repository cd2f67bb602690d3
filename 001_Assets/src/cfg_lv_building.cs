/// <summary>
/// One level of one building type, with resource and time costs, required user and main levels, and
/// two descriptions translated on read. The rows are loaded as a list rather than keyed, and handed
/// to Building.
/// </summary>
public class cfg_lv_building
{
    public int building_level { get; set; }
    public int building_type { get; set; }
    public int need_metal { get; set; }
    public int need_crystal { get; set; }
    public int need_energy { get; set; }
    public int need_time { get; set; }
    private string _desc;
    public string desc
    {
        get { return Lang.TranslateFromDb(_desc); }
        set { _desc = value; }
    }
    private string _desc2;
    public string desc2
    {
        get { return Lang.TranslateFromDb(_desc2); }
        set { _desc2 = value; }
    }
    public int building_exp { get; set; }
    public int need_user_lv { get; set; }
    public int need_main_lv { get; set; }
    public int building_fight { get; set; }
    public int auto_seq { get; set; }
}
