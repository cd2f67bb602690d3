/*
 * Stores talent rows by id and picks the highest-level talent that a building's current level
 * allows. FindData returns null on a miss, while GetData throws KeyNotFoundException. Each Max
 * method reads one building level from Uinfo.Instance.Building, then scans every row. A row
 * qualifies when its building_level is at most that level and its id is on the method's side of
 * 2000. Among qualifying rows, the one with the greatest level is kept.
 */
using System.Collections.Generic;

#region cfg

public class DataTalent
{
    private Dictionary<int, cfg_talent> _data;

    public void Init(Dictionary<int, cfg_talent> data)
    {
        _data = data;
    }

    public cfg_talent GetData(int id)
    {
        cfg_talent ret = FindData(id);
        if (ret == null)
            throw new KeyNotFoundException("Can't find the talent data, id = " + id);
        return ret;
    }

    public cfg_talent FindData(int id)
    {
        cfg_talent ret;
        _data.TryGetValue(id, out ret);
        return ret;
    }

    //最高级资源天赋
    public cfg_talent GetMaxResRobInfo()
    {
        int buildLevel = Uinfo.Instance.Building.GetBuildingLv(10);
        // Starting from a fresh cfg_talent means the result is never null. If no row beats this
        // placeholder's level, the placeholder itself is returned.
        cfg_talent talent = new cfg_talent();

        foreach (KeyValuePair<int, cfg_talent> kv in _data)
        {
            // Only ids below 2000 count here, and the tech scan takes ids above 2000, so id 2000
            // matches neither.
            if (kv.Value.building_level <= buildLevel && kv.Value.id < 2000)
            {
                // The strict comparison keeps the first of several equal levels, so dictionary
                // enumeration order decides between them.
                if (kv.Value.level > talent.level)
                {
                    talent = kv.Value;
                }
            }
        }
        return talent;
    }

    //最高级科技天赋
    public cfg_talent GetMaxTechRobInfo()
    {
        int buildLevel = Uinfo.Instance.Building.GetBuildingLv(6);
        cfg_talent talent = new cfg_talent();

        foreach (KeyValuePair<int, cfg_talent> kv in _data)
        {
            // Mirror of the resource scan, restricted to ids above 2000.
            if (kv.Value.building_level <= buildLevel && kv.Value.id > 2000)
            {
                if (kv.Value.level > talent.level)
                {
                    talent = kv.Value;
                }
            }
        }
        return talent;
    }

}

#endregion


#region 服务器下传结构体


public class P_TalentInfo
{
    public int uid;
    public int talent;       //天赋状态0为未开启，1为第一个天赋，2为第二个天赋
    public int id;        //天赋id       
    public int end_ts;                  //天赋结束时间结束时间
    public string history_ids; //"history_ids":”1001|0,2001|0” 处理历史包含id为以下情况： 
                               //1、天赋状态talent为0时，是天赋库中已有的或正在roll的天赋 
                               //2、天赋状态talent为1或2时，是第一个天赋、第二个天赋正在roll时已经经历过的天赋库中的天赋，即eneid，如果与状态中的id一致说明正在roll，不一致则说明已结束
                               //3、在history_ids状态中会把天赋和结束时间都带上

}




#endregion
