/*
 * Stores world mission detail rows keyed by tid. For an absent tid, GetWMissionDetail returns a
 * fresh empty row instead of throwing or returning null.
 */
using System.Collections.Generic;

public class DataWorldMissionDetail
{
    private Dictionary<int, cfg_world_mission_detail> _data;

    public void Init(Dictionary<int, cfg_world_mission_detail> data)
    {
        _data = data;
    }

    public cfg_world_mission_detail GetWMissionDetail(int tid)
    {
        cfg_world_mission_detail detail = new cfg_world_mission_detail();
        
        if (_data.ContainsKey(tid))
        {
            detail = _data[tid];
        }
        return detail;
    }
}
