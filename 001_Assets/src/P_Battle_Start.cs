/*
 * Holds one battle's data: type and stage fields, both sides' summaries, each ship's stats,
 * round-by-round fire records and related user info. P_Battle's lookups search these collections
 * by ship uuid or user id, and ship entries derive display name and effect level from Cfg.Ship by
 * ship_id.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class P_Battle
{
    public string fight_type;
    public string battle_type;
    public int btype; //采集，补给用
    public int mid; //关卡id

    public int star;
    public int night;
    public int is_drop_acc_free; //能否使用大破避免直取宝箱
    public int win;

    public List<P_RobInfo> rob_info;
    public P_BattleVsInfo vs_info;

    public List<P_ShipFightingInfo> ship_info; //我方和敌方战简要信息

    public List<BattleRoundInfo> group_round_infos; //每回合战报信息

    public Dictionary<string, P_RelateUinfo> relate_uinfo;

    /// <summary>
    /// Linear search; an unknown uuid throws KeyNotFoundException instead of returning null, unlike
    /// the other lookups here.
    /// </summary>
    public P_ShipFightingInfo GetShipByUuid(int uuid)
    {
        for (int i = 0; i < ship_info.Count; i++)
        {
            P_ShipFightingInfo shipInfo = ship_info[i];
            if (shipInfo.ship_uuid == uuid)
            {
                return shipInfo;
            }
        }
        throw new System.Collections.Generic.KeyNotFoundException("can't find the shipinfo, ship_uuid = "+ uuid);
    }

    /// <summary>
    /// rob.uid is stored as text and parsed per entry, so a non-numeric uid throws FormatException;
    /// no match returns null.
    /// </summary>
    public P_RobInfo GetPrize(int uid)
    {
        for (int i = rob_info.Count, j=0; j < i; j++)
        {
            P_RobInfo rob = rob_info[j];
            if (int.Parse(rob.uid) == uid)
            {
                return rob;
            }
        }
        return null;
    }

    /// <summary>
    /// relate_uinfo is keyed by the uid's decimal string, e.g. uid 1024 looks up "1024"; a missing
    /// map or key gives null.
    /// </summary>
    public P_RelateUinfo GetUserInfoByUid(int uid)
    {
        if (relate_uinfo == null)
        {
            return null;
        }
        string str = uid.ToString();
        if (relate_uinfo.ContainsKey(str))
        {
            return relate_uinfo[str];
        }

        return null;
    }
}

public class BattleRoundInfo
{
    public int group_win; //这场战斗中自己战队是否获胜了
    public int[] ships;
    public List<P_RoundDetailInfo> round_detail;
}

public class P_RoundDetailInfo
{
    public float cd;
    public int[][] fire;
}

[System.Serializable]
public class P_BattleVsInfo
{
    public P_BattleTeam atk;

    public P_BattleTeam def;
}

[System.Serializable]
public class P_BattleTeam
{
    public int state;
    public int type;
    public int type_param;
    public int lv;
    public string name;
}

[System.Serializable]

public class P_ShipFightingInfo
{
    public int uid;
    public int ship_id;
    public int ship_uuid;

    public int team_id;
    public int ship_battle_type;
    public int kill_hp;
    public int hp;
    public int hp_before;
    public int hp_max;
    public int ship_lv;
    public int ship_exp;
    public int battle_add_exp;
    public int battle_add_face;

    public int qua;
    public int star_lv;
    public int row;
    public int col;
    public int type;
    public string display;

    public int atk_power;
    public int armor;
    public int shield;
    public int anti_aircraft;
    public int second_hurt;

    public float atk_interval;
    /// <summary>
    /// Read from config on each access, not stored.
    /// </summary>
    public int EffectLevel
    {
        get { return Cfg.Ship.GetShipDisplayLevel(ship_id); }
    }

    /// <summary>
    /// Ships with ship_battle_type 17 get "-D" appended to the configured name, e.g. "X" becomes
    /// "X-D".
    /// </summary>
    public string ShipName
    {
        get
        {
            string name = Cfg.Ship.GetShipName(ship_id);
            if (ship_battle_type == 17)
            {
                return name + "-D";
            }
            else
            {
                return name;
            }
        }
    }
}
