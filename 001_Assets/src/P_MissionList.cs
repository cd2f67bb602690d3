/*
 * Serializable mission list with derived views: main_mission is the first gtype 0 entry,
 * branch_mission builds a new list of the rest, CurrentMainSeq asks Cfg.Mission for the main
 * mission's show sequence, and GetDeepClone copies each mission into a new object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class P_MissionList
{
	/// <summary>
	/// Starts empty with capacity 6; the capacity does not cap how many missions it holds.
	/// </summary>
	public List<P_Mission> mission = new List<P_Mission> (6);
	public int unlock_value;
	public int min_reward_progress;
    
    /// <summary> 获取深拷贝 </summary>
    public P_MissionList GetDeepClone()
    {
        P_MissionList result = new P_MissionList();
        result.unlock_value = this.unlock_value;
        result.min_reward_progress = this.min_reward_progress;
        result.mission = new List<P_Mission>();
        for (int i = 0; i < this.mission.Count; i++)
        {
            P_Mission m = this.mission[i];
            // Every field is copied by value, so editing the clone leaves this list's missions
            // untouched.
            result.mission.Add(new P_Mission { tid = m.tid, get_reward = m.get_reward, finished = m.finished, do_number = m.do_number, gtype = m.gtype, recommend = m.recommend });
        }

        return result;
    }

	/// <summary> 获取主线任务 </summary>
	public P_Mission main_mission {
		get { 
			return mission.FirstOrDefault (delegate(P_Mission d) {
				return d.gtype == 0;
			});
		}
	}

    public int CurrentMainSeq
    {
        get
        {
            var mainMission = main_mission;
            if (mainMission == null)
            {
                // With no main mission, 9999 is returned, the same value passed as the config
                // lookup's default.
                return 9999;
            }
            return Cfg.Mission.GetMissionShowSeq(mainMission.tid, 9999);
        }
    }

	/// <summary> 获取支线任务们 </summary>
	public List<P_Mission> branch_mission {
		get {
			List<P_Mission> resultList = new List<P_Mission>();

			for (int i = 0; i < mission.Count; i++) {
				// This local mission shadows the field; this.mission still reads the list.
				P_Mission mission = this.mission [i];
				if (mission.gtype != 0) {
					resultList.Add (mission);
				}
			}

			return resultList;
		}
	}

	/// <summary> 通过任务mid 判断任务列表中是否存在该id的任务 </summary>
	public bool ContainMission(int mid)
	{
		// Compares against tid, even though the parameter is named mid.
		for(int i =0;i<mission.Count;i++)
		{
			if(mission[i].tid == mid)
			{
				return true;
			}
		}
		return false;
	}

    public bool existFinish() {
        bool result = false;
        // Scans the whole list with no early exit and returns true if any mission has finished >
        // 0.
        foreach (var item in mission)
        {
            if (item.IsFinished())
            {
                result = true;
            }
        }
        return result;
    }
}
