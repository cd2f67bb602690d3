/*
 * Tracks how many daily sign-in claims remain and keeps that count in step with the server and a
 * local daily timer. Refresh loads the count, and on its first success only it schedules the next
 * refresh instant and subscribes to building-unlock pushes. Every change to LeftTimes is followed
 * by an UpdateLeftTimes broadcast.
 */
using System;
using System.Collections.Generic;

// 每日签到数据类
public class DailyRewardInfo : DataModel
{
	public int LeftTimes;
	public long NextTime; //下次刷新次数的时间
	/// <summary>
	/// Set after the first successful Refresh so that later refreshes add no second timer or push
	/// listener.
	/// </summary>
	private bool _init;

	public void Refresh(Action ac)
	{
		Rpc.SendWithTouchBlocking<P_DailyReward>("getSignInfo", null, delegate(P_DailyReward data)
		{
			LeftTimes = data.left_times;
			EventCenter.Instance.UpdateLeftTimes.Broadcast();
			if (!_init)
			{
				SetRefreshTime();
				EventCenter.Instance.Push.AddListener(OnPushBuildingUnlock);
				_init = true;
			}
			if (ac != null)
			{
				ac();
			}
		});
	}

	private void SetRefreshTime()
	{
		// Worked example: t = 100000 and svcTimeZone = 8 give timeToday 1 and tomorrow's zero
		// 172800. Subtracting 28800 gives 144000, which is after t; with t = 160000 it would
		// become 230400.
		var t = TimeManager.ServerTimestamp;
		var timeToday = t / 86400L;
		var timeTomorrowZero = (timeToday + 1) * 3600L * 24L;
		var diff = 3600 * TimeManager.svcTimeZone;
		var nextDailyRefresh = timeTomorrowZero - diff;
		// If that instant is already past, the next boundary is a day later.
		if (nextDailyRefresh <= t)
			nextDailyRefresh += 86400L;
		UpdateManager.Instance.AddEvent(nextDailyRefresh, AddLeftTimes);
		NextTime = nextDailyRefresh;
	}

	private void AddLeftTimes()
	{
		// Local increments stop at 10.
		if (LeftTimes < 10)
		{
			LeftTimes++;
			EventCenter.Instance.UpdateLeftTimes.Broadcast();
		}
	}

	/// <summary>
	/// Push back call method
	/// </summary>
	/// <param name="data">Comma-separated unlocked types</param>
	private void OnPushBuildingUnlock(int opcode, string data)
	{
		if (opcode != 2027)
			return;
		// An empty payload splits to one empty string and counts as no unlocks; any non-numeric
		// part makes Convert.ToInt32 throw.
		var strarr = data.Split(',');
		if (strarr[0] == "")
			return;
		for (int i = 0; i < strarr.Length; i++)
		{
			int t = Convert.ToInt32(strarr[i]);
			// Type 7 triggers a new Refresh, one per occurrence of 7 in the list.
			if (7 == t)
			{
				Refresh(null);
			}
		}
	}

	public bool IsAvaliable()
	{
		return LeftTimes > 0;
	}

	public void GetDailyReward(Action<List<P_Item3>> ac)
	{
		Rpc.SendWithTouchBlocking<List<P_Item3>>("getSignReward", null, delegate (List<P_Item3> data)
			{
				// Decremented locally after the server confirms, instead of re-reading the count.
				LeftTimes--;
				EventCenter.Instance.UpdateLeftTimes.Broadcast();
				if (ac != null)
				{
					ac(data);
				}
			});
	}
}

public class P_DailyReward
{
	public int left_times;
}
