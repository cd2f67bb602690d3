/*
 * Keeps the client's lists of running and upcoming activities in step with the server. Refresh
 * fetches the full list through the getActList RPC. Init applies it at once, or after
 * CfgLoadingFinish fires if configuration is not loaded yet, and InitActivityData then prunes,
 * updates and creates ActivityInfo objects before UpdateAllActivity is broadcast. Server pushes
 * either re-request one activity through getActDetail or trigger a full Refresh. OnCreate sets the
 * static Instance and takes the event and update references, so it must run before any other
 * member is used.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Shape of the getActList response: activities running now and activities yet to come.
/// </summary>
public class ActivitiesData
{
    public List<P_ActivityInfo> in_act;
    public List<P_ActivityInfo> future_act;
}

public class ActivityManager : DataModel
{
    public static ActivityManager Instance;

    private EventCenter _eventCenter;
    private UpdateManager _updateMgr;

    /// <summary>
    /// Running activities, each an ActivityInfo subclass chosen by aid; lookups, counts and the
    /// push handlers all read this list.
    /// </summary>
    private List<ActivityInfo> _activityList = new List<ActivityInfo>();
    /// <summary>
    /// Upcoming activities, rebuilt from scratch on every full update as plain ActivityInfo
    /// objects.
    /// </summary>
    private List<ActivityInfo> _futureList = new List<ActivityInfo>();

    public override void OnCreate()
    {
        Instance = this;
        InitRef();
        InitListener();
    }

    private void InitRef()
    {
        _eventCenter = EventCenter.Instance;
        _updateMgr = UpdateManager.Instance;
    }

    private void InitListener()
    {
        // 推送活动更新监听
        _eventCenter.Push.AddListener((opcode, msg) =>
        {
            if (opcode == (int)PushOpcode.ActAward || opcode == (int)PushOpcode.ActUpdate)
            {
                // For these two opcodes the payload is taken as the activity id, so a non-numeric
                // msg makes Convert.ToInt32 throw.
                var aid = Convert.ToInt32(msg);
                RequestUpdateActivityById(aid);
            }
            else if (opcode == (int)PushOpcode.NewAct)
            {
                Refresh(null);
            }
            else if (opcode == (int)PushOpcode.DayReset)
            {
                // Each running activity decides through IfRefreshOnPush whether this opcode needs
                // a fresh detail request, giving one request per matching activity.
                for (var i = 0; i < _activityList.Count; i++)
                {
                    var activity = _activityList[i];
                    if (activity.IfRefreshOnPush(opcode))
                    {
                        Instance.RequestUpdateActivityById(activity._aid);
                    }
                }
            }
        });
    }

    /// <summary>
    /// True as soon as one running activity is both available and within its duration; false for an
    /// empty list.
    /// </summary>
    public bool IsActivityAvailable()
    {
        foreach (var activityInfo in _activityList)
        {
            if (IsActivityAvailable(activityInfo))
            {
                return true;
            }
        }

        return false;
    }

    public bool IsActDuration(Act act)
    {
        var activityInfo = GetActivityInfo((int)act);
        return activityInfo != null && activityInfo.IsDuration();
    }

    public bool IsActivityAvailable(ActivityInfo config)
    {
        return config.IsAvaliable() && config.IsDuration();
    }

    public int GetActivityAvailableCount()
    {
        int count = 0;
        foreach (var activityInfo in _activityList)
        {
            if (IsActivityAvailable(activityInfo))
            {
                count++;
            }
        }

        return count;
    }

    private void Init(ActivitiesData data)
    {
        // The data is held in the closure and applied only once configuration has loaded, so
        // activity setup does not run before it.
        if (Cfg.HasInited)
        {
            InitActivityData(data);
            TriggerActivityUpdate();
        }
        else
        {
            EventCenter.Instance.CfgLoadingFinish.AddListener(() =>
            {
                InitActivityData(data);
                TriggerActivityUpdate();
            });
        }
    }

    private void SetInfo(P_ActivityInfo actInfo, List<ActivityInfo> list)
    {
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list[i]._aid == actInfo.aid)
            {
                list[i].InitInfo(actInfo);
            }
        }
    }

    private bool Exist(P_ActivityInfo actInfo, List<ActivityInfo> list)
    {
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list[i]._aid == actInfo.aid)
            {
                return true;
            }
        }

        return false;
    }

    bool Exist2(int aid, List<P_ActivityInfo> in_act)
    {
        for (int i = in_act.Count - 1; i >= 0; i--)
        {
            if (in_act[i].aid == aid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Walks backward so RemoveAt does not shift unvisited indices, and removes each local activity
    /// whose aid is absent from the server list.
    /// </summary>
    private void Clean(List<P_ActivityInfo> in_act, List<ActivityInfo> list)
    {
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (!Exist2(list[i]._aid, in_act))
            {
                list.RemoveAt(i);
            }
        }
    }

    private void InitActivityData(ActivitiesData data)
    {
        // Pruning comes first, then existing entries are updated, then missing ones are created.
        // Example: local 1,2 and server 2,3 gives 1 removed, 2 updated and 3 created.
        Clean(data.in_act, _activityList);

        foreach (var tmp in data.in_act)
        {
            SetInfo(tmp, _activityList);

            if (!Exist(tmp, _activityList))
            {
                var activityInfo = CreateActivityInfoIns(tmp.aid);
                activityInfo.InitInfo(tmp);
                // An instance whose InitInfo did not mark it Inited is dropped and gets no
                // reminder events.
                if (activityInfo.Inited)
                {
                    _activityList.Add(activityInfo);
                    activityInfo.RemindMark();
                    AddEventRemind(activityInfo);
                }
            }
        }
        _futureList.Clear();
        foreach (var tmp in data.future_act)
        {
            var info = new ActivityInfo();
            info.InitInfo(tmp);
            _futureList.Add(info);
        }
    }

    private void AddEventRemind(ActivityInfo actInfo)
    {
        // A reminder at the start time is scheduled only when that time is still in the future.
        // One at the end time is scheduled unless _no_end is 1, so open-ended activities get none.
        if (actInfo._data.startts > TimeManager.ServerTimestamp) //活动生效的临界点
        {
            _updateMgr.AddEvent(actInfo._data.startts, actInfo.RemindMark);
        }
        if (actInfo._no_end != 1)
        {
            _updateMgr.AddEvent(actInfo._data.endts, actInfo.RemindMark);  //活动结束的临界点
        }
    }

    private void TriggerActivityUpdate()
    {
        _eventCenter.UpdateAllActivity.Broadcast();
    }

    /// <summary>
    /// Both getters return the live lists, not copies, so callers see later updates, and any change
    /// a caller makes alters the manager's state.
    /// </summary>
    public List<ActivityInfo> GetActivityList()
    {
        return _activityList;
    }

    public List<ActivityInfo> GetFutureActivityList()
    {
        return _futureList;
    }

    public ActivityInfo GetActivityInfo(int id)
    {
        foreach (var activityInfo in _activityList)
        {
            if (activityInfo._aid == id)
            {
                return activityInfo;
            }
        }

        return null;
    }

    public static ActivityInfo CreateActivityInfoIns(int aid)
    {
        Type type;

        // Ids that share one implementation map to a class name, and any other id uses a class
        // named by its number. Example: aid 2013 resolves ActInfo_ActivityDouble, and aid 3001
        // resolves ActInfo_3001.
        var className = GetClassName(aid);
        if (!string.IsNullOrEmpty(className))
        {
            type = Type.GetType("ActInfo_" + className);
            if (type == null)
            {
                throw new Exception("can't find type named ActInfo_" + className);
            }
        }
        else
        {
            type = Type.GetType("ActInfo_" + aid);
            if (type == null)
            {
                throw new Exception("can't find type named ActInfo_" + aid);
            }
        }
    
        // The resolved type needs a public parameterless constructor and must derive from
        // ActivityInfo, or the creation or the cast throws.
        object obj = Activator.CreateInstance(type);

        return (ActivityInfo)obj;
    }

    public static string GetClassName(int aid)
    {
        // Both ranges are inclusive; outside them the empty string selects the numeric fallback.
        if (aid >= 2010 && aid <= 2016)
        {
            return "ActivityDouble";
        }

        if (aid >= 2020 && aid <= 2028)
        {
            return "ActivityRank";
        }

        return string.Empty;
    }

    public void Refresh(Action callback)
    {
        // The callback, if given, runs right after Init, which may itself defer applying the data
        // until configuration loads.
        Rpc.SendWithTouchBlocking<ActivitiesData>("getActList", null, (data) =>
        {
            Init(data);
            if (callback != null) callback();
        });
    }


    public void RequestUpdateActivityById(int aid)
    {
        Rpc.SendWithTouchBlocking<P_ActivityInfo>("getActDetail", Json.ToJsonString(aid), delegate(P_ActivityInfo data)
        {
            // A response for an activity not in the running list is ignored, and the broadcasts
            // carry the requested aid rather than data.aid.
            var activityInfo = GetActivityInfo(data.aid);
            if (activityInfo != null)
            {
                activityInfo.InitInfo(data);
                _eventCenter.UpdateActivityUI.Broadcast(aid);
                _eventCenter.RemindActivity.Broadcast(aid, activityInfo.IsAvaliable());
            }
        });
    }
}
