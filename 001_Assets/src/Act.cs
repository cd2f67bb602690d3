/// <summary>
/// 架空活动ID
/// </summary>
public enum Act
{      
        PirateDraw = 2010,     //抽卡  卡岛
        PlanetGen = 2011,      //抽卡 祖传星
        PirateSpeedup = 2012,  //作战加速
        RebelDrop = 2013,      //宇宙刷新
        FactorySpeedup = 2014, // 机械室加速
        ShipLvup = 2015,       // 升级战舰
        RecruitX2 = 2016,       // recruit账号双倍
        /// <summary>
        /// Out of the numeric order of the entries above; the value, not the position, is what
        /// identifies it.
        /// </summary>
        LuckyRoll = 2007,       // 幸运转盘
}
