    /// <summary>
    /// 选择使用道具的方式
    /// 使用或者购买后使用
    /// </summary>
    public enum SelectUseItem
    {
        /// <summary>
        /// Values are 0 and 1.
        /// </summary>
        USE = 0,        // 直接使用
        BUY_USE = 1,    // 购买使用
    }
