/*
 * Caches the daily state missions and their refresh timestamp. Refresh replaces both, runs the
 * callback, then broadcasts. Until then the mission list is null and the time is 0.
 */
using System;
using System.Collections.Generic;

public class StateMissionInfo : DataModel
{
	private StateMissionAndTime _info;
	private List<P_StateMission> _dailyMission; 
	private long _time;
	public void Refresh(Action callback)
    {
		Rpc.Send<StateMissionAndTime>("getUserStateMission",null,(StateMissionAndTime  data) => {
			_info =data ;
			_dailyMission = new List<P_StateMission>();
			_dailyMission = _info.state_mission;
			_time = _info.refresh_ts;
			if (callback != null)
				callback();
			EventCenter.Instance.RefreshStateMissionState.Broadcast();
		});
    }
	public bool HasReward()
	{
		// One mission with finished 1 and get_reward 0 is enough for the result to be true.
		for (int i = 0; i < _dailyMission.Count; i++)
		{
			P_StateMission data = _dailyMission[i];
			//是否完成任务
			if(data.finished == 1 && data.get_reward == 0)
			{
				return true;
			}
		}
		return false;
	}
	public List<P_StateMission> GetDailyMission()
	{
		// Returns the cached list itself, so changes made by callers also affect HasReward.
		return _dailyMission;
	}
	public long GetRefreshTime()
	{
		return _time;
	}
}
public class P_StateMission
{
	public long start_ts;	//任务开始时间戳	
	public int finished; //0: no,  1: finish
	public int get_reward;	 //0: no,  1: already
	public int do_number;	//已经进行任务的次数
	public int tid;		//任务ID    状态任务对应stateid
}
public class StateMissionAndTime
{
	public long refresh_ts;	//上次刷新时间
	public List<P_StateMission> state_mission;	 //state协议
}
