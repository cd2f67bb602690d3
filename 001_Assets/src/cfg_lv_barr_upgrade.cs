/// <summary>
/// Upgrade step row, loaded as a list for RobotFactoryUpgrade.
/// </summary>
public class cfg_lv_barr_upgrade
{
    public int lv { get; set; }

    public int ulv { get; set; }

    public int total_ts { get; set; }

    public string need_item { get; set; }

    public int tip_ulv { get; set; }
}
