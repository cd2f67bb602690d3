/// <summary>
/// Common ship columns shared by battle ship and non-player ship rows. Name is translated on each
/// read through Lang.TranslateFromDb.
/// </summary>
public class cfg_ship_base
{
    public int ship_id { get; set; }
    private string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }
    public int type { get; set; }
    public string display { get; set; }
    public int star_lv { get; set; }
}
