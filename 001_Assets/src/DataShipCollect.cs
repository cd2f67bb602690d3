/*
 * Looks up cfg_ship_collect rows by a "star_lv_letter" string key; star 3 with letter 2 reads key
 * "3_2", and a missing key throws KeyNotFoundException.
 */
using System.Collections.Generic;

public class DataShipCollect
{
    Dictionary<string, cfg_ship_collect> _data;
    public void Init(Dictionary<string, cfg_ship_collect> data)
    {
        _data = data;
    }

    private string getInfoCode(int star_lv, int letter)
    {
        return string.Format("{0}_{1}", star_lv, letter);
    }

    public cfg_ship_collect GetHarvestRewardInfo(int star_lv, int letter)
    {
        var index = getInfoCode(star_lv, letter);
        if (_data.ContainsKey(index))
        {
            return _data[index];
        }
        else
        {
            throw new KeyNotFoundException("Can't find the ship_collect data, index = " + index);
        }
    }
}
