/*
 * Holds the daily mission table keyed by type after Init and hands out its rows. GetData throws
 * KeyNotFoundException for an absent key or a null row, so callers need not null-check.
 */
using System.Collections.Generic;

public class DataDailyMission
{
    public Dictionary<int, cfg_daily_mission> Data { get; private set;}

    public void Init(Dictionary<int, cfg_daily_mission> data)
    {
        Data = data;	
    }

    public cfg_daily_mission GetData(int mtype)
    {
        cfg_daily_mission m;
        Data.TryGetValue(mtype, out m);
        if (m == null)
        {
            throw new KeyNotFoundException("Can't find the daily mission data, type = " + mtype);
        }
        return m;
    }
}
