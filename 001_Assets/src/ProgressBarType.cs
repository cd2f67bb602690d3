    /// <summary>
    /// 进度条类型
    /// </summary>
    public enum ProgressBarType
    {
        /// <summary>
        /// None marks that no countdown is shown.
        /// </summary>
        Build = 0,          //建筑建造
        Mat = 1,            //材料工厂
        Tech = 2,           //科技研究
        Soldier = 3,        //士兵征召
        None = 4,           //没有加速倒计时
    }
