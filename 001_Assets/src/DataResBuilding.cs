/*
 * Groups resource building level rows by building type, so an hourly output can be found by type
 * and level without scanning the list.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 激活金矿，贝矿，晶体矿，是这个类的基础
/// </summary>
public class DataResBuilding
{
    private List<cfg_lv_res> _data;
    private Dictionary<ResType, Dictionary<int, cfg_lv_res>> _data2;//字典加快查找速度

    public void Init(List<cfg_lv_res> data)
    {
        _data = data;

        _data2 = new Dictionary<ResType, Dictionary<int, cfg_lv_res>>(3);
        // Only types 1 to 3 get a bucket. A row with another building_type makes the lookup below
        // throw KeyNotFoundException, and a repeated level within one type makes Add throw
        // ArgumentException.
        for (int i = 0; i < 3; i++)
        {
            _data2.Add((ResType)(i + 1), new Dictionary<int, cfg_lv_res>(32));
        }

        for (int i = 0; i < _data.Count; i++)
        {
            var cfg = _data[i];
            ResType type = (ResType)cfg.building_type;
            var typeData = _data2[type];
            typeData.Add(cfg.building_level, cfg);
        }
    }
    /// <summary>
    /// 获得金币的产量
    /// </summary>
    /// <param name="type"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    public int GetResOutput(ResType type, int lv)
    {
        cfg_lv_res data;
        // An unknown type throws from the indexer before the level is checked.
        _data2[type].TryGetValue(lv, out data);
        if (data == null)
        {
            throw new Exception(string.Format("Can't find the cfg_lv_res, ResType={0}, lv={1}", type, lv));
        }
        return data.output_hour;
    }
}
