/// <summary>
/// cfg_ship_preunlock_mission 舰船预约任务表
/// </summary>

public class cfg_ship_preunlock_mission {
    public int progress_start {get;set;} 

    public int progress_end {get;set;} 

    public int ship_id {get;set;} 

    public int step {get;set;} 

    /// <summary>
    /// Kept as the raw table string; this class never parses it.
    /// </summary>
    public string rewards {get;set;} 

}
