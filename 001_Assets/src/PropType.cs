    /// <summary>
    /// 功能道具类型
    /// </summary>
    public enum PropType
    {
        /// <summary>
        /// The comment numbers are one higher than the enum values.
        /// </summary>
        Building = 0,       //建造加速：  1说书人
        Protection = 1,     //战场保护：  2保护绿盾
        BaseMigration = 2,  //基地迁移：  3基地转移
        FleetRecall = 3,    //舰队返航：  4舰队召回（前往中的舰队）
        FleetTransition = 4,//舰队转移：  5舰队转移（前往中的舰队）
    }
