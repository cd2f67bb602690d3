using System.Collections.Generic;

using System;

/// <summary>
/// user_startts and refresh_time are long, while P_Act2032Cfg.time is int. cfgData is null until
/// assigned.
/// </summary>
public class P_Act2032UserData
{
	// user_startts
	public long user_startts;

	// which_state
	public int which_state;

	// previous_state_reward
	public int previous_state_reward;

	// refresh_time
	public long refresh_time;

	// cfgData
	public System.Collections.Generic.List<P_Act2032Cfg> cfgData;

}	// P_Act2032UserData

public class P_Act2032Cfg
{
	// reward
	public System.String reward;

	// step
	public int step;

	// id
	public int id;

	// time
	public int time;

	// rewards
	public P_Item3[] rewards;

	// canGet
	public int canGet;

}	// P_Act2032Cfg
