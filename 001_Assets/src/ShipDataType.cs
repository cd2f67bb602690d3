    /// <summary>
    /// 舰船数据来源分类
    /// </summary>
    public enum ShipDataType
    {
        /// <summary>
        /// Values are consecutive from 0.
        /// </summary>
        Special = 0,      //自己的机体
        WildMonster = 1,        //野怪（野外副本）
        NpcStarMonster = 2,       //星球驻扎
        ElectionMonster = 3,   //住民来袭
        WorldMonster = 4,  //海盗（世界海盗）
        DungeonMonster = 5,      //关卡怪物购物界面dungeon
        Player = 6,   //玩家的机体7
    }
