/*
 * Rebel state with current and next values.
 */
using System;

public class P_Rebel
{

	public Int32 cur_rebel;
	public Int32 next_rebel;

}
