/*
 * Dungeon outcome holding tili_cost, a win value and a prize string.
 */
using System;

public class P_DungeonResult
{
	public Int32 tili_cost;
	public Int32 win;
	public String prize;
}
