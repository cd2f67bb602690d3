/*
 * Four small item shapes: id with count, id with count and rate, itemid with count, and a P_Item3
 * list with min_reward_progress.
 */
using System;
using System.Collections.Generic;

public class P_Item
{
	public int id;
	public int count;
}

public class P_Item2 {
	public int id;
	public int count;
	public int rate;
}

public class P_Item3 {
	public Int32 itemid;
	public Int32 count;
}

public class P_Item4 {
	public List<P_Item3> get_items;
	public int min_reward_progress;
}
