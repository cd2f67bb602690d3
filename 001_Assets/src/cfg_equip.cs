/// <summary>
/// Equipment row, loaded as a list and given to Equip together with the slot table. Type maps onto
/// the EquipType enum, name and desc translate on read, and the stat columns use the same names as
/// cfg_fight.
/// </summary>
public class cfg_equip
{
    public int id { get; set; }
    public EquipType type { get; set; }
    public int model { get; set; }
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

    public int qua { get; set; }
    public int star { get; set; }
    public int cannon { get; set; } // 火炮
    public int laser { get; set; } // 激光
    public int missile { get; set; } // 导弹
    public int plane { get; set; } // 鱼雷

    public int armor { get; set; } // 装甲
    public int shield { get; set; } // 护盾

    public int anti_aircraft { get; set; } // 防空
    public int hp { get; set; } // 耐久

    public string needitem { get; set; }
    public string icon { get; set; }
    public string icon2 { get; set; }
}
