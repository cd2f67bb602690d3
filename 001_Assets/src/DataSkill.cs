/*
 * Indexes skill level rows by skill type and then by level, keeps per-type skill metadata, and
 * builds text and icons from both. Init must run before any getter, since every lookup reads the
 * two dictionaries it sets. GetSkillDesc combines the two sources: the format string comes from
 * the metadata and the number comes from the level row. GetNextUnlockSkill compares the metadata
 * against the current player's level, which it reads from Uinfo.Instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using JetBrains.Annotations;

public class DataSkill
{
    private Dictionary<int, cfg_skill> _metaData;
    private Dictionary<int, Dictionary<int, cfg_lv_skill>> _dataByType;

    /// <summary>
    /// Maps skill type to an icon resource name under "Skill/". A type missing here makes
    /// GetSkillIcon throw KeyNotFoundException from the indexer before any load is tried.
    /// </summary>
    private static readonly Dictionary<int, string> _skillIconMap= new Dictionary<int, string>
    {
        {1, "70001"},
        {2, "70002"},
        {3, "70003"},
        {4, "70004"},
        {5, "70005"},
        {6, "70006"},
        {7, "70007"},
        {8, "70008"},
        {9, "70009"},
        {10, "70010"},
        {11, "70011"},
        {12, "70012"},
        {13, "70013"},
        {14, "70014"},
        {15, "70015"},
    };

    public void Init(List<cfg_lv_skill> data, Dictionary<int, cfg_skill> data2)
    {
        _metaData = data2;

        _dataByType = new Dictionary<int, Dictionary<int, cfg_lv_skill>>(16);
        for (int i = 0; i < data.Count; i++)
        {
            cfg_lv_skill d = data[i];
            int skillType = d.type;
            // A bucket is created the first time its type appears, so types can arrive in any
            // order in the list.
            if(!_dataByType.ContainsKey(skillType))
            {
                _dataByType.Add(skillType, new Dictionary<int, cfg_lv_skill>(256));
            }
            // Dictionary.Add throws ArgumentException when two rows share both type and lv.
            _dataByType[skillType].Add(d.lv, d);
        }
    }

    public cfg_lv_skill GetData(int type, int lv)
    {
        Dictionary<int, cfg_lv_skill> subData;
        // On a miss, TryGetValue leaves subData null, and the null check turns that into a
        // KeyNotFoundException naming the type.
        _dataByType.TryGetValue(type, out subData);
        if (subData == null)
        {
            throw new KeyNotFoundException("Can't find the skill data, wrong type, type = " + type);
        }

        cfg_lv_skill ret;
        subData.TryGetValue(lv, out ret);
        if (ret == null)
        {
            throw new KeyNotFoundException("Can't find the skill data, type=" + type + ",wrong lv, lv = " + lv);
        }
        return ret;
    }


    public string GetSkillDesc(int type, int lv)
    {
        string desc = GetSkillMetaData(type).skill_desc;
        int buff = GetData(type, lv).buff;
        // buff is divided by 100 with integer division before it fills {0}. For example, buff 250
        // formats as 2.
        return string.Format(desc, buff / 100);
    }

    public string GetSkillName(int type)
    {
        return GetSkillMetaData(type).name;
    }

    public Sprite GetSkillIcon(int type, int lv)
    {
        Sprite sp = JDResources.Load<Sprite>("Skill/" + _skillIconMap[type]);
        if (sp == null)
        {
            throw new Exception("Can't find the skill icon, skill type = " + type);
        }
        return sp;
    }

    public cfg_skill GetSkillMetaData(int skillType)
    {
        // The indexer throws KeyNotFoundException for an unknown type, and GetSkillDesc and
        // GetSkillName inherit that.
        return _metaData[skillType];
    }

    [CanBeNull]
    public cfg_skill GetNextUnlockSkill()
    {
        int playerLv = Uinfo.Instance.Player.Info.ulevel;
        cfg_skill ret = null;
        // Returns the row with the smallest need_ulv strictly above the player level. For example,
        // at player level 10 with need_ulv values 8, 15 and 12, the 12 row wins. On ties the first
        // row in enumeration order is kept, and the result is null when nothing is above the
        // player level.
        foreach (var x in _metaData.Values)
        {
            if (x.need_ulv > playerLv)
            {
                if (ret == null || x.need_ulv < ret.need_ulv)
                {
                    ret = x;
                }
            }
        }
        return ret;
    }


}
