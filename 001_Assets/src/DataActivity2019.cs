/*
 * Holds cfg_act_2019 rows keyed by tid after Init. GetMissionDesc returns the translated
 * mission_desc, and throws KeyNotFoundException for an unknown tid.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataActivity2019
{
    private Dictionary<int, cfg_act_2019> _data;

    public void Init(Dictionary<int, cfg_act_2019> data)
    {
        _data = data;
    }

    public string GetMissionDesc(int tid)
    {
        cfg_act_2019 data = null;
        _data.TryGetValue(tid, out data);

        if (data == null)
        {
            throw new KeyNotFoundException("Can't find act2019 data, id = " + tid);
        }

        return data.mission_desc;
    }
}
