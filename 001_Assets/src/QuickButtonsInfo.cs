/*
 * Tracks the group battles the player can join and drops each one when its remaining time runs
 * out. GetPid cycles through them, returning one per call. The class also caches, once the server
 * lists it, that the center map area is unlocked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class QuickButtonsInfo : DataModel
{
    public List<P_WorldUnitInfo_sim> EnableGroupBattle = new List<P_WorldUnitInfo_sim>();
    /// <summary>
    /// The cursor for GetPid's round robin.
    /// </summary>
    private int battlePt = 0;
    public bool IsCenterUniverseOpen = false;

    public void SearchEnableGroupBattle(Action callback)
    {
        Rpc.SendWithTouchBlocking<List<P_WorldUnitInfo_sim>>(
            "searchEnableGroupBattle",
            null,
            info =>
            {
                // Replaces the whole list with the server result, then schedules a removal for
                // each battle at the current server time plus its remaining seconds.
                EnableGroupBattle.Clear();
                EnableGroupBattle.AddRange(info);
                for (int i = 0, cnt = EnableGroupBattle.Count; i < cnt; ++i)
                {
                    var battle = EnableGroupBattle[i];
                    UpdateManager.Instance.AddEvent(
                        battle.left_ts + TimeManager.ServerTimestamp,
                        () =>
                        {
                            // Skips a battle that is no longer in the list, such as one dropped by
                            // a later search.
                            if (!EnableGroupBattle.Contains(battle))
                            {
                                return;
                            }
                            // Walks backwards so removals do not shift entries still to be
                            // checked; every entry with the same planet id is removed.
                            for (int k = EnableGroupBattle.Count-1; k >=0; --k)
                            {
                                var tempBattle = EnableGroupBattle[k];
                                if (tempBattle.planet_id == battle.planet_id)
                                {
                                    EnableGroupBattle.Remove(tempBattle);
                                }
                            }
                            if (_QuickButtonsWorld.Instance != null)
                            {
                                _QuickButtonsWorld.Instance.FreshNubBattle();
                                _QuickButtonsWorld.Instance.FreshNubTotal();
                            }
                        });
                }
                if (callback != null)
                {
                    callback();
                }
            });
    }

    public void CheckCenterUniverse(Action callback)
    {
        // Once the flag is true, the result is cached and no request is sent. The callback runs on
        // both paths and is not null-checked.
        if (IsCenterUniverseOpen)
        {
            callback();
            return;
        }
        Rpc.SendWithTouchBlocking<String>(
            "getUnlockMapPosStr",
            Json.ToJsonString(),
            str =>
            {
                // The reply is a comma-separated list of area indices, for example "3,7,12"; a
                // match on the center index sets the flag.
                foreach (var s in str.Split(','))
                {
                    var a = int.Parse(s);
                    if (a == WorldConfig.CENTER_AREA_INDEX)
                    {
                        IsCenterUniverseOpen = true;
                        break;
                    }
                }
                callback();
            });
    }

    public void OnBattlePush(int opcode, string msg, Action callback)
    {
        if (opcode == 2026)
        {
            SearchEnableGroupBattle(callback);
        }
    }

    public int GetPid()
    {
        if (EnableGroupBattle.Count == 0)
        {
            return 0;
        }
        // Wraps to the start, including after the list has shrunk: with three battles, successive
        // calls return entries 0, 1, 2, 0. The method returns 0 when the list is empty.
        if (battlePt >= EnableGroupBattle.Count)
        {
            battlePt = 0;
        }
        var info = EnableGroupBattle[battlePt++];
        if (info != null)
        {
            return info.planet_id;
        }
        throw new Exception("cannot find the battle!");
    }
}
