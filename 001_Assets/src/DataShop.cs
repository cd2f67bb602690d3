/*
 * Looks up a shop level's exp by scanning the config rows handed over through Init, which must run
 * first.
 */
using System.Collections.Generic;

public class DataShop
{
    private List<cfg_lv_shop> _data;
    public void Init(List<cfg_lv_shop> data)
    {
        _data = data;
    }

    public int GetExp(int lv)
    {
        for (var i = 0; i < _data.Count; i++)
        {
            // If several rows share a level, the first one in list order wins.
            if (_data[i].lv == lv)
            {
                return _data[i].exp;
            }
        }
        // A level with no matching row gives 0.
        return 0;
    }
}
