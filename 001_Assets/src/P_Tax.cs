/*
 * Serializable tax state: free count, left time and last timestamp.
 */
using System;

[Serializable]
public class P_Tax
{
	public Int32 free_count;
	public Int32 left_time;
	public Int32 last_ts;
}
