/// <summary>
/// Integer building-type ids for resource fields, research and production buildings, the shop, the
/// command center, three robot rooms, the workshop and three storages. The numbering skips values
/// such as 4, 5 and 11 to 20, so the ids are not consecutive.
/// </summary>
public static class BuildingTypes
{
    public const int Unknown = 0;
    public const int MetalField = 1;        // 原料矿区
    public const int CrystalField = 2;      // 钛化钨矿区
    public const int EnergyField = 3;       // 氘聚变反应堆
    public const int TechCenter = 6;        // 研究实验室
    public const int ShipFactory = 7;       // 生产工厂
    public const int ShipYard = 8;          // 机动港
    public const int Shop = 9;              // 商店
    public const int CommandCenter = 10;    // 指挥中心
    public const int RobotFactory1 = 21;    // 采集机械室
    public const int RobotFactory2 = 22;    // 实验机械室
    public const int RobotFactory3 = 23;    // 生产机械室
    public const int Workshop = 28;         // 武械坊
    /// <summary>
    /// Each storage id is 30 plus its field's id: metal field 1 gives storage 31, crystal 2 gives
    /// 32, and energy 3 gives 33.
    /// </summary>
    public const int MetalStorage = 31;     // 原料存储
    public const int CrystalStorage = 32;   // 钛化钨存储
    public const int EnergyStorage = 33;    // 氘存储
}
