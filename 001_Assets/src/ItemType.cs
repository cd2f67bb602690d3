public enum ItemType
{
    /// <summary>
    /// Zero means the type has not been set.
    /// </summary>
    Unknown = 0,
    Other = 1,      // 其他
    Parts = 2,      // 机械零件
    Drawing = 3,     // 机甲图纸
}
