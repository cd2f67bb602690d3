/// <summary>
/// Item ids of the speed-up packs that _QuickResTab limits by commander level.
/// </summary>
public static class ProductID
{
    public const int resource_1 = 1, resource_2 = 2, resource_3 = 3;
    public const int building_1 = 4, building_2 = 5, building_3 = 6;
    public const int all = 7;
}
