/*
 * Integer item ids for resources, currencies, timers, counters, speed-ups, fleet and base orders,
 * resource packs and tokens. Low values from 1 to 33 name resources and counters. Five-digit
 * ranges group consumables by family: mostly resource packs at 10xxx, fleet and base orders at
 * 11xxx and 12xxx, speed-ups and server buffs at 13xxx, and other items at 14xxx, 15xxx, 18xxx and
 * 19xxx.
 */
using LitJson;

/// <summary>
/// 道具ID
/// </summary>
public static class ItemId
{
    /// <summary>
    /// Ids 1 to 3 equal the ResType values for metal, crystal and energy.
    /// </summary>
    public const int Metal = 1;
    public const int Crystal = 2;
    public const int Energy = 3;
    public const int Gold = 10;
    public const int Exp = 11;
    public const int SkillBook = 14006;
    public const int VipPoint = 14;
    public const int PrivilegeTime = 15;
    public const int ProtectTime = 16;
    public const int BuildingTeamTime = 17;
    public const int Exploit = 18;
    public const int CollectRobot = 20;
    public const int SoldierForce = 21;
    public const int SmartResearch = 22;
    public const int BuildingSpeedUp = 23;
    public const int RecruitSpeedUp = 24;
    public const int ProduceBook = 25;				//制作手册
    public const int SeniorRecruitSpeedUp = 26;	//高级征召室5分钟
    public const int Equip = 100;

    public const int Soldier = 301;     // 兵, 军饷
    public const int StateCoin = 302;   // 国币, 资源币, 商店商品

    // relate to cfg_item & t_item ,not use cfg_broadcast
    public const int AutoBuildTimes = 19;
    /// <summary>
    /// ActionPower, Spirit and AF all equal 13, so they name one item. No two of them can be case
    /// labels in the same switch.
    /// </summary>
    public const int ActionPower = 13;
    public const int BroadCast = 14001; // 广播卷
    public const int ServBuff_WarpEngine = 13004;
    public const int ServBuff_RecruitSpeedUp = 13005;
    public const int Spirit = 13; // 精力
    /// <summary>
    /// SpiritBox and AFSupply both equal 18001.
    /// </summary>
    public const int SpiritBox = 18001;
    // 与服务器勿同步
    // 建造队
    public const int ConstructionTeam0 = 15001;
    public const int ConstructionTeam1 = 15002;
    // 资源包
    public const int QuickBuyResMetal1W = 10001;
    public const int QuickBuyResMetal5W = 10005;
    public const int QuickBuyResMetal30W = 10009;
    public const int QuickBuyResCrystal1W = 10002;
    public const int QuickBuyResCrystal5W = 10006;
    public const int QuickBuyResCrystal30W = 10010;
    public const int QuickBuyResEnergy1W = 10003;
    public const int QuickBuyResEnergy5W = 10007;
    public const int QuickBuyResEnergy30W = 10011;
    public const int AF = 13;
    public const int AFSupply = 18001;
    // 编队操作指令
    public const int FleetRecall = 11005;
    /// <summary>
    /// Each Super order is its normal order's id plus one. FleetRecall 11005 gives SuperFleetRecall
    /// 11006, and Protection 11007 gives SuperProtection 11008.
    /// </summary>
    public const int SuperFleetRecall = 11006;
    public const int FleetTransition = 11003;
    public const int SuperFleetTransition = 11004;
    public const int Protection = 11007;
    public const int SuperProtection = 11008;
    public const int FreeBaseWarp = 12004;
    /// <summary>
    /// The base move orders take 11000 to 11002, just below the fleet orders.
    /// </summary>
    public const int LowerBase = 11000;
    public const int RandomBase = 11001;
    public const int DirectionalBase = 11002;

    /// <summary>
    /// The free variants take 12001 to 12003, next to FreeBaseWarp at 12004.
    /// </summary>
    public const int FreeFleetRecall = 12001;
    public const int FreeFleetTransition = 12002;
    public const int FreeRebelSweep = 12003;

    // 加速
    public const int SpeedUp5M = 13001;
    public const int SpeedUp1H = 13002;
    public const int SpeedUp12H = 13003;
    /// <summary>
    /// These 5-minute speed-ups (30 to 32) sit in the low range, apart from the general speed-ups
    /// at 13001–13003.
    /// </summary>
    public const int SolderSpeedUp5M = 30;
    public const int BuildingSpeedUp5M = 31;
    public const int TechSpeedUp5M = 32;
    public const int HarvestCount = 33;  // 采集次数

    public const int MetalBravery = 19004; //原矿徽章
    public const int BaseWarToken = 10034;  //占领令牌
}
