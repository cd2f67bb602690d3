/// <summary>
/// cfg_lv_feature.type: 3 needs the research lab (a tech), 2 the command centre (a building level).
/// </summary>
public static class LvFeatureType
{
    public const int LvUp = 2;
    public const int Tech = 3;
}
