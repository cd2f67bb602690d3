/*
 * Tracks the building queues (teams), counts their timers down locally each second, and reconciles
 * each server snapshot with the local list. UpdatePerSceond lowers left_time on busy teams. When
 * one first drops past the threshold, it is flagged and CheckFinish fetches a fresh snapshot,
 * whose OnRefresh sees the busy-to-free change and broadcasts ConstructingFinish after writing the
 * new building level. OnRefresh compares old and new entries by team id 1 and 2 and emits start
 * and finish events. Most members need Infos from Refresh, OnRefresh or CreateEmpty; only
 * UpdatePerSceond and GetFreeTeamNum check for null.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BuildingTeamInfo : DataModel
{
    private const int MaxTeamNum = 2;

    /// <summary>
    /// Holds the end timestamp of the second queue entry (index 1), or 0 with fewer than two
    /// entries; it is recomputed after every OnRefresh.
    /// </summary>
    public long build_team_ts;

    public List<P_BuildingTeamInfo> Infos
    {
        get;
        private set;
    }

    public void Refresh(Action callback = null)
    {
        Rpc.Send<List<P_BuildingTeamInfo>>("getBuildingTeamInfo", null, delegate (List<P_BuildingTeamInfo> data)
        {
            OnRefresh(data);
            if (callback != null)
            {
                callback();
            }
        });
    }

    public int GetConstructingLeftTime(int buildingPos)
    {
        // Stays 0 when no team is at this position.
        int result = 0;
        P_BuildingTeamInfo listItem = FindListItem(buildingPos);
        if (listItem != null)
        {
            result = listItem.GetLeftTime();
        }
        return result;
    }

    public bool IsConstructing(int buildingPos)
    {
        for (int i = 0; i < Infos.Count; i++)
        {
            P_BuildingTeamInfo p_BuildingTeamInfo = Infos[i];
            // Both the position and the Busy state must match; a free team still holding this
            // position does not count.
            if (p_BuildingTeamInfo.building_pos == buildingPos && p_BuildingTeamInfo.used == ProduceState.Busy)
            {
                return true;
            }
        }
        return false;
    }

    private bool UpdateTime(int dt)
    {
        // ConstructingTimeUpdate is broadcast on every tick for each busy team, even with dt 0;
        // this is how ExtraUpdateTime and CheckFinish push the current times to listeners.
        bool result = false;
        for (int i = 0; i < Infos.Count; i++)
        {
            P_BuildingTeamInfo p_BuildingTeamInfo = Infos[i];
            if (p_BuildingTeamInfo.used == ProduceState.Busy)
            {
                p_BuildingTeamInfo.left_time -= dt;
                EventCenter.Instance.ConstructingTimeUpdate.Broadcast(p_BuildingTeamInfo);
                // The threshold is -1, not 0. With dt 1, a team at left_time 1 goes to 0, stays
                // unflagged, then reaches -1, is reset to 0 and is flagged.
                if (p_BuildingTeamInfo.left_time <= -1)
                {
                    p_BuildingTeamInfo.left_time = 0;
                    // The flag makes the method report each finishing team only once, so a single
                    // Refresh is requested. The flag lives on the entry object, which OnRefresh
                    // replaces with the server's object.
                    if (!p_BuildingTeamInfo.__isFinishing__)
                    {
                        p_BuildingTeamInfo.__isFinishing__ = true;
                        result = true;
                    }
                }
            }
        }
        return result;
    }

    public void UpdatePerSceond(int dt)
    {
        // No data has been loaded yet, so there is nothing to count down.
        if (Infos == null)
        {
            return;
        }
        bool flag = UpdateTime(dt);
        if (flag)
        {
            CheckFinish();
        }
    }

    public void ExtraUpdateTime()
    {
        UpdateTime(0);
    }

    private void CheckFinish()
    {
        // The server snapshot, not the local timer, drives the finish events; UpdateTime(0)
        // afterwards broadcasts the times of the new entries.
        Refresh(delegate
        {
            UpdateTime(0);
        });
    }

    public void OnRefresh(List<P_BuildingTeamInfo> newTeamInfo)
    {
        Debug.Assert(newTeamInfo != null, "");
        // The first snapshot is adopted without any start or finish events.
        if (Infos == null)
        {
            Infos = newTeamInfo;
            build_team_ts = GetBuildingEndTime();
            return;
        }
        // Only team ids 1 and 2 are compared; entries with other ids in the new list are ignored.
        for (int i = 0; i < 2; i++)
        {
            int num = i + 1;
            P_BuildingTeamInfo p_BuildingTeamInfo = FindItemByTeamId(num);
            P_BuildingTeamInfo p_BuildingTeamInfo2 = FindItemByTeamId(num, newTeamInfo);
            if (p_BuildingTeamInfo == null && p_BuildingTeamInfo2 == null)
            {
                continue;
            }
            EventCenter instance = EventCenter.Instance;
            if (p_BuildingTeamInfo == null)
            {
                Infos.Add(p_BuildingTeamInfo2);
                if (p_BuildingTeamInfo2.used == ProduceState.Busy)
                {
                    instance.ConstructingStart.Broadcast(p_BuildingTeamInfo2);
                }
                instance.BuildingTeamUpdate.Broadcast();
            }
            else if (p_BuildingTeamInfo2 == null)
            {
                // The loop index is used as the list position, so team 1 is expected at index 0
                // and team 2 at index 1; the same holds for the assignment below.
                Infos.RemoveAt(i);
                if (p_BuildingTeamInfo.used == ProduceState.Busy)
                {
                    // The team disappeared while busy. Finish is broadcast, but no building level
                    // is written in this path.
                    instance.ConstructingFinish.Broadcast(p_BuildingTeamInfo);
                }
                EventCenter.Instance.BuildingTeamUpdate.Broadcast();
            }
            else
            {
                Infos[i] = p_BuildingTeamInfo2;
                if (p_BuildingTeamInfo.used == ProduceState.Busy && p_BuildingTeamInfo2 != null && p_BuildingTeamInfo2.used == ProduceState.Free)
                {
                    // The old entry's building_level is the level it was building, the same value
                    // the start message shows. It is written to Building before ConstructingFinish
                    // so listeners see the new level.
                    Uinfo.Instance.Building.SetBuildingLv(p_BuildingTeamInfo.building_pos, p_BuildingTeamInfo.building_level);
                    instance.ConstructingFinish.Broadcast(p_BuildingTeamInfo);
                }
                else if (p_BuildingTeamInfo.used == ProduceState.Free && p_BuildingTeamInfo2 != null && p_BuildingTeamInfo2.used == ProduceState.Busy)
                {
                    instance.ConstructingStart.Broadcast(p_BuildingTeamInfo2);
                    MessageManager.Show(Lang.Get("开始建造Lv.{0}{1}"), p_BuildingTeamInfo2.building_level, Cfg.Building.GetBuildingName(p_BuildingTeamInfo2.building_type));
                }
                else if (p_BuildingTeamInfo.used == ProduceState.Busy && p_BuildingTeamInfo2.used == ProduceState.Busy)
                {
                    JDDebug.Dump(p_BuildingTeamInfo, "oldInfo");
                    JDDebug.Dump(p_BuildingTeamInfo2, "newInfo");
                    // A busy-to-busy change of position or level means one job ended and the next
                    // began between snapshots, so both events fire. The same job is just replaced
                    // without events.
                    if (p_BuildingTeamInfo.building_pos != p_BuildingTeamInfo2.building_pos || p_BuildingTeamInfo.building_level != p_BuildingTeamInfo2.building_level)
                    {
                        Uinfo.Instance.Building.SetBuildingLv(p_BuildingTeamInfo.building_pos, p_BuildingTeamInfo.building_level);
                        instance.ConstructingFinish.Broadcast(p_BuildingTeamInfo);
                        instance.ConstructingStart.Broadcast(p_BuildingTeamInfo2);
                        MessageManager.Show(Lang.Get("开始建造Lv.{0}{1}"), p_BuildingTeamInfo2.building_level, Cfg.Building.GetBuildingName(p_BuildingTeamInfo2.building_type));
                    }
                }
            }
        }
        build_team_ts = GetBuildingEndTime();
    }

    private P_BuildingTeamInfo FindItemByTeamId(int teamId, List<P_BuildingTeamInfo> list)
    {
        P_BuildingTeamInfo result = null;
        for (int i = 0; i < list.Count; i++)
        {
            P_BuildingTeamInfo p_BuildingTeamInfo = list[i];
            if (p_BuildingTeamInfo.team_id == teamId)
            {
                result = p_BuildingTeamInfo;
                break;
            }
        }
        return result;
    }

    private P_BuildingTeamInfo FindItemByTeamId(int teamId)
    {
        return FindItemByTeamId(teamId, Infos);
    }

    public void StartConstructing(int buildingPos, Action<P_BuildingTeamInfo> callback = null)
    {
        int type = DataBuilding.BuildingPosToBuildingType(buildingPos);
        Rpc.SendWithTouchBlocking("doBuildingLvUp", Json.ToJsonString(buildingPos, type), delegate (JsonData data)
        {
            // Reply code 1 means success: data[1] holds the metal, crystal and energy costs to
            // subtract, and data[2] holds the new team list. Code 2 means the queue is busy. Code
            // 100 means resources are short. Any other code shows data[1] as translated text.
            int num = (int)data[0];
            switch (num)
            {
                case 1:
                    {
                        Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 12);
                        MessageManager.Show(Lang.Get("{0}开始升级，请耐心等待"), Cfg.Building.GetBuildingName(type));
                        JsonData jsonData = data[1];
                        int metal2 = (int)jsonData[0];
                        int crystal2 = (int)jsonData[1];
                        int energy2 = (int)jsonData[2];
                        ResInfo res = Uinfo.Instance.Res;
                        res.AddRes(ResType.Metal, -metal2);
                        res.AddRes(ResType.Crystal, -crystal2);
                        res.AddRes(ResType.Energy, -energy2);
                        List<P_BuildingTeamInfo> data2 = Rpc.ToObject<List<P_BuildingTeamInfo>>(data[2]);
                        OnRefresh(data2);
                        if (callback != null)
                        {
                            // The callback receives the team now at this position, or null.
                            callback(FindListItem(buildingPos));
                        }
                        break;
                    }
                case 2:
                    // With a second team already present the queue is just busy; without one, the
                    // purchase dialog is offered.
                    if (IsSecondTeamEnable())
                    {
                        MessageManager.Show(Lang.Get("建筑队列繁忙！"));
                    }
                    else
                    {
                        DialogManager.Show<_D_BuyProp>();
                    }
                    break;
                case 100:
                    MessageManager.Show(Lang.Get("资源不足！"));
                    break;
                default:
                    Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
                    break;
            }
        });
    }

    private P_BuildingTeamInfo FindListItem(int buildingPos)
    {
        P_BuildingTeamInfo result = null;
        for (int i = 0; i < Infos.Count; i++)
        {
            P_BuildingTeamInfo p_BuildingTeamInfo = Infos[i];
            if (p_BuildingTeamInfo != null && p_BuildingTeamInfo.building_pos == buildingPos)
            {
                result = p_BuildingTeamInfo;
                break;
            }
        }
        return result;
    }

    public int GetTeamId(int buildingPos)
    {
        // Returns -1 when no team is at this position, which the speed-up methods treat as not
        // under construction.
        int result = -1;
        for (int i = 0; i < Infos.Count; i++)
        {
            if (Infos[i].building_pos == buildingPos)
            {
                result = Infos[i].team_id;
                break;
            }
        }
        return result;
    }

    public void SpeedUp(int buildingPos, Action callback = null)
    {
        int teamId = GetTeamId(buildingPos);
        if (teamId == -1)
        {
            Alert.Ok(Lang.Get("该建筑未在建造中"));
        }
        else
        {
            Rpc.SendWithTouchBlocking<P_ConstructingSpeedup>("BuildingLvUpNowCharge", Json.ToJsonString(teamId), delegate (P_ConstructingSpeedup data)
            {
                // The gold cost in the reply is deducted locally before the team list is
                // reconciled.
                Uinfo.Instance.Player.AddGold(-data.gold);
                OnRefresh(data.building_team);
                if (callback != null)
                {
                    callback();
                }
            });
        }
    }

    public void SpeedUpByProp(int buildingPos, int itemId, bool has, int speedUpTime, Action<int> callback = null)
    {
        int teamId = GetTeamId(buildingPos);
        if (teamId == -1)
        {
            Alert.Ok(Lang.Get("该建筑未在建造中"));
        }
        else
        {
            // Sends 1 when the player owns the item and 2 otherwise. Only in the first case is one
            // item removed from the bag locally.
            int a = has ? 1 : 2;
            Rpc.SendWithTouchBlocking<P_ConstructingSpeedup>("useAccTimeItem", Json.ToJsonString(itemId, a, 100, teamId), delegate (P_ConstructingSpeedup data)
            {
                if (callback != null)
                {
                    // The callback receives the caller's speedUpTime, not a server value, and runs
                    // before the team list is refreshed.
                    callback(speedUpTime);
                }
                if (has)
                {
                    Uinfo.Instance.AddItem(itemId, -1, false);
                }
                Uinfo.Instance.Player.AddGold(-data.gold);
                OnRefresh(data.building_team);
                _D_SelectSpeedUp._instance.RefreshUI();
            });
        }
    }

    public P_BuildingTeamInfo GetInfo(int buildingPos)
    {
        return FindListItem(buildingPos);
    }

    public bool HasSecondTeamUnlock()
    {
        // The second team unlocks at player level 15.
        return Uinfo.Instance.Player.Info.ulevel >= 15;
    }

    public bool IsSecondTeamEnable()
    {
        // A second team exists once the list has more than one entry.
        return Infos.Count > 1;
    }

    public long GetBuildingEndTime()
    {
        if (Infos.Count < 2)
        {
            return 0L;
        }
        return Infos[1].team_endts;
    }

    public void UnlockSecondTeam(int type, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_UnlockBuildingTeam>("addBuildingTeam", Json.ToJsonString(type), delegate (P_UnlockBuildingTeam data)
        {
            Uinfo.Instance.Player.AddGold(-data.gold);
            OnRefresh(data.building_team);
            if (callback != null)
            {
                callback();
            }
        });
    }

    public int GetFreeTeamNum()
    {
        if (Infos == null)
        {
            return 0;
        }
        int num = 0;
        for (int i = 0; i < Infos.Count; i++)
        {
            P_BuildingTeamInfo p_BuildingTeamInfo = Infos[i];
            if (p_BuildingTeamInfo.used == ProduceState.Free)
            {
                num++;
            }
        }
        return num;
    }

    public bool HasCommercialTeam()
    {
        // True while the second team's end timestamp is after TimeManager.ServerTimestamp; with
        // fewer than two entries the end time is 0.
        return GetBuildingEndTime() - TimeManager.ServerTimestamp > 0;
    }

    public void CreateEmpty()
    {
        Infos = new List<P_BuildingTeamInfo>();
    }
}
