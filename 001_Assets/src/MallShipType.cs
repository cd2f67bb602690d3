/// <summary>
/// 商店售卖机甲类型
/// </summary>
public enum MallShipType
{
    /// <summary>
    /// Starts at 1; there is no zero value.
    /// </summary>
    Lower = 1,      // 低级机甲
    Senior = 2,     // 高级机甲
}
