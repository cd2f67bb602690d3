/*
 * Caches the player's researched techs and combines them with the tech config and building 6's
 * level to answer research queries. Refresh must fill the list before any query runs.
 * GetAllUnlockTech yields techs that the building level allows, that are unfinished and whose
 * prerequisites are done. SetPriorOrder and GetSecondKey supply sort keys for such lists.
 * GetCurrentTech and GetNextLvTech find the highest finished tech of a type and the tech that
 * comes after it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class P_TechClone{
    public int type;
    public string id;
}

[System.Serializable]
public class TechInfo : DataModel
{
    private List<P_Tech> _info;
    public void Refresh(Action callback = null) {
        Rpc.SendWithTouchBlocking<P_TechResearched>("getTechResearchInfo", null, (data) => {
            _info = data.u_tech;

            if(callback != null)
                callback();
        });
    }
    
	public List<P_Tech> GetList()
	{
		return _info;
	}

    public bool HasFinished(int tid)
    {
        for (int i = _info.Count, j = 0; j < i; j++)
        {
            var item = _info[j];
            if (item.tid == tid && item.finished == 1)
                return true;
        }
        return false;
    }
    /// <summary>
    /// 是否完成某技术的多个钱置技术
    /// </summary>
    /// <param name="tidString"></param>
    /// <returns></returns>
    public bool HasFinishedTechs(string tidString)
    {
        int num;
        // Prerequisites are tech ids separated by '|'. One unfinished id makes the result false.
        foreach (var item in tidString.Split('|'))
        {
            num = int.Parse(item);
            if (!HasFinished(num))
            {
                return false;
            }
        }
        return true;
    }
    //返回 還沒研究完的技術
    private readonly List<cfg_tech> _unlockTech = new List<cfg_tech>(32);
    public List<cfg_tech> GetAllUnlockTech()
    {
        _unlockTech.Clear();

        if(!Uinfo.Instance.Building.IsBuildingUnlock(6))
            return _unlockTech;
        int lv = Uinfo.Instance.Building.GetBuildingLv(6);
        var techs = Cfg.Tech.GetAllData();
        foreach (var item in techs.Values)
        {
            if (item.blvneed2 <= lv)
                _unlockTech.Add(item);
        }
        // Walks backwards so that RemoveAt does not shift entries not yet visited.
        for (int count = _unlockTech.Count, i = count - 1; i >= 0; i--)
        {
            cfg_tech data = _unlockTech[i];
            //如果技术已经研究好的
            if (HasFinished(data.tid))
            {
                _unlockTech.RemoveAt(i);
            }
            else
            {
                bool ok = true;
                if (!string.IsNullOrEmpty(data.tidneed))
                {
                    ok = HasFinishedTechs(data.tidneed);
                }
                if (!ok)
                    _unlockTech.RemoveAt(i);
            }
        }
        return _unlockTech;
        
    }

    public List<cfg_tech> SetPriorOrder(List<cfg_tech> texhList)
    {
        // Sort buckets: a tech in progress (step above 0) gets 1, a level-1 tech at step 0 gets 2,
        // and any other tech at step 0 gets 3. The order field is written onto the config objects
        // passed in.
        foreach (var item in texhList)
        {
            //研究中 技术0 给最低优先级
            if (GetCurrentStep(item.tid) == 0 && item.tlv ==1)
            {
                item.order = 2;
            }
                //研究中的优先级固定
            else if (GetCurrentStep(item.tid) > 0)
            {
                item.order = 1;
            }
                //未研究或未完成
            else if (GetCurrentStep(item.tid ) == 0)
            {
                item.order = 3;
            }
        }
        return texhList;
    }
    public int GetSecondKey(int tid, int order)
    {
        if (order == 1)
        {
            //时间取反 由大到小排列
            int inverseTime = -GetCurrentTs(tid);
            // Negating the start timestamp makes an ascending sort put larger timestamps first;
            // for example 500 becomes −500, which sorts before −300 from 300.
            return inverseTime;
        }
        else
        {
            return tid;
        }

    }
    //获取技术的当前进度
    public int GetCurrentStep(int tid)
    {
        for (int i = 0; i < _info.Count; i++)
        {
            var item = _info[i];
            if (item.tid == tid)
                return item.tstep;
        }
        // Returns 0 when the tech has no record, the same value as step 0.
        return 0;
    }
    // 获取开始倒计时的时间 
    public int GetCurrentTs(int tid)
    {
        for (int i = 0; i < _info.Count; i++)
        {
            var item = _info[i];
            if (item.tid == tid)
                return (int)item.ts;
        }
        return 0;
    }
    


    public P_Tech Find(int tid)
    {
        for (int i = _info.Count, j = 0; j < i; j++)
        {
            var item = _info[j];
            if (item.tid == tid)
                return item;
        }
        return null;
    }

    public void AddTech(P_Tech tech)
    {
        _info.Add(tech);
    }

    //得到当前最高进度的技术
    public P_Tech GetCurrentTech(int ttype)
    {
        // Keeps the finished record of the given type with the largest tid, or null if none of
        // that type is finished.
        P_Tech ret = null;
        int tempId = 0;
        for (int i = 0; i < _info.Count; i++)
        {
            P_Tech data = _info[i];
            if (ttype == Cfg.Tech.GetTechType(data.tid) && data.tid > tempId && data.finished == 1)
            {
                tempId = data.tid;
                ret = data;
            }
        }
        return ret;
    }
    public P_Tech GetNextLvTech(int ttype)
    {
        P_Tech ret = null;
        int tempId = 0;
        for (int i = 0; i < _info.Count; i++)
        {
            P_Tech data = _info[i];
            if (ttype == Cfg.Tech.GetTechType(data.tid) && data.tid > tempId )
            {
                tempId = data.tid;
                ret = data;
            }
        }
        // The highest tid of the type is picked whether or not it is finished. If it is finished,
        // tid + 1 is applied to a clone with step and finished reset; for example a finished 1003
        // yields 1004 at step 0. If that tid is not configured, the clone keeps the finished 1003.
        // With no record at all, the type's base tech at step 0 is returned.
        if (ret != null && ret.finished == 1)
        {
            ret = ret.Clone();
            ret.tid += 1;
            if (!Cfg.Tech.IsTechExist(ret.tid))
            {
                ret.tid -= 1;
            }
            else
            {
                ret.finished = 0;
                ret.tstep = 0;
            }
        }
        else if(ret == null)
        {
            ret = new P_Tech()
            {
                finished = 0,
                tstep = 0,
                tid = Cfg.Tech.GetBaseTech(ttype)
            };
        }
        return ret;
    }

    public bool IsUnlock(int tid)
    {
        int lv = Uinfo.Instance.Building.GetBuildingLv(6);

        bool ok = true;
        cfg_tech data = Cfg.Tech.GetTechData(tid);
        if (!string.IsNullOrEmpty(data.tidneed))
        {
            ok = HasFinishedTechs(data.tidneed);
        }
        // Building 6's level must also reach blvneed2, in addition to the prerequisites being
        // finished.
        if (lv >= data.blvneed2)
            return ok;
        return false;
    }

    public int GetCurrentTechLv(int ttype)
    {
        P_Tech cur = GetCurrentTech(ttype);
        if (cur != null)
        {
            return Cfg.Tech.GetTechLv(cur.tid);
        }
        // Returns 0 when nothing of the type is finished.
        return 0;
    }

    
}
