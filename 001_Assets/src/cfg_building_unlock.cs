/// <summary>
/// Unlock rule for one building position, keyed by building_pos in Cfg and handed to Building
/// together with the per-level building rows.
/// </summary>
public class cfg_building_unlock
{
    public int building_pos { get; set; }

    public int building_type { get; set; }

    public int user_lv { get; set; } //开放等级

    public int main_lv { get; set; } // 主城开放等级

    public int mission_id { get; set; }  // 完成该任务可开放

    public int dungeon_id { get; set; } // 完成该副本开放

    public int unlock_type { get; set; } // 未开放时的状态
}
