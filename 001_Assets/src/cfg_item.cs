/// <summary>
/// Item row keyed by itemid and given to Item, with type mapped onto ItemType. The use_desc, name
/// and desc columns are translated on every read. Icon names and numeric columns such as issell and
/// show_in_bag are returned as stored.
/// </summary>
public class cfg_item
{
    public int itemid { get; set; }  // 物品ID
    public int stack { get; set; }  // 堆叠数量
    public ItemType type { get; set; }  // 物品类型
    public int show_seq { get; set; }
    public int usage { get; set; }  // 生效区域
    private string _use_desc;
    public string use_desc
    {
        get { return Lang.TranslateFromDb(_use_desc); }
        set { _use_desc = value; }
    }
    public int use_num { get; set; }
    public int qua { get; set; } // 物品品质

    public int issell { get; set; }  // 是否可出售 
    public int sellcoin { get; set; }  //出售价格

    private string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }
    private string _desc;
    public string desc
    {
        get { return Lang.TranslateFromDb(_desc); }
        set { _desc = value; }
    }
    public int show_in_bag { get; set; }

    public string icon1 { get; set; }  // 图标名称

    public string icon2 { get; set; } //   图标名称
}
