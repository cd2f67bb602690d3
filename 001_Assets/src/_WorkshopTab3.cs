/// <summary>
/// Workshop tab whose OnShow adds nothing to ProduceTab's handling of the given building position.
/// </summary>
public class _WorkshopTab3 : ProduceTab
{
    public override void OnShow(int buildingPos)
    {
        base.OnShow(buildingPos);
    }
}
