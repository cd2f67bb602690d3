public enum HelpType
{
    /// <summary>
    /// The values are not in order in the source: 11 comes after 15, and 12 and 13 are swapped. Go
    /// by the value, not the position.
    /// </summary>
    None = 0,
    Commander = 1, // 薪资
    QuickBuild = 2, // 加速建造
    CommandCenter = 3, // 指挥中心
    TechCenter = 4, // 研究实验室
    MatFactory = 5, // 原料工厂
    ShipYard = 6,   // 机动港
    ResStorage = 7, // 资源仓库
    ResField = 8,   // 资源矿区
    Camp   = 9,     // 作战室
    Rebel = 10,     // 叛军
    Pirate   = 13,    // 海盗
    Planet   = 12,    // 星球
    StarMap = 14,       //星图
    FallRes = 15,       //坠落资源
    SpaceTrader = 11,   //太空商人
    Navigate = 16,  //领航员
    AirShip = 17,   //行政飞艇
    Equip = 18,     //物之器
    UnionBuild =  19,  //联盟建筑
    Office  = 20,      //办公室，功勋排行榜
    HonorRank = 21,     //个人荣誉排行
    Military  = 22,     //军衔
    Mission   = 23,     //玩法任务
    Bag       = 24,     //背包
    Mail      = 25,     //邮件
    WorldRank  = 26,    //世界排名
    ShipFactory = 27,   //机甲工厂
    Recharge   = 28,    //充值
}
