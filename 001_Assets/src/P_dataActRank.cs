using System.Collections.Generic;

using System;

using ActRankItemDictionary = System.Collections.Generic.Dictionary<int, bool>;
/// <summary>
/// act_data, cfg_data and my_info have no initializers and stay null until assigned.
/// </summary>
public class P_dataActRank
{
	// act_data
	public System.Collections.Generic.List<P_RankUserData> act_data;

	// cfg_data
	public System.Collections.Generic.List<P_RewardData> cfg_data;

	// my_info
	public P_RankUserData my_info;

	// reward_ts
	public int reward_ts;
}	// P_dataActRank

public class P_RankUserData
{
	// uid
	public int uid;

	// data
	public System.String data;

	// do_number
	public int do_number;

	// cur_rank
	public int cur_rank;

	// rankItem
	public P_ActRankItem rankItem;
}	// P_RankUserData

/// <summary>
/// hasGet uses the ActRankItemDictionary alias, a Dictionary&lt;int, bool&gt; created empty with
/// capacity 8.
/// </summary>
public class P_ActRankItem
{
	// map_step
	public int map_step;

	// uname
	public System.String uname;

	// get_reward
	public System.String get_reward;

	// history_rank
	public int history_rank;

	// ustate
	public int ustate;

	// hasGet
	public ActRankItemDictionary hasGet = new ActRankItemDictionary(8);
}	// P_ActRankItem

public class P_RewardData
{
	// reward
	public System.String reward;

	// max_rank
	public int max_rank;

	// step
	public int step;

	// min_rank
	public int min_rank;

	// id
	public int id;

	// aid
	public int aid;

	// rewards
	public P_Item3[] rewards;

	// state
	public int state;
}	// P_RewardData
