/*
 * Serializable skill id with its level.
 */
using System;

[Serializable]
public class P_Skill
{
	public Int32 skill;
	public Int32 lv;

}
