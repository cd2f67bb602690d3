/// <summary>
/// Per-level robot factory row keyed by barr_lv, given to RobotFactory together with the gold level
/// table.
/// </summary>
public class cfg_lv_barr
{
    public int barr_lv { get; set; }

    public int barr_speed { get; set; }

    public int barr_max { get; set; }

    public int barr_time { get; set; }

    public int free_queue { get; set; }

    public int button { get; set; }

}
