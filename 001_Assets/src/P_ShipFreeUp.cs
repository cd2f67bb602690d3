/*
 * Serializable free-upgrade state: free count, left time and last timestamp.
 */
using System;

[Serializable]
public class P_ShipFreeUp
{
	public Int32 free_count;
	public Int32 left_time;
	public Int64 last_ts;
}
