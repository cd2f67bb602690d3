/// <summary>
/// A ship display row of plain numeric and string settings plus three description texts. desc1 to
/// desc3 are each stored raw and translated through Lang.TranslateFromDb on every read. The two
/// degree values are floats, unlike single_rmb_open_degree.
/// </summary>
public class cfg_ship_display {
    public int id { get; set; }

    public int fix_base {get;set;} 

    public int fix_inc {get;set;} 

    public string show_ship {get;set;} 

    public int item_id {get;set;} 

    public int gold {get;set;} 

    public int gold_ten {get;set;} 

    public int show_lv {get;set;} 

    public int single_rmb_open_degree {get;set;} 

    public float max_rmb_plan_degree {get;set;} 

    public int next_id {get;set;} 

    public float lv_open_degree { get; set; }

    private string _desc1;
    public string desc1
    {
        get { return Lang.TranslateFromDb(_desc1); }
        set { _desc1 = value; }
    }

    private string _desc2;
    public string desc2
    {
        get { return Lang.TranslateFromDb(_desc2); }
        set { _desc2 = value; }
    }

    /// <summary>
    /// Returned exactly as stored, without passing through translation.
    /// </summary>
    public string desc2_color { get; set; }

    private string _desc3;
    public string desc3
    {
        get { return Lang.TranslateFromDb(_desc3); }
        set { _desc3 = value; }
    }

}
