/// <summary>
/// Combat-power weights per ship type, one row per ship_type.
/// </summary>
public class cfg_fight
{
    public int ship_type { get; set; } // 船种战力
    public int cannon { get; set; } // 火炮
    public int missile { get; set; } // 导弹
    public int laser { get; set; } // 激光
    /// <summary>
    /// Torpedo, following the naming used in cfg_equip.
    /// </summary>
    public int plane { get; set; } // 鱼雷
    public int armor { get; set; } // 装甲
    public int shield { get; set; } // 护盾
    public int anti_aircraft { get; set; } // 防空
    public int hp { get; set; } // 耐久
}
