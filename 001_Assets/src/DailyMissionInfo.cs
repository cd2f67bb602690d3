/*
 * Keeps the client's copy of the player's daily mission list, plus the id of the mission now held,
 * and wraps each daily-mission server call. Refresh loads the list and works out GotMission from
 * the first entry flagged received. Receive, GiveUp and GetReward move GotMission between a
 * mission id and -1 once the server confirms. RefreshByGold, GetReward and resetDailyMission
 * replace the whole list with the server's reply, while pushes and QuickFinish patch single
 * entries in place. FindMissionById reads MissionList directly, so Refresh needs to have completed
 * before QuickFinish, or before RefreshByGold while a mission is held.
 */
using System;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class DailyMissionInfo : DataModel
{
    public P_DailyMissionList MissionList { get; set; }
    /// <summary>
    /// Id of the mission the player currently holds, or -1 for none; RefreshByGold refuses to send
    /// anything while it is not -1.
    /// </summary>
    public int GotMission = -1;

    public override void OnCreate()
    {
        // OnCreate is called by DataCenter.AddModel right after the model is stored, so pushes are
        // handled from registration on.
        EventCenter.Instance.Push.AddListener(OnDailyMissionChange);
    }

    /// <summary>
    /// Handles push opcode 2029, whose payload is one mission that replaces the cached entry with
    /// the same tid. Pushes before the first Refresh, or for a tid not in the list, are dropped.
    /// </summary>
    private void OnDailyMissionChange(int opcode, string data)
    {
        if (opcode != 2029)
            return;
        if (MissionList == null)
            return;
        var mission = JsonMapper.ToObject<P_DailyMission>(data);
        for (int i = 0; i < MissionList.daily_mission.Count; i++)
        {
            var m = MissionList.daily_mission[i];
            if (m.tid == mission.tid)
            {
                MissionList.daily_mission[i] = mission;
                break;
            }
        }
    }

    public void Refresh(Action callback)
    {
        Rpc.Send<P_DailyMissionList>("getUserDailyMission", null,
            delegate (P_DailyMissionList data)
            {
                // Reset first so that a list with no received mission leaves -1 rather than a
                // stale id; the first entry with received == 1 wins.
                GotMission = -1;
                for (int i = 0; i < data.daily_mission.Count; i++)
                {
                    var m = data.daily_mission[i];
                    if (m.received == 1)
                    {
                        GotMission = m.id;
                        break;
                    }
                }
                // Assigned after GotMission is worked out, so callback sees both values updated
                // together.
                MissionList = data;
                if (callback != null)
                {
                    callback();
                }
            });
    }

    public void Receive(int mid, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_None>("receiveDailyMission", Json.ToJsonString(mid), delegate
        {
            // Only the id is recorded; the mission entry inside MissionList is left as it was.
            GotMission = mid;
            if (callback != null)
            {
                callback();
            }
        });
    }

    public void GiveUp(Action callback)
    {
        Rpc.SendWithTouchBlocking<P_None>("giveUpDailyMission", null, delegate
            {
                GotMission = -1;
                // Broadcast after GotMission is cleared, so listeners already read -1.
                EventCenter.Instance.DailyMissionGiveUp.Broadcast();
                if (callback != null)
                {
                    callback();
                }
            });
    }

    public void QuickFinish(int mid, Action<P_RefreshDailyMissionByGold> callback)
    {
        Rpc.SendWithTouchBlocking<P_RefreshDailyMissionByGold>("finishDailyMissionByGold", Json.ToJsonString(mid), delegate (P_RefreshDailyMissionByGold data)
        {
            // FindMissionById throws if mid is not in the cached list, and callback is then never
            // reached.
            var o = FindMissionById(mid);
            o.finished = 1;
            if (callback != null)
            {
                callback.Invoke(data);
            }
        });
    }

    public void RefreshByGold(Action<P_RefreshDailyMissionByGold> callback)
    {
        // A held mission must be given up (if unfinished) or claimed (if finished) before a paid
        // refresh; the alert text depends on which, and no request is sent in either case.
        if (GotMission != -1)
        {
            var m = FindMissionById(GotMission);
            if (m.finished == 0)
            {
                Alert.Ok(Lang.Get("需要放弃已接取的任务,才能刷新"));
            }
            else
            {
                Alert.Ok(Lang.Get("需要领取已完成的任务奖励,才能刷新"));
            }
            return;
        }
        Rpc.SendWithTouchBlocking<P_RefreshDailyMissionByGold>("refreshDailyMissionByGold", null, delegate (P_RefreshDailyMissionByGold data)
        {
            // The reply carries both the new list and the gold cost; the cost is taken off item 10
            // locally instead of reloading the inventory.
            MissionList = data.ToMissionList();
            Uinfo.Instance.AddItem(10, -data.gold, false);
            MessageManager.Show(Lang.Get("刷新日常任务成功"));
            if (callback != null)
            {
                callback.Invoke(data);
            }
        });
    }

    public void GetReward(int mid, Action<P_DailyMissionReward> callback)
    {
        Rpc.SendWithTouchBlocking<P_DailyMissionReward>("getDailyMissionReward", Json.ToJsonString(mid), delegate(P_DailyMissionReward data)
            {
                // Claiming the reward frees the slot, so GotMission goes back to -1 together with
                // the new list.
                GotMission = -1;
                MissionList = data.ToMissionList();
                if (callback != null)
                {
                    callback.Invoke(data);
                }
            });
    }

    public void resetDailyMission(Action<P_RefreshDailyMissionByGold> callback)
    {
        var reset = Uinfo.Instance.DailyAction.Info.mission_reset;
        // The flag sent is 0 while mission_reset is 0 and 1 once it is positive. For example,
        // counter 0 sends 0 and becomes 1, so the next call sends 1.
        Rpc.SendWithTouchBlocking<P_RefreshDailyMissionByGold>("resetDailyMission", Json.ToJsonString(reset > 0 ? 1 : 0), delegate (P_RefreshDailyMissionByGold data)
        {
            // 刷新数据
            MissionList = data.ToMissionList();
            Uinfo.Instance.DailyAction.Info.mission_reset++;
            Uinfo.Instance.AddItem(10, -data.gold, false);
            MessageManager.Show(Lang.Get("任务重置完成"));
            if (callback != null)
            {
                callback.Invoke(data);
            }
        });
    }

    /// <summary>
    /// Linear search by id over the cached list; it throws instead of returning null, so callers
    /// can use the result directly.
    /// </summary>
    private P_DailyMission FindMissionById(int mid)
    {
        var missionList = MissionList;
        for (int i = 0; i < missionList.daily_mission.Count; i++)
        {
            var m = missionList.daily_mission[i];
            if (m.id == mid)
                return m;
        }
        throw new Exception("cannot find the daily mission, mission id is: " + mid);
    }
}
