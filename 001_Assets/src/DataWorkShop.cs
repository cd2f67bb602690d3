/*
 * Wraps workshop production rows keyed by team type and builds display names and descriptions for
 * materials and drawings. GetData throws KeyNotFoundException on an unknown team type and backs
 * the produce time, product cost and graph quality getters. The two name getters fill a localised
 * template with the Constans.RomaNum entry at index teamType. GetMaxMatProduceNum and
 * CanAddProduceTeam return fixed values regardless of their arguments.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

#region cfg


public class DataWorkShop
{
    private Dictionary<int, cfg_work_shop> _data;

    public void Init(Dictionary<int, cfg_work_shop> data)
    {
        _data = data;
    }

    public int GetMatProduceTime(int teamType)
    {
        cfg_work_shop data = GetData(teamType);

        return data.produce_time;
    }

   
    public string GetMatNameByType(int teamType)
    {
        // string.Format fills {0} in the text returned by Lang.Get, so teamType must be a valid
        // index into Constans.RomaNum.
        return string.Format(Lang.Get("{0}型材料"), Constans.RomaNum[teamType]);
    }

    public string GetDrawNameByType(int teamType)
    {
        return string.Format(Lang.Get("{0}型装备图纸"), Constans.RomaNum[teamType]);
    }

    public cfg_work_shop GetData(int teamType)
    {
        cfg_work_shop ret;
        _data.TryGetValue(teamType, out ret);
        if (ret == null)
        {
            throw new KeyNotFoundException("Can't find the workShop produce data, qua = " + teamType);
        }

        return ret;
    }

    public int GetDataCount()
    {
        return _data.Count;
    }

    public string GetMatDesc(int teamType)
    {
        // Team types 1 through 10 each map to a fixed localised line; any other value falls
        // through to null.
        switch (teamType)
        {
            case 1:
                {
                    return string.Format(Lang.Get("随机获得一种I型材料"));
                }
            case 2:
                {
                    return string.Format(Lang.Get("随机获得一种II型材料"));
                }
            case 3:
                {
                    return string.Format(Lang.Get("随机获得一种绿色材料"));
                }
            case 4:
                {
                    return string.Format(Lang.Get("随机获得一种金色材料"));
                }
            case 5:
                {
                    return string.Format(Lang.Get("随机获得一种红色材料"));
                }
            case 6:
                {
                    return string.Format(Lang.Get("随机获得一种紫色材料"));
                }
            case 7:
                {
                    return string.Format(Lang.Get("随机获得一种VII型材料"));
                }
            case 8:
                {
                    return string.Format(Lang.Get("随机获得一种VIII型材料"));
                }
            case 9:
                {
                    return string.Format(Lang.Get("随机获得一种IX型材料"));
                }
            case 10:
                {
                    return string.Format(Lang.Get("随机获得一种X型材料"));
                }
            default:
                break;
        }
        return null;
    }

    /// <summary>
    /// 生产队列需求数量限制
    /// </summary>
    public int GetMaxMatProduceNum(int teamType)
    {
        return 5;
    }

    public int GetTeamTypeByNeedLv(int lv)
    {
        // Scans keys in dictionary order and returns the first team type whose blv_need equals lv.
        // Otherwise it returns the largest type seen, and empty data returns 0. For example, types
        // 1, 2 and 3 with blv_need 5, 10 and 15 and lv 7 return 3.
        List<int> queueType = new List<int>(_data.Keys);
        int maxType = 0, teamType = 0;
        for (int i = 0; i < queueType.Count; i++)
        {
            teamType = queueType[i];
            if (_data[teamType].blv_need == lv)
            {
                return queueType[i];
            }
            maxType = teamType > maxType ? teamType : maxType;
        }
        return maxType;
    }

    public P_Item[] GetProductNeed(int teamType)
    {
        string product_need = GetData(teamType).product_need;
        // The product_need text from the row is handed to GlobalUtils.ParseItem to build the item
        // array.
        return GlobalUtils.ParseItem(product_need);
    }

    public int GetGraphQua(int teamType)
    {
        return GetData(teamType).graph_qua;
    }

    public bool CanAddProduceTeam(int lv)
    {
        return true;       
    }

}
#endregion
