/*
 * Result of a state level build: face, needed items, the new level and exp.
 */
using System;

/// <summary>
/// 势力等级建造
/// </summary>
public class P_StateBuild
{
	public Int32 face;
	public string need_items;
	public Int32 state_lv;
	public Int32 state_exp;
}
