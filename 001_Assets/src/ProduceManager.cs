/*
 * Holds the five production queues: the three at positions 21 to 23, a MatProduceInfo at 28 and a
 * TechProduceInfo at 6. It routes calls by building position. UpdatePerSceond ticks each queue
 * once it is initialised. ProduceSpeedUpFree picks its RPC by position. The two robot-factory
 * methods inspect the queues at 21 to 23 and return one chosen position together with a total.
 */
using LitJson;

[System.Serializable]
public class ProduceManager:DataModel
{
	/// <summary>
	/// Positions other than 21, 22, 23, 28 and 6 throw.
	/// </summary>
	public ProduceTeamInfo GetProduceTeam(int buildingPos)
	{
		switch (buildingPos)
		{
			case 21:
				return Soldier1;
			case 22:
				return Soldier2;
			case 23:
				return Soldier3;
			case 28:
				return Mat;
            case 6:
                return Tech;
        }

        throw new System.Exception("Undefined soldier produce buildingPos: " + buildingPos);
	}

	/// <summary>
	/// Throws when GetOtherSpeedUpTeam finds no qualifying entry. Position 6 uses the tech RPC,
	/// whose reply is one entry; every other position uses the soldier RPC, which returns the whole
	/// list.
	/// </summary>
	public void ProduceSpeedUpFree(int buildingPos, System.Action callback = null)
	{
		ProduceTeamInfo produceTeam = GetProduceTeam(buildingPos);
		P_ProduceItem item = produceTeam.GetOtherSpeedUpTeam();
		if (item == null)
		{
			throw new System.AccessViolationException("cannot find the free team");
		}

		switch (buildingPos)
		{
            case 6:
                Rpc.SendWithTouchBlocking<P_ProduceItem>("techFreeTimeAcc", Json.ToJsonString(item.id),
                    delegate (P_ProduceItem data)
                    {
                        // The tech reply holds a single entry, which replaces its own entry in the
                        // list.
                        var infos = new System.Collections.Generic.List<P_ProduceItem>(produceTeam.Infos);
                        // Working on a copy keeps produceTeam.Infos holding the old entry, so
                        // OnRefresh can compare it with data and fire finish or start events.
                        infos[infos.FindIndex(i => i.id == item.id)] = data;
                        produceTeam.OnRefresh(infos);
                        EventCenter.Instance.ProduceOtherSpeedUp.Broadcast(buildingPos);
                        if (callback != null)
                        {
                            callback();
                        }
                    });
                break;
            default:
                Rpc.SendWithTouchBlocking<P_ProduceTeamSpeedUp>("soliderTeamFree", Json.ToJsonString(item.id),
    delegate (P_ProduceTeamSpeedUp data)
    {
        produceTeam.OnRefresh(data.soldier_team);
        EventCenter.Instance.ProduceOtherSpeedUp.Broadcast(buildingPos);
        if (callback != null)
        {
            callback();
        }
    });

                break;

        }
	}


    /// <summary>
    /// The raw JsonData reply goes straight to the callback, and no local state changes here.
    /// </summary>
    public void TechSpeedUpTalentFree(int teamId, System.Action<JsonData> callback)
    {
        Rpc.SendWithTouchBlocking<JsonData>("techTalentAcc", Json.ToJsonString(teamId), callback);
    }

    /// <summary>
    /// True only for positions 21, 22 and 23.
    /// </summary>
    public bool IsRobotProduceTeam(int buildingPos)
	{
		if (buildingPos == 21 ||
		    buildingPos == 22 ||
		    buildingPos == 23)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Queues that have not had their first Refresh are skipped.
	/// </summary>
	public void UpdatePerSceond(int dt)
	{
		if (Soldier1.Inited)
		{
			Soldier1.UpdatePerSecond(dt);
		}

		if (Soldier2.Inited)
		{
			Soldier2.UpdatePerSecond(dt);
		}

		if (Soldier3.Inited)
		{
			Soldier3.UpdatePerSecond(dt);
		}

		if (Mat.Inited)
		{
			Mat.UpdatePerSecond(dt);
		}

        if (Tech.Inited)
        {
            Tech.UpdatePerSecond(dt);
        }
    }


	public const int MinSoldierProduceTime = 60;
	public const int SoldierProduceTimeInter = 60;

	/// <summary>
	/// Each position here matches its case in GetProduceTeam.
	/// </summary>
	public SoldierProduceInfo Soldier1 = new SoldierProduceInfo(21);
	public SoldierProduceInfo Soldier2 = new SoldierProduceInfo(22);
	public SoldierProduceInfo Soldier3 = new SoldierProduceInfo(23);
	public MatProduceInfo Mat = new MatProduceInfo(28);
    public TechProduceInfo Tech = new TechProduceInfo(6);

    public void CreateEmpty()
	{
	}

    // 获取先前所需要的空闲队列
    public FreeSoldierResource GetFreeRobotFactory()
	{

        // When all three factories are full, the result is 21 with a count of 0. Otherwise,
        // finished entries are counted only in active factories that are not full. The first such
        // factory with a finished entry is chosen, in the order 21, 22, 23. The fallback is 21 if
        // active, and 0 when nothing fits.
        bool robot1IsActive = Uinfo.Instance.Building.IsBuildingActive(21);
        bool robot2IsActive = Uinfo.Instance.Building.IsBuildingActive(22);
        bool robot3IsActive = Uinfo.Instance.Building.IsBuildingActive(23);


        bool robot1IsFull = Uinfo.Instance.Produce.Soldier1.IsFull();
        bool robot2IsFull = Uinfo.Instance.Produce.Soldier2.IsFull();
        bool robot3IsFull = Uinfo.Instance.Produce.Soldier3.IsFull();

        bool isFullyAvailable = robot1IsFull && robot2IsFull && robot3IsFull;

        if (isFullyAvailable)
        {
            return new FreeSoldierResource() { pos = 21, freeListNum = 0 };
        }

        int freeListNum = 0;//完闲队列数

        int robot1_free = (robot1IsActive && !robot1IsFull) ? Uinfo.Instance.Produce.Soldier1.GetFinishedTeamNum():0;
        int robot2_free = (robot2IsActive && !robot2IsFull) ? Uinfo.Instance.Produce.Soldier2.GetFinishedTeamNum() : 0;
        int robot3_free = (robot3IsActive && !robot3IsFull) ? Uinfo.Instance.Produce.Soldier3.GetFinishedTeamNum() : 0;


        bool robot1HasFinished = !robot1IsFull && Uinfo.Instance.Produce.Soldier1.HasFinishedTeam();
        bool robot2HasFinished = !robot2IsFull && Uinfo.Instance.Produce.Soldier2.HasFinishedTeam();
        bool robot3HasFinished = !robot3IsFull && Uinfo.Instance.Produce.Soldier3.HasFinishedTeam();



        int result_pos = 0;

        // 1.顶端robot1   2.顶端robot2  1.顶端robot3   1.底端robot1  2.底端robot2  3.底端robot3
        if (robot1HasFinished && robot1IsActive)
        {
            result_pos = 21;
        }
        else if (robot2HasFinished && robot2IsActive)
        {
            result_pos = 22;
        }
        else if (robot3HasFinished && robot3IsActive)
        {
            result_pos = 23;
        }
        else if (robot1_free > 0 && robot1IsActive)
        {
            result_pos = 21;
        }
        else if (robot2_free > 0 && robot2IsActive)
        {
            result_pos = 22;
        }
        else if (robot3_free > 0 && robot3IsActive)
        {
            result_pos = 23;
        }
        else if (robot1IsActive)
        {
            result_pos = 21;
        }




        // For example, 21 with two finished entries, 22 inactive and 23 with one gives pos 21 and
        // freeListNum 3.
        freeListNum = robot1_free + robot2_free + robot3_free;
        return new FreeSoldierResource() { pos = result_pos, freeListNum = freeListNum };


    }


    // 获取机甲以收获的队列数
    public FinishedSoldierResource GetFinishedRobotFactory()
    {
        // Finished entries are counted in every active factory, full or not. The position is the
        // first active factory with a finished entry. If there is none and all three are full, 21
        // is chosen if active. Otherwise the first active factory that is not full is chosen, and
        // 0 when nothing fits.
        bool robot1IsActive = Uinfo.Instance.Building.IsBuildingActive(21);
        bool robot2IsActive = Uinfo.Instance.Building.IsBuildingActive(22);
        bool robot3IsActive = Uinfo.Instance.Building.IsBuildingActive(23);


        bool robot1IsFull = Uinfo.Instance.Produce.Soldier1.IsFull();
        bool robot2IsFull = Uinfo.Instance.Produce.Soldier2.IsFull();
        bool robot3IsFull = Uinfo.Instance.Produce.Soldier3.IsFull();

        bool isFullyAvailable = robot1IsFull && robot2IsFull && robot3IsFull;

        

        int result_pos = 0;

        int finishedListNum = 0;//完闲队列数

        int robot1_finished = robot1IsActive ? Uinfo.Instance.Produce.Soldier1.GetFinishedTeamNum() : 0;
        int robot2_finished = robot2IsActive ? Uinfo.Instance.Produce.Soldier2.GetFinishedTeamNum() : 0;
        int robot3_finished = robot3IsActive ? Uinfo.Instance.Produce.Soldier3.GetFinishedTeamNum() : 0;

        bool robot1IsFinished = (robot1_finished > 0) ? true : false;
        bool robot2IsFinished = (robot2_finished > 0) ? true : false;
        bool robot3IsFinished = (robot3_finished > 0) ? true : false;


        // For example, finished counts of 0, 2 and 1 with all three active give 3 and pos 22.
        finishedListNum = robot1_finished + robot2_finished + robot3_finished;

        // 1.顶端robot1   2.顶端robot2  1.顶端robot3   1.底端robot1  2.底端robot2  3.底端robot3
        if (robot1IsFinished && robot1IsActive)
        {
            result_pos = 21;
        }
        else if (robot2IsFinished && robot2IsActive)
        {
            result_pos = 22;
        }
       
        else if (robot3IsFinished && robot3IsActive)
        {
            result_pos = 23;
        }
        else if (isFullyAvailable)
        {
            if (robot1IsActive)
            {
                result_pos = 21;
            }
        }
        else if (robot1IsActive && (!robot1IsFull))
        {
            result_pos = 21;
        }
        else if (robot2IsActive && (!robot2IsFull))
        {
            result_pos = 22;
        }
        else if (robot3IsActive && (!robot3IsFull))
        {
            result_pos = 23;
        }

        return new FinishedSoldierResource() { pos = result_pos, finishedListNum = finishedListNum };


    }


}

/// <summary>
/// Result of GetFreeRobotFactory: the chosen position, or 0, plus the summed finished count.
/// </summary>
public class FreeSoldierResource
{
    public int pos;
    public int freeListNum;
}

public class FinishedSoldierResource
{
    public int pos;
    public int finishedListNum;
}

/// <summary>
/// Reply shape for soliderTeamFree; only soldier_team is read in this file.
/// </summary>
public class P_ProduceTeamSpeedUp
{
	public int new_id;
	public System.Collections.Generic.List<P_ProduceItem> soldier_team;
}
