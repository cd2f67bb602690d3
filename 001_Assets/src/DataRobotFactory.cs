/*
 * Answers robot factory questions from two tables. Rows keyed by building level give capacity,
 * speed, maximum production time and free queues. Rows keyed by queue index from 1 give the gold
 * price and capacity gain of each extra production queue. Level lookups throw a plain Exception
 * for an unknown level.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 机器人工厂数据
/// </summary>
public class DataRobotFactory
{
    private Dictionary<int, cfg_lv_barr> _data;
    private Dictionary<int, cfg_lv_gold_barr> _data2;

    public void Init(Dictionary<int, cfg_lv_barr> data, Dictionary<int, cfg_lv_gold_barr> data2)
    {
        _data = data;
        _data2 = data2;
    }

    /// <summary>
    /// 获取机器人工厂数据
    /// </summary>
    /// <param name="buildingLv"></param>
    /// <returns></returns>
    public int GetRobotCap(int buildingLv)
    {
        return GetData(buildingLv).barr_max;
    }

    /// <summary>
    /// 获得机器人生产速度
    /// </summary>
    /// <param name="buildingLv"></param>
    /// <returns></returns>
    public int GetRobotProduceSpeed(int buildingLv)
    {
        return GetData(buildingLv).barr_speed;
    }

    public cfg_lv_barr GetData(int buildingLv)
    {
        cfg_lv_barr data;
        _data.TryGetValue(buildingLv, out data);
        if (data == null)
        {
            throw new Exception("Can't get RobotFactoryData, buildingLv = " + buildingLv);
        }
        return data;
    }

    public int GetRobotCapByTeamNum(int addedProduceListNum)
    {
        int total = 0;
        // Sums the gain of queues 1 to addedProduceListNum: 2 adds entries 1 and 2, 0 gives 0, and
        // a missing index throws KeyNotFoundException.
        for (int i = 1; i <= addedProduceListNum; i++)
        {
            total += _data2[i].g_add_max;
        }
        return total;
    }

    /// <summary>
    /// 总产能增量
    /// </summary>
    /// <param name="addedProduceListNum"></param>
    /// <returns></returns>
    public int GetRobotIncreaseCap(int addedProduceListNum)
    {
        // Reads entry addedProduceListNum + 1, the queue that would be added next; with 2 queues
        // added this is entry 3.
        return _data2[addedProduceListNum + 1].g_add_max;
    }

    /// <summary>
    /// 单个队列最大生产时间
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public int GetMaxProduceTime(int lv)
    {
        return GetData(lv).barr_time;
    }

    /// <summary>
    /// 判断能否增加队列
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public bool CanAddProduceTeam(int lv)
    {
        return true;
    }
    /// <summary>
    /// 增加一个队列需要的价格
    /// </summary>
    /// <param name="teamIndex"></param>
    /// <returns></returns>
    public int GetIncreaseTeamPrice(int teamIndex)
    {
        return GetTeamIncreaseData(teamIndex).need_gold;
    }

    private cfg_lv_gold_barr GetTeamIncreaseData(int teamIndex)
    {
        cfg_lv_gold_barr data;
        // Throws a plain Exception for an unknown queue index, whereas GetRobotIncreaseCap lets
        // the indexer throw KeyNotFoundException.
        _data2.TryGetValue(teamIndex, out data);
        if (data == null)
        {
            throw new Exception("can't find the data of cfg_lv_barr_gold, teamIndex = " + teamIndex);
        }
        return data;
    }

    public int GetMaxTeamIncreaseCount()
    {
        // Equals the number of queue rows, which matches the highest index only while indices run
        // from 1 without gaps.
        return _data2.Count;
    }
    /// <summary>
    /// 系统赠送队列数
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public int GetFreeTeamCount(int lv)
    {
        return GetData(lv).free_queue;
    }
}
