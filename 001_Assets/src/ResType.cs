    /// <summary>
    /// 资源类型
    /// </summary>
    public enum ResType
    {
        /// <summary>
        /// Values match the resource item ids.
        /// </summary>
        Metal = 1,
        Crystal = 2,
        Energy = 3,
    }
