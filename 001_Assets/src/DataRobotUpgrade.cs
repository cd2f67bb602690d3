/*
 * Finds robot factory upgrade rows by level with a linear scan of the list from Init. The cost,
 * ulv and tip getters all read the row of the next level.
 */
using System.Collections.Generic;

/// <summary>
/// 机器人工厂提升数据
/// </summary>
public class DataRobotUpgrade
{
    private List<cfg_lv_barr_upgrade> _data;

    public void Init(List<cfg_lv_barr_upgrade> data)
    {
        _data = data;
    }

    public cfg_lv_barr_upgrade GetData(int lv)
    {
        // Starts as a blank row, so an unmatched level still returns an object with lv 0.
        cfg_lv_barr_upgrade data = new cfg_lv_barr_upgrade();
        for (int i = 0; i < _data.Count; i++)
        {
            if (_data[i].lv == lv)
            {
                data = _data[i];
                break;
            }
        }
        // A blank result, or a table row whose lv is 0, gets total_ts 300; for a table row this
        // writes into the shared row itself.
        if (data.lv == 0)
        {
            data.total_ts = 300;
            return data;
        }
        else
        {
            return data;
        }
    }

    public cfg_lv_barr_upgrade GetNextLvData(int lv)
    {
        // No 300 substitution here: an unmatched next level returns the blank row as is.
        cfg_lv_barr_upgrade data = new cfg_lv_barr_upgrade();
        int nextLv = lv + 1;
        for (int i = 0; i < _data.Count; i++)
        {
            if (_data[i].lv == nextLv)
            {
                data = _data[i];
                break;
            }
        }
        return data;
    }

    /// <summary>
    /// 单个队列最大生产时间
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public int GetMaxProduceTime(int lv)
    {
        if (GetData(lv) == null)
        {
            return 300;
        }
        else
        {
            return GetData(lv).total_ts;
        }
    }

    /// <summary>
    /// 获取升级费用
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public int GetUpgradeCost(int lv)
    {
        // Splits need_item on '|' and parses its second field, so "x|500" gives 500.
        int cost = int.Parse(GetData(lv + 1).need_item.Split('|')[1]);
        return cost;
    }

    /// <summary>
    /// 获取升级对应的ulv,该值表示提供最大任务数
    /// </summary>
    /// <param name="lv"></param>
    public int GetUpgradeUlv(int lv)
    {
        return GetData(lv + 1).ulv;
    }

    public int GetTipLv(int lv)
    {
        return GetData(lv + 1).tip_ulv;
    }
}
