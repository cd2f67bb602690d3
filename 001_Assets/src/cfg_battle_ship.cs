/// <summary>
/// Battle ship row that extends the shared ship base columns. Cfg loads it keyed by ship_id and
/// passes it to Ship. Its desc and desc_key getters translate through Lang.TranslateFromDb on each
/// read, while the other string columns, such as step_item_num_set and stat_mod, are returned raw
/// for callers to parse.
/// </summary>
public class cfg_battle_ship : cfg_ship_base
{
    public int qua { get; set; }
    public int battle_weight { get; set; }
    public int ship_trait { get; set; }
    public int itemid { get; set; } // 该战舰可以合成的碎片
    public float first_atk_ts { get; set; }
    public float atk_interval { get; set; }
    private string _desc;

    public string desc
    {
        get
        {
            return Lang.TranslateFromDb(_desc);
        }
        set
        {
            _desc = value;
        }
    } // 描述

    private string _desc_key;

    public string desc_key
    {
        get
        {
            return Lang.TranslateFromDb(_desc_key);
        }
        set
        {
            _desc_key = value;
        }
    } // 描述词条
    
    public int turn_to_item_num { get; set; }// 拆解碎片的数量

    public int honour_coin { get; set; } // 战令

    public int itemno { get; set; } // 回退物品

    public string equip_slot_type { get; set; } // 装甲类型

    public string stat_mod { get; set; } // 装甲属性集

    // 以下数据都是新增的
    public string step_item_num_set { get; set; }
    public int begin_stat_lv { get; set; }
    
    public override string ToString()
    {
        // For example, this gives "[ship_id=101, name=..., star_lv=3]", where name is the
        // translated value from the base getter.
        return string.Format("[ship_id={0}, name={1}, star_lv={2}]", ship_id, name, star_lv);
    }
}
