/*
 * Holds the daily star reward table keyed by star count after Init. GetData returns the row for a
 * key and throws KeyNotFoundException when the key is absent or its row is null.
 */
using System.Collections.Generic;

public class DataDailyStar
{
    public Dictionary<int, cfg_daily_star> Data { get; private set; }

    public void Init(Dictionary<int, cfg_daily_star> data)
    {
        Data = data;
    }

    public cfg_daily_star GetData(int star)
    {
        cfg_daily_star m;
        Data.TryGetValue(star, out m);
        if (m == null)
        {
            throw new KeyNotFoundException("Can't find the daily mission reward data, type = " + star);
        }
        return m;
    }
}
