/*
 * Holds the player's mission list and keeps one MissionFSM per listed mission in step with it.
 * Server replies from Refresh, GetReward and GetMissionProgressReward, and opcode 2032 pushes,
 * update MissionList and broadcast MissionRefresh. Each update funnels into
 * OnUpdatedOrFlagChanged, which rebuilds the FSM set only for LoadingFinish and Update triggers,
 * then may open the main-mission dialog and auto-click a mission, both only in the city state and
 * outside battle entry. Hooks into loading, push and battle-status events are installed once in
 * OnCreate.
 */
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using LitJson;
using Assets.Scripts.Tools;

[Serializable]
public class MissionInfo : DataModel
{
    /// <summary>
    /// Only LoadingFinish and Update rebuild the FSM set; Init and EnterBattleStatus run just the
    /// dialog and auto-click checks.
    /// </summary>
    enum UpdateTrigger
    {
        LoadingFinish = 0,
        EnterBattleStatus = 1,
        Update = 2,
        Init = 3,
    }
    
    
    
    
    
    public P_MissionList MissionList { get; private set; }

    /// <summary>
    /// One entry per mission id, kept in step with MissionList.mission by UpdateMissionState.
    /// </summary>
    List<MissionFSM> _missionFsms = new List<MissionFSM>(8);

    /// <summary>
    /// Last mission id auto-clicked, so the same mission is not clicked again on every update.
    /// </summary>
    private int _autoClickedMid = 0;
    
    
    public override void OnCreate()
    {
        initEvent();
    }

    void initEvent()
    {
        EventCenter.Instance.LoadingFinish.AddListener(() =>
        {
            EffectManager.Clear();
            MissionUtils.Clear();
            // Deferred one frame after the clears above, so the FSM rebuild and checks run after
            // loading has settled.
            _Scheduler.Instance.PerformInNextFrame(() =>
            {
                OnUpdatedOrFlagChanged(UpdateTrigger.LoadingFinish);
            });
        });
        EventCenter.Instance.Push.AddListener(OnGrowMissionChange);
        // Runs the checks when battle entry ends, since both checks skip while it is active.
        StatusCenter.Instance.EnteringBattle.AddStatusListener((bool oldSta, bool curSta) =>
        {
            if(!curSta)
                OnUpdatedOrFlagChanged(UpdateTrigger.EnterBattleStatus);
        });
    }
    
    
    public void Refresh(Action callback)
    {
        Rpc.Send<P_MissionList>("getUserMission", null, delegate(P_MissionList data)
        {
            MissionList = data;
            // Init trigger: FSMs are not rebuilt on a plain refresh, only the dialog and
            // auto-click checks run.
            OnUpdatedOrFlagChanged(UpdateTrigger.Init);
            EventCenter.Instance.MissionRefresh.Broadcast(MissionList);
            if (callback != null)
                callback();
            
        }, true, false, 0);
    }

    public void GetReward(int mid, Action<P_MissionReward> callback)
    {
        Rpc.SendWithTouchBlocking<P_MissionReward>("getMissionReward", Json.ToJsonString(mid),
            delegate(P_MissionReward data)
            {
                // Replaced with a new object built from the reply's mission, unlock and progress
                // fields.
                MissionList = new P_MissionList()
                {
                    mission = data.mission,
                    unlock_value = data.unlock_value,
                    min_reward_progress = data.min_reward_progress,
                };
                if (callback != null)
                    callback(data);
                OnUpdatedOrFlagChanged(UpdateTrigger.Update);
                string typeStr = GlobalUtils.ToItemStr3(data.get_items);
                Uinfo.Instance.AddItem(typeStr, true, false);
                MessageManager.ShowRewards(typeStr);
                EventCenter.Instance.MissionGotReward.Broadcast(mid);
                EventCenter.Instance.MissionRefresh.Broadcast(MissionList);
            });
    }


    public void GetMissionProgressReward(Action callback)
    {
        Rpc.SendWithTouchBlocking<P_Item4>("getMissionProgressReward", null, delegate(P_Item4 data)
        {
            // Stored before the check, so a negative value is kept but grants nothing, shows no
            // rewards and skips the callback.
            MissionList.min_reward_progress = data.min_reward_progress;
            if (data.min_reward_progress < 0)
            {
                return;
            }
            string awards = string.Empty;
            foreach (var item in data.get_items)
            {
                Uinfo.Instance.AddItem(item.itemid, item.count, false);
                if (awards != string.Empty)
                    awards += ",";
                // Builds "itemid|count" entries joined by commas, so items 101 x3 and 205 x1 give
                // "101|3,205|1".
                awards += string.Format("{0}|{1}", item.itemid, item.count);
            }
            MessageManager.ShowRewards(awards);

            if (callback != null)
                callback();
        });
    }


    public bool WhetherMissionWasDone(int num, bool isMid)
    {
        // No main mission counts as done. With isMid, num is a mission id and both ids are
        // compared by show sequence; otherwise num is a show sequence itself, so main show_seq 12
        // and num 10 gives true.
        var main = MissionList.main_mission;
        if (main == null)
            return true;
        if (isMid)
            return Cfg.Mission.GetMissionShowSeq(main.tid, 9999) > Cfg.Mission.GetMissionShowSeq(num, 9999);
        return Cfg.Mission.GetData(main.tid).show_seq > num;
    }

    void CheckMainMissionFinished()
    {
        if (Game.Instance.CurrentGameState != GameState.City)
            return;
        if (StatusCenter.Instance.EnteringBattle.CurStatus)
            return;
        var mainMission = MissionList.main_mission;
        if(mainMission == null)
            return;
        // Opens the dialog only for a main mission that is finished but whose reward is not yet
        // taken.
        if (mainMission.finished == 1 && mainMission.get_reward == 0)
        {
            DialogManager.Show<_D_MissionAccomplished>().OnShow(mainMission);
        }


    }

    

    
    void OnGrowMissionChange(int opcode, string data)
    {
        // Ignores other push opcodes and pushes arriving before the first mission list.
        if(opcode != 2032)
            return;
        if (MissionList == null)
            return;
        var s = JsonMapper.ToObject<P_MissionPush>(data);
        MissionList.min_reward_progress = s.min_reward_progress;
        MissionList.unlock_value = s.unlock_value;
        for (int i = 0; i < MissionList.mission.Count; ++i)
        {
            P_Mission mission = MissionList.mission[i];
            // Only the first mission with the pushed tid is updated and broadcast; if none
            // matches, the progress and unlock values still change but nothing is broadcast.
            if (mission.tid == s.tid)
            {
                mission.do_number = s.do_number;
                mission.finished = s.finished;
                mission.get_reward = s.get_reward;
                EventCenter.Instance.MissionRefresh.Broadcast(MissionList);
                OnUpdatedOrFlagChanged(UpdateTrigger.Update);
                break;
            }
        }
    }
    
    

    void CheckAutoClick()
    {
        if (Game.Instance.CurrentGameState != GameState.City)
            return;
        if (StatusCenter.Instance.EnteringBattle.CurStatus)
            return;
        for (var i = 0; i < MissionList.mission.Count; i++)
        {
            var mission = MissionList.mission[i];
            if (Cfg.Mission.IfAutoClick(mission.tid))
            {
                // Scanning stops at the first auto-click mission: if it is finished or was the
                // last one clicked, later auto-click missions are not considered.
                if (mission.finished != 0 || _autoClickedMid == mission.tid)
                    break;
                _autoClickedMid = mission.tid;
                MissionUtils.OnClickMission(mission.tid);
                return;
            }
        
        }
        
        
    }
    
    
    

    MissionFSM FindFSM(int mid)
    {
        for (int i = 0; i < _missionFsms.Count; ++i)
        {
            if (_missionFsms[i].Mid == mid)
                return _missionFsms[i];
        }

        return null;
    }

    /// <summary>
    /// Mark and sweep: unmark every FSM, mark or create one per listed mission, then delete the
    /// unmarked ones. A new FSM gets OnCreate, then OnFinish if its mission is already finished; an
    /// existing one gets OnFinish once, on its transition to finished.
    /// </summary>
    void UpdateMissionState()
    { 
        for (int i = 0; i < _missionFsms.Count; ++i)
        {
            _missionFsms[i].HasMission = false;  
        }
        for (int i = 0; i < MissionList.mission.Count; ++i)
        {
            P_Mission mission = MissionList.mission[i]; 
            MissionFSM fsm = FindFSM(mission.tid);
            if (fsm == null)
            {
                fsm = new MissionFSM()
                {
                    Mid = mission.tid, 
                    Finished = mission.IsFinished(),  // true for mission that just add
                    HasMission = true, 
                };
                _missionFsms.Add(fsm);
                fsm.OnCreate();
                if(mission.IsFinished())
                    fsm.OnFinish();
            }
            else
            {
                fsm.HasMission = true;
                if (mission.IsFinished() && !fsm.Finished)
                {
                    fsm.Finished = true;
                    fsm.OnFinish();
                }
            }
        }
        // Walks backward so RemoveAt does not shift unvisited entries.
        for (int i = _missionFsms.Count - 1; i >= 0; --i)
        {
            if (!_missionFsms[i].HasMission)
            {
                _missionFsms[i].OnDelete();
                _missionFsms.RemoveAt(i);
            }
        }                
    }
    
    
    void OnUpdatedOrFlagChanged(UpdateTrigger trigger)
    {
        if (trigger == UpdateTrigger.LoadingFinish || trigger == UpdateTrigger.Update)
        {
            UpdateMissionState();
        }
        CheckMainMissionFinished();
        CheckAutoClick();
    }
}
