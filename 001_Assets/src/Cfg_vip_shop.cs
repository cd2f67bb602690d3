/// <summary>
/// A shop item row with name and desc translated through Lang.TranslateFromDb on each read. Every
/// other field is a plain int or string.
/// </summary>
public class cfg_vip_shop {
    public int id {get;set;} 

    public int itemid {get;set;} 

    private string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }

    public int type {get;set;} 

    private string _desc;
    public string desc
    {
        get { return Lang.TranslateFromDb(_desc); }
        set { _desc = value; }
    }

    public string gift_contents {get;set;} 

    public int count {get;set;} 

    public int place {get;set;} 

    public int reduce_buy_gold {get;set;} 

    public int max_gold {get;set;} 

    public int gold_inc {get;set;} 

    public string condition {get;set;} 

    /// <summary>
    /// refresh_rate, refresh_max_num and shop_lv_max_buy are typed string, not int, and this class
    /// never parses them.
    /// </summary>
    public string refresh_rate {get;set;} 

    public string refresh_max_num {get;set;} 

    public string shop_lv_max_buy {get;set;} 

    public int buy_itemid {get;set;} 

    public int reduce_rate {get;set;} 

    public int reduce_buy_num {get;set;} 

    public int item_effect_time {get;set;} 

    public int shop_exp {get;set;} 

    public int group {get;set;} 

    public int group_exchange {get;set;} 

}
