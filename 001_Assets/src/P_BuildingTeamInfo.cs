/*
 * Serializable state of one building queue slot, holding timing fields, a ProduceState and a
 * finishing flag; ToString dumps it through JDDebug.
 */
#pragma warning disable 169, 414
using System;

[Serializable]
public class P_BuildingTeamInfo
{

	public int building_level;
	public int building_pos;
	public int building_type;
	public bool do_free;
	public int other_free;
	public int	is_delete;
	public ProduceState used;
	public int team_id;
	public int left_time;
	public int total_time;      //如果不是攻城正在建造的队列,则为-1
	public long team_left_time; //内购礼包加的时间
	public long team_endts;     //队列的结束时间,如果不是攻城正在建造的队列,则为-1

    public bool __isFinishing__ { get; set; }

	public override string ToString(){
		return JDDebug.DumpAsString(this);
	}

    /// <summary>
    /// A negative left_time, such as -1, reads as 0, so callers never get a negative remaining
    /// time.
    /// </summary>
    public int GetLeftTime()
    {
		return left_time >= 0 ? left_time : 0;
    }
}
