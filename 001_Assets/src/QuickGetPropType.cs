public enum QuickGetPropType
{
    /// <summary>
    /// The two enums share values 0 to 2, but their None values differ: 4 in one, 3 in the other.
    /// </summary>
    Drawing = 0, // 机甲图纸
    Material = 1, // 材料书
    Blueprint = 2, // 制造图纸
    Exploit = 3, // 功勋
    None = 4,       // 不显示
}
public enum QuickGuideType
{
     Drawing = 0, // 机甲图纸
    Material = 1, // 材料书
    Blueprint = 2, // 制造图纸
    None = 3,
}
