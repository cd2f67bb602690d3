/*
 * Serializable tech entry; Clone returns a new P_Tech with all four fields copied, so changes to
 * the copy stay separate.
 */
using System;
using UnityEngine;

/// <summary>
/// 科技信息.
/// </summary>
[Serializable]
public class P_Tech
{
	
	public Int32 tid;
	public Int32 tstep;
	public Int32 finished;
	public long ts;
	
	
	
	public P_Tech Clone() 
	{
		P_Tech tech = new P_Tech();
		tech.tid = tid;
		tech.tstep = tstep;
		tech.finished = finished;
		tech.ts = ts;
		
		return tech;
	}
}
