/*
 * Skill level-up result with the new level and a needed items string.
 */
using System;
using UnityEngine;

public class P_SkillLvUp
{
	public Int32 new_lv;
	public string need_items;
}
