/// <summary>
/// 装备类型
/// </summary>
public enum EquipType
{
    /// <summary>
    /// The numbers have gaps at 5 and 7; keep the values as they are.
    /// </summary>
    Undefined = 0,
    Cannon = 1,     // 加农炮
    Missile = 2,    // 导弹
    Laser = 3,      // 激光
    Plane = 4,      // 飞机数量
    Shield = 6,     // 护盾
    Hp = 8,         // 船体生命
}
