/// <summary>
/// 铁蛋显示类型
/// </summary>
public enum ResTipIconType
{
    /// <summary>
    /// Two display modes.
    /// </summary>
    Half = 0,       // 一半+号
    Full = 1,       // 2个+号
}
