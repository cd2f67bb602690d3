/*
 * Serializable state of one daily mission: ids, star, reward and progress flags, and do_number.
 */
using System;


[Serializable]
public class P_DailyMission
{
	public int id;
	public int tid;
	public int star;
	public int received;
	public int get_reward;
	public int finished;
	public int do_number;
}
