/*
 * Stores state build rows in eight buckets keyed by state level minus one and then by build count,
 * alongside per-level state rows. Init must run first. It pre-creates buckets 0 to 7, so a row
 * whose lv falls outside 1 to 8 makes Init throw KeyNotFoundException. GetData applies the same
 * minus-one offset to stateLv. GetLvUpNeedExp and GetStateLvData read the level dictionary, and
 * the two sprite getters map states 1 to 3 to fixed resources.
 */
using System;
using System.Collections.Generic;

public class DataState
{
    public const int MaxStateLv = 9;

    /// <summary>
    /// 国家等级0-7，进度1-10
    /// </summary>
    private Dictionary<int, Dictionary<int, cfg_state_build>> _data;

    private Dictionary<int, cfg_lv_state> _lvData;

    public void Init(List<cfg_state_build> data, Dictionary<int, cfg_lv_state> lvData)
    {
        _lvData = lvData;
        _data = new Dictionary<int, Dictionary<int, cfg_state_build>>(8);
        for (int i = 0; i < 8; i++)
        {
            _data.Add(i, new Dictionary<int, cfg_state_build>(11));
        }

        int count = data.Count;
        for (int i = 0; i < count; i++)
        {
            cfg_state_build d = data[i];
            // lv 1 lands in bucket 0. A repeated build value within one lv throws
            // ArgumentException from Add.
            _data[d.lv - 1].Add(d.build, d);
        }
    }

    public cfg_state_build GetData(int stateLv, int count)
    {
        Dictionary<int, cfg_state_build> data;
        // The offset matches Init, so stateLv 1 reads bucket 0, while stateLv 0 or 9 finds no
        // bucket and throws.
        _data.TryGetValue(stateLv - 1, out data);
        if (data == null)
        {
            throw new KeyNotFoundException("Undefined state lv: " + stateLv);
        }
        cfg_state_build ret;
        data.TryGetValue(count, out ret);
        if(ret == null)
        {
            throw new KeyNotFoundException("Undefined state build count: " + count);
        }

        return ret;
    }

    /// <summary>
    /// 获取要达到currentLv级需要的贡献值
    /// </summary>
    public int GetLvUpNeedExp(int currentLv)
    {
        cfg_lv_state cfg;
        int exp = 0;
        // Sums exp from level 1 through currentLv inclusive. For example, exp 100, 200 and 300 for
        // levels 1 to 3 give 600 when currentLv is 3. A currentLv of 0 or less returns 0 without
        // any lookup, and any missing level along the way throws.
        for(int i = 1; i <= currentLv; i++)
        {
            _lvData.TryGetValue(i, out cfg);
            if (cfg == null)
            {
                throw new KeyNotFoundException("Can't find the stateLvUp need exp, currentLv = " + currentLv);
            }
            exp += cfg.exp;
        }
        return exp;
    }

    public UnityEngine.Sprite GetStateCoinSprite(int state)
    {
        // Only states 1, 2 and 3 have a coin sprite; every other value throws instead of returning
        // null.
        switch(state)
        {
            case 1:
                return JDResources.Load<UnityEngine.Sprite>("Item/20085");
            case 2:
                return JDResources.Load<UnityEngine.Sprite>("Item/20086");
            case 3:
                return JDResources.Load<UnityEngine.Sprite>("Item/20087");
            default:
                throw new ArgumentOutOfRangeException("Can't find state coin icon for state = " + state);
        }
    }

    public UnityEngine.Sprite GetStateSprite(int state)
    {
        switch (state)
        {
            case 1:
                return JDResources.Load<UnityEngine.Sprite>("State/icon_150");
            case 2:
                return JDResources.Load<UnityEngine.Sprite>("State/icon_151");
            case 3:
                return JDResources.Load<UnityEngine.Sprite>("State/icon_152");
            default:
                throw new ArgumentOutOfRangeException("Can't find state icon for state = " + state);
        }
    }

    public cfg_lv_state GetStateLvData(int lv)
    {
        cfg_lv_state ret;
        // On a miss, TryGetValue leaves ret null, which the check turns into KeyNotFoundException.
        _lvData.TryGetValue(lv, out ret);
        if (ret == null)
        {
            throw new KeyNotFoundException("Can't find the cfg_lv_state, lv = " + lv);
        }
        return ret;
    }
}
