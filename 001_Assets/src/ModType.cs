    /// <summary>
    /// 模式类型
    /// </summary>
    public enum ModType
    {
        /// <summary>
        /// Stage states from 0 to 3.
        /// </summary>
        Locked = 0,        //关卡锁住
        Active = 1,        //默认开启
        Defeat = 2,        //已攻破
        Sweep = 3,         //已扫荡
    }
