/// <summary>
/// Opcodes for messages the server pushes to the client, mostly in the range 2010–2060. A nested
/// World group holds world-map pushes.
/// </summary>
public static class OpcodePush
{
    public const int PUSH_BROADCAST = 2010;
    public const int NEW_MAIL = 2013;
    public const int UPDATE_POS = 2018;
    public const int BASE_WARP_LEAVE = 2052;
    /// <summary>
    /// The order in the file does not follow value order: 2019 comes after 2052 here. Values 2011,
    /// 2012, 2014, 2017, 2020–2023, 2038, 2046 and 2053 are not defined in this class.
    /// </summary>
    public const int UPDATERES = 2019;

    /// <summary>
    /// FLEET_ACTION and FLEET_ACTION_END are consecutive codes, 2015 and 2016.
    /// </summary>
    public const int FLEET_ACTION = 2015; //主动刷新舰队编队 刷新/编辑
    public const int FLEET_ACTION_END = 2016; //舰队编队

    public const int UPDATE_LOCAL_FLEET = 2051;//刷新本军团编队
    public const int GRID_INFO_CHANGE = 2048;//军团信息变更
    public const int BEAT_WILD_PRIATES = 2049;
    public const int USER_TERRAIN_REFRESH = 2054;//其他玩家攻击了

    public const int UNLOCK_NEW_EQUIP = 2050;  //解锁物资器新装备，用于设置推送开关

    public const int GAIN_ITEM = 2031;   //获得道具推送


    public const int EXP_CHANGE = 2024;  //经验更新
    public const int BASE_POS_CHANGE = 2034; //基地位置改变
    public const int MAP_STEP_UPDATE = 2035; //地图阶段变更
    public const int SHOP_PAGE_UPDATE = 2025;//商店页面更新推送
    public const int NEW_BATTLE = 2026;//新战斗通知，标记战报未读
    public const int UNLOCK_BUILDING = 2027;//解锁建筑
    public const int MAIN_MISSION_FINISH = 2028;//主线完成推送
    public const int DAILY_MISSION_FINISH = 2029;//每日任务完成推送
    public const int Recharge = 2030;//充值推送

    public const int GROW_MISSION_PUSH = 2032;//新手任务
    public const int DAILY_MISSION_PUSH = 2033;//每日任务
    public const int BATTLE_POWER_PUSH = 2036;//战力推送
    public const int GROW_TILI_PUSH = 2037;//成长体力同步

    public const int Customer_Service_Reply = 2039;//客服回复

    public const int AUTO_GIVE_SOLDIER = 2040;

    public const int SERVER_REFRESH = 2041;//推送进入新服务器

    public const int RECENT_MSG_PUSH = 2042;//最近活动推送

    public const int ACT_PUSH_UPDATE = 2043;//推送限时活动更新信息
    public const int ACT_PUSH_UPDATE_All = 2044;//推送架空活动更新信息

    public const int GET_ROB_BACK_RES = 2045;//获取当前星球的转移资源

    public const int ACT_PUSH_UPDATE2 = 2047; //推送杂活

    public const int BUY_RMB_GIFT_SUCC = 2055;  //购买礼包成功

    /// <summary>
    /// The free speed-up pushes for building, tech and soldier teams are consecutive, 2056 to 2058.
    /// </summary>
    public const int BUILDING_TEAM_FREE_ACC = 2056;  //建筑队免费加速成功

    public const int TECH_TEAM_FREE_ACC = 2057;  //科技队免费加速成功

    public const int SOLDIER_TEAM_FREE_ACC = 2058;  //造兵队免费加速成功

    public const int DAILY_MISSION_REFRESH = 2060;  //刷新每日任务
    
    /// <summary>
    /// Nested world-map pushes, read as OpcodePush.World.X, use five-digit codes starting at 10001.
    /// </summary>
    public static class World
    {
        public const int BATTLE_PIRATE = 10001; //击灭世界海盗
        public const int HOSTILE_ATTACK = 10002; //攻击推送
        public const int HOSTILE_ATTACK_DELETE = 10003; //攻击标志删除
        
        /// <summary>
        /// Daily_Priates_Limited is inside World but takes 2059 from the main range. It sits
        /// between SOLDIER_TEAM_FREE_ACC (2058) and DAILY_MISSION_REFRESH (2060).
        /// </summary>
        public const int Daily_Priates_Limited = 2059;//刷新每日海盗次数为
    }
}
