/// <summary>
/// Tab indexes of _D_TechCenter: tab 1 is the one its callers open to research techs.
/// </summary>
public static class _TechCenterType
{
    public const int Science = 1;
}
