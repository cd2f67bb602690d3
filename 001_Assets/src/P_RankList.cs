/*
 * Serializable ranking response with city, state and build lists, the player's own ranks and
 * reward data. ParseReward flattens the comma-separated reward_ids in get_reward into got_reward,
 * tagging each id with its group's type. P_StateRankReward checks whether a rank falls in its
 * range and turns its reward string into a P_Item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class P_RankList
{
	public List<P_GotReward> got_reward = new List<P_GotReward> ();
	
	public List<P_RankItem> city_battle;

	public List<P_RankItem> state_battle;
	//每日建造
	public List<P_RankItem> build;
    public P_RankItemMe me_build_rank;
    public P_RankItemMe me_city_battle_rank;
    public P_RankItemMe me_state_battle_rank;
	
	public List<P_GetReward> get_reward;
	public List<P_StateRankReward> cfg_state_rank_reward;


	public void ParseReward ()
	{
		// Cleared first, so repeated calls rebuild the list instead of appending to it.
		got_reward.Clear ();
        for (int i = 0; i < get_reward.Count; i++)
        {
			// Example: reward_ids "3,7" with type 2 adds entries (3,2) and (7,2); int.Parse throws
			// on a piece that is not a number.
			var rewardArr = get_reward[i].reward_ids.Split (',');
			foreach (var reward in rewardArr)
            {
				P_GotReward gotReward = new P_GotReward ();
                gotReward.id = int.Parse(reward);
                gotReward.type = get_reward[i].type;
                got_reward.Add(gotReward);
			}
		}
	}
}

[Serializable]
public class P_RankItem
{
	public int uid;
	public int ulevel;
	public string uname;
	public int count;
    public int uphoto;
}

public class P_RankItemMe
{
	public int count;
	public int rank;
}

public class P_GetReward
{
	public string reward_ids;
	public Int32 type;
}

public class P_StateRankReward
{
    public Int32 min_rank;
    public Int32 max_rank;
    public string reward;
    public bool InThisRank (int rank)
    {
        // Both bounds are inclusive: min 1 and max 3 accept 1, 2 and 3.
        return rank >= min_rank && rank <= max_rank;
	}
	
	public P_Item GetReward ()
	{
		// An empty reward gives a zero-count item with id 1; otherwise the first item parsed from
		// reward is returned.
		if (reward == "") {
			return new P_Item () {
				count = 0,
				id = 1
			};
		} else {
			return GlobalUtils.ParseItem (reward)[0];
		}
	}
}

public class P_GotReward
{
	public Int32 id;
	public Int32 type;
}
