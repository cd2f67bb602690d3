    /// <summary>
    /// 生产类型
    /// </summary>
    public enum ProduceType
    {
        /// <summary>
        /// Building and ShopRefresh sit at 100 or above, apart from the produced types.
        /// </summary>
        Soldier = 1,        //士兵生产
        Mat = 2,            //矿石生产
        Tech = 3,           //科技生产
        Building = 100,     //建筑建造
        ShopRefresh = 101,  //商店刷新
    }
