/*
 * Rank list records, where P_WorldRank is one row. P_UniverseRankList and P_GalaxyRankList each
 * merge a following page with Add: counts sum, my_rank takes the newer page's value and rows are
 * appended.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class P_WorldRank
{
	public string uname;
	public Int32 upower;
	public Int32 ustate;
	public Int32 ulevel;
	public Int32 uoffice_lv;
	public Int32 rank;

	public Int32 uid;
}

/// <summary>
/// 跨星系排行榜
/// </summary>
[Serializable]
public class P_UniverseRankList
{
	public int total_count;
	public P_WorldRank my_rank;
	public List<P_WorldRank> rank_list;

	public void Add (P_UniverseRankList nextList)
	{
		// Example: a total of 20 plus a page of 20 gives 40.
		total_count += nextList.total_count;
		my_rank = nextList.my_rank;
		// rank_list must be non-null on both objects, or the merge throws.
		rank_list.AddRange (nextList.rank_list);
	}
}

/// <summary>
/// 星系内排行榜
/// </summary>
[Serializable]
public class P_GalaxyRankList
{
	public Int32 total_count;
	public P_WorldRank my_rank;
	public List<P_WorldRank> rank_list;

	public void Add (P_GalaxyRankList nextList)
	{
		total_count += nextList.total_count;
		my_rank = nextList.my_rank;
		rank_list.AddRange (nextList.rank_list);
	}
}
