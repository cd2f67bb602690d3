/*
 * Holds one user's reward flags for activity 2030 and a list of reward entries, each with a reward
 * string and an item array.
 */
using System.Collections.Generic;

using System;

public class P_Act2030UserData
{
	// can_get_reward
	public int can_get_reward;

	// get_reward
	public int get_reward;

	// rewardData
	public System.Collections.Generic.List<P_Act2030RewardData> rewardData;

}	// P_Act2030UserData

public class P_Act2030RewardData
{
	// reward
	public System.String reward;

	// id
	public int id;

	// rewards
	public P_Item3[] rewards;

}	// P_Act2030RewardData
