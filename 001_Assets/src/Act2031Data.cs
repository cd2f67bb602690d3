using System;

/// <summary>
/// The rewards array has no initializer and stays null until assigned, whatever reward holds.
/// </summary>
public class Act2031Data
{
	// reward
	public System.String reward;

	// mission_finish
	public System.String mission_finish;

	// finished
	public int finished;

	// do_number
	public int do_number;

	// get_reward
	public int get_reward;

	// tid
	public int tid;

	// needNum
	public int needNum;

	// rewards
	public P_Item3[] rewards;

}	// Act2031Data
