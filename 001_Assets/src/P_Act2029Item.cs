using System.Collections.Generic;
using System;

/// <summary>
/// hasGet is created empty with capacity 4, so it is never null after construction, but lookups can
/// miss.
/// </summary>
public class P_Act2029Item
{
	// uid
	public int uid;

	// uname
	public System.String uname;

	// rank
	public int rank;

	// upower_history
	public int upower_history;

	// get_reward
	public System.String get_reward;

	// hasGet
	public Dictionary<int, bool> hasGet = new Dictionary<int, bool>(4);

}	// P_Act2029Item
