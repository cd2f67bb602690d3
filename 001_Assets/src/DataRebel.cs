/*
 * Indexes rebel dungeon rows by mid and answers map queries: rows, chapters, stage windows, boss
 * ship rewards and the icon of the ship being searched for. Init must run first; it stores the
 * table, records the highest mid, collects per-chapter rewards and builds per-row lookups from
 * each row's position. Reward strings split on ',' into ship entries and on '|' into fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DataRebel
{
    public Dictionary<int, cfg_rebel_dungeon> rebel_dungeon { get; private set; }//地图信息表

    public List<int> constellation_row { get; private set; }//每章节最后一行

    public Dictionary<int, int> startRowRebel { get; private set; }//每行的起始关卡id

    /// <summary>
    /// Shared result buffer for GetChpStages, GetStages and GetMaxChpStages; each call clears it,
    /// so a caller that keeps a result must copy it before the next call.
    /// </summary>
    private List<cfg_rebel_dungeon> _list = new List<cfg_rebel_dungeon>();

    private Vector2 _pos;

    public int MaxMid = 0;


    private int GetMaxKey()
    {
        int maxKey = 0;
        foreach (KeyValuePair<int, cfg_rebel_dungeon> kvp in rebel_dungeon)
        {
            if (maxKey < kvp.Key)
            {
                maxKey = kvp.Key;
            }
        }
        return maxKey;
    }

    /// <summary>
    /// World 5 and mid 12 give 5012; codes stay distinct only while mid stays below 1000.
    /// </summary>
    public static int GetDefineCode(int world_pos, int mid)
    {
        int defineCode = world_pos * 1000 + mid;
        return defineCode;
    }
    public void Init(Dictionary<int, cfg_rebel_dungeon> blist)
    {
        rebel_dungeon = blist;

        MaxMid = GetMaxKey();

        // Must follow the assignment above, since it enumerates rebel_dungeon.
        SetChapterReward();

        constellation_row = new List<int>();
        startRowRebel = new Dictionary<int, int>();
        foreach (cfg_rebel_dungeon dungeon in blist.Values)
        {
            if (!string.IsNullOrEmpty(dungeon.sign))
                constellation_row.Add(dungeon.GetPos().y);
            //找到每行的开始id
            int row = dungeon.GetPos().y;
            // Keeps the mid of the first dungeon enumerated in each row; later dungeons in that
            // row are ignored.
            if (!startRowRebel.ContainsKey(row))
            {
                startRowRebel.Add(row, dungeon.mid);
            }
        }
    }

    Dictionary<int, string> _chapterReward;

    private void SetChapterReward()
    {
        _chapterReward = new Dictionary<int, string>();
        foreach (cfg_rebel_dungeon dungeon in rebel_dungeon.Values)
        {
            if (!string.IsNullOrEmpty(dungeon.ship_reward))
            {
                // Add throws ArgumentException if two dungeons of one chapter both carry a
                // ship_reward.
                _chapterReward.Add(dungeon.chapter, dungeon.ship_reward);
            }
        }
    }

    public cfg_rebel_dungeon FindDungeon(int mid)
    {
        if (rebel_dungeon.ContainsKey(mid))
        {
            return rebel_dungeon[mid];
        }
        // Unlike GetRebelDugeonData, which lets the dictionary indexer throw KeyNotFoundException,
        // this throws a plain Exception naming the mid.
        throw new Exception(string.Format("Can't find the rebel_dungeon data,   mid={0}", mid));
    }
    /// <summary>
    /// 根据关卡id获得关卡数据
    /// </summary>
    /// <param name="mid"></param>
    /// <returns></returns>
    public cfg_rebel_dungeon GetRebelDugeonData(int mid)
    {
        return rebel_dungeon[mid];
    }

    public string GetRebelDugeonName(int mid)
    {
        return GetRebelDugeonData(mid).mname;
    }

    public StagePos GetRebelDugeonPos(int mid)
    {
        if (rebel_dungeon.ContainsKey(mid))
        {
            return GetRebelDugeonData(mid).GetPos();
        }
        return new StagePos(0, 0);
    }

    public bool CheckRebelExist(int mid)
    {
        return rebel_dungeon.ContainsKey(mid);
    }

    /// <summary>
    /// 根据节点行数获得节点数据
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public List<cfg_rebel_dungeon> GetChpStages(int index)
    {
        _list.Clear();
        foreach (var dungeon in rebel_dungeon.Values)
        {
            if (dungeon.chapter == index)
            {
                _list.Add(dungeon);
            }
        }
        return _list;
    }

    public List<cfg_rebel_dungeon> GetStages(int startIndex, int rowlen)
    {
        _list.Clear();

        int row0 = GetRebelDugeonPos(startIndex).y;
        foreach (var dungeon in rebel_dungeon.Values)
        {
            int rowNum = dungeon.GetPos().y;
            // Collects dungeons with mids from startIndex up whose row is within rowlen rows of
            // row0; the first such dungeon beyond that window is added too and ends the scan. With
            // row0 2 and rowlen 3, rows 2 to 4 are gathered plus one dungeon from a later row. An
            // unknown startIndex makes row0 0.
            if (dungeon.mid >= startIndex && rowNum < row0 + rowlen)
            {
                _list.Add(dungeon);
            }
            else if (dungeon.mid >= startIndex && rowNum >= row0 + rowlen)
            {
                _list.Add(dungeon);
                break;
            }
        }
        return _list;
    }

    public List<cfg_rebel_dungeon> GetMaxChpStages(int index)
    {
        _list.Clear();
        foreach (var dungeon in rebel_dungeon.Values)
        {
            if (dungeon.chapter <= index)
            {
                _list.Add(dungeon);
            }
        }
        return _list;
    }

    public string[][] GetRewardShipsFromBoss(int mid)
    {
        cfg_rebel_dungeon dungeon = FindDungeon(mid);

        if (dungeon.type != (int)RebelNodeType.Boss)
            return null;

        if (string.IsNullOrEmpty(dungeon.ship_reward))
            return null;

        // "101|1,102|2" becomes [["101","1"],["102","2"]].
        string[] rewards = dungeon.ship_reward.Split(',');//将三个舰船信息分离
        List<string[]> list = new List<string[]>();
        foreach (string s in rewards)
        {
            list.Add(s.Split('|'));
        }
        return list.ToArray();

    }
    /// <summary>
    /// 当前反乱是否是这个章节里的最后一个反乱点
    /// </summary>
    /// <param name="mid">现在打到的最大反乱id</param>
    /// <returns></returns>
    public bool CheckBossRebel(int mid)
    {
        // True when mid is at or past the number of table rows, or when mid + 1 is a key of
        // startRowRebel.
        return mid >= rebel_dungeon.Count || startRowRebel.ContainsKey(mid + 1);
    }
    /// <summary>
    /// 根据P_Rebel_state获得开放的舰船的图标
    /// </summary>
    /// <param name="state"></param>
    /// <returns></returns>
    public Sprite GetSearchingShipIcon(P_Rebel_state state)
    {
        cfg_rebel_dungeon mdata = GetRebelDugeonData(state.mid);
        if (string.IsNullOrEmpty(mdata.ship_reward))
        {
            return null;
        }
        string[][] list = GLobal.ParseWithMarks(mdata.ship_reward, ',', '|');
        cfg_battle_ship data;
        // A nonzero get_second_ship, or a single entry, picks the first entry's ship ID; otherwise
        // the second entry's is used. A missing mid throws from the indexer above.
        if (state.get_second_ship != 0 || list.Length == 1)
        {
            data = Cfg.Ship.GetPlayerShipData(int.Parse(list[0][0]));
            return (Cfg.Ship.GetShipIcon(data.ship_id, data.star_lv));
        }
        else
        {
            data = Cfg.Ship.GetPlayerShipData(int.Parse(list[1][0]));
            return (Cfg.Ship.GetShipIcon(data.ship_id, data.star_lv));
        }
    }
}

[Serializable]
public class NextChapterReward
{
    public int chapter_index;
    public string reward_info;

    public int GetShipId()
    {
        if (!string.IsNullOrEmpty(reward_info))
        {
            var parms = reward_info.Split('|');
            // Only the first '|' field is used; a non-numeric field makes int.Parse throw
            // FormatException, and an empty reward_info gives 0.
            return int.Parse(parms[0]);
        }
        return 0;
    }
}
