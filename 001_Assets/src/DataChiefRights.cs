/*
 * Stores chief rights rows by id and, during Init, copies the job0–job4 values of rows 4 and 3
 * into two small lookup tables keyed by chief number 0–4. The getters read those tables and return
 * 0 for any chief number not copied.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataChiefRights
{
    private Dictionary<int, cfg_chief_rights> _data;

    public void Init(Dictionary<int, cfg_chief_rights> data)
    {
        _data = data;

        // Row 4 fills the base war table. If row 4 is absent, that table stays empty and
        // GetBaseWarAFbuf returns 0 for every chief.
        if (_data.ContainsKey(4))
        {
            _basewaraf_buf.Add(1, data[4].job1);
            _basewaraf_buf.Add(2, data[4].job2);
            _basewaraf_buf.Add(3, data[4].job3);
            _basewaraf_buf.Add(4, data[4].job4);
            _basewaraf_buf.Add(0, data[4].job0);
        }

        // Row 3 fills the free rebuild table in the same order.
        if(_data.ContainsKey(3))
        {
            _freerebuild_buf.Add(1, data[3].job1);
            _freerebuild_buf.Add(2, data[3].job2);
            _freerebuild_buf.Add(3, data[3].job3);
            _freerebuild_buf.Add(4, data[3].job4);
            _freerebuild_buf.Add(0, data[3].job0);
        }

    }

    /// <summary>
    /// Created once with the object and never cleared, so a second Init containing rows 3 or 4
    /// makes Add throw ArgumentException.
    /// </summary>
    private Dictionary<int, int> _basewaraf_buf = new Dictionary<int, int>();
    private Dictionary<int, int> _freerebuild_buf = new Dictionary<int, int>();

    public cfg_chief_rights GetChiefRightsById(int id)
    {
        // The indexer throws KeyNotFoundException for an unknown id.
        return _data[id];
    }

    public int GetBaseWarAFbuf(int chief)
    {
        int result = 0;
        // TryGetValue leaves result at 0 when the chief number is missing.
        _basewaraf_buf.TryGetValue(chief, out result);
        return result;
    }

    public int GetFreeRebuildCount(int chief)
    {
        int result = 0;
        _freerebuild_buf.TryGetValue(chief, out result);
        return result;
    }
}
