/*
 * Serializable mission state. GetTypeString and IsMainMission separate gtype 0 from all other
 * values, IsFinished and HasGetReward test for positive flags, and GetGtypeSortingWeight maps
 * gtype to an ordering weight. P_MissionPush carries the same progress fields plus unlock_value
 * and min_reward_progress.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class P_Mission
{
	public Int32 tid;
	public Int32 get_reward;
	public Int32 finished;
	public Int32 do_number;
	public Int32 gtype;
	//0：普通任务
	//1:新手任务
	//2:势力战支线
	//3:建筑新手
	//4:共和国
	//5:超时代武器任务
	//7:tutorial_univer
	//8:章节任务
    //9:功勋

	public bool recommend;

	public override string ToString () {
		return string.Format ("tid = {0}, reward = {1}, gtype = {2}", tid, get_reward, gtype);
	}

	public string GetTypeString ()
	{
		if (gtype == 0) {
			return Lang.Get ("主线");
		} else {
			return Lang.Get ("支线");
		}
	}

	/// <summary>
	/// Returns 0 for gtype 0 and 1 for any other value, giving the main mission the lower key.
	/// </summary>
	public int IsMainMission ()
	{
		if (gtype == 0) {
			return 0;
		} else {
			return 1;
		}
	}

	public bool IsFinished ()
	{
		return finished > 0;
	}

	public bool HasGetReward ()
	{
		return get_reward > 0;
	}

	public int GetMissionDoNumber ()
	{
		return do_number;
	}

    /// <summary>
    /// Maps gtype to a weight; for example gtype 5 maps to 1, which places it right after gtype 0.
    /// </summary>
    private static Dictionary<int, int> SortingDict = new Dictionary<int, int>()
    {
	    {0, 0},
	    {1, 2},
	    {2, 5},
	    {3, 3},
	    {4, 4},
	    {5, 1},
	    {7, 6},
        {8, 7}
    };

    public int GetGtypeSortingWeight()
    {
        if (SortingDict.ContainsKey(gtype))
        {
            return SortingDict[gtype];
        }

        // Unlisted values such as 6 or 9 get 99, after every listed gtype.
        return 99;
    }
}

public class P_MissionPush
{
	public Int32 tid;
	public Int32 get_reward;
	public Int32 finished;
	public Int32 do_number;
	public Int32 gtype;
	public Int32 unlock_value;
	public Int32 min_reward_progress;
}
