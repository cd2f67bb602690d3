/*
 * Looks up player level rows by level, sums experience across levels and loads avatar sprites from
 * a numbered resource path. It throws when a level row or sprite is missing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DataRole
{
    private Dictionary<int, cfg_lv_role> _data;

    public void Init(Dictionary<int, cfg_lv_role> data)
    {
        _data = data;
    }

    public cfg_lv_role GetData(int lv)
    {
        cfg_lv_role data;
        _data.TryGetValue(lv, out data);
        if (data == null)
        {
            throw new KeyNotFoundException("Can't find the RoleLv data, lv = " + lv);
        }
        return data;
    }

    /// <summary>
    /// 获得总共经验value
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public int GetNeedExpTotal(int lv)
    {
        int exp = 0;
        // Adds role_exp of levels 1 to lv - 1: lv 3 sums levels 1 and 2, lv 1 or less gives 0, and
        // any missing level throws from GetData.
        for (int i = 1; i < lv; i++)
        {
            exp += GetData(i).role_exp;
        }
        return exp;
    }

    public int GetNeedExp(int lv)
    {
        return GetData(lv).role_exp;
    }

    public Sprite GetHeadIcon(int iconId)
    {
        //头像图片编号规则改变以后的处理方式
        string spriteName = "user/user_" + (iconId + 1).ToString("000");
        // iconId 4 gives "user/user_005" and 99 gives "user/user_100".
        Sprite icon = JDResources.Load<Sprite>(spriteName);
        if (icon == null)
        {
            throw new Exception("Undefiend player head icon: " + spriteName);
        }
        return icon;
    }
    public Sprite GetBodyIcon(int iconId)
    {
        // No padding here, only a leading "0": iconId 4 gives "user/user_05" and 9 gives
        // "user/user_010".
        string spriteName = "user/user_" + "0" + (iconId + 1);
        Sprite icon = JDResources.Load<Sprite>(spriteName);
        if (icon == null)
        {
            throw new Exception("Undefiend player head icon: " + spriteName);
        }
        return icon;
    }
    /// <summary>
    /// 升级到下一级需要显示红点提示
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public bool NeedShowLvUpDia(int lv)
    {
        cfg_lv_role data;
        // A missing level leaves data null, so reading remind throws NullReferenceException, not
        // the KeyNotFoundException of GetData; GetDesc and GetReward behave the same way.
        _data.TryGetValue(lv, out data);
        return data.remind == 1;
    }
    /// <summary>
    /// 获得升级后提示
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public string GetDesc(int lv)
    {
        cfg_lv_role data;
        _data.TryGetValue(lv, out data);
        return data.desc;
    }
    /// <summary>
    /// 获得升级后奖励
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public string GetReward(int lv)
    {
        cfg_lv_role data;
        _data.TryGetValue(lv, out data);
        return data.reward;
    }
}
