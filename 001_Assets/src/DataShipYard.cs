/*
 * Maps a yard level to its cfg_lv_yard row; a missing level throws KeyNotFoundException that
 * carries the level.
 */
using System.Collections.Generic;

public class DataShipYard
{

    Dictionary<int, cfg_lv_yard> _data;
    public void Init(Dictionary<int, cfg_lv_yard> data)
    {
        _data = data;
    }

    public cfg_lv_yard GetData(int lv)
    {
        cfg_lv_yard info;
        _data.TryGetValue(lv, out info);
        if (info == null)
        {
            throw new KeyNotFoundException("Can't find yard data, lv = " + lv);
        }
        return info;
    }
}
