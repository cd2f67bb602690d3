/*
 * Wraps a dictionary of state mission rows keyed by tid and set by Init. GetData throws
 * KeyNotFoundException when the tid is absent.
 */
using System.Collections.Generic;

public class DataStateMission
{
    public Dictionary<int, cfg_state_mission> _data { get; private set; }

    public void Init(Dictionary<int, cfg_state_mission> data)
    {
        _data = data;
    }

    public cfg_state_mission GetData(int tid)
    {
        cfg_state_mission ret;
        _data.TryGetValue(tid, out ret);
        if (ret == null)
        {
            throw new KeyNotFoundException("Can't find the state mission data, tid = " + tid);
        }
        return ret;
    }
}
