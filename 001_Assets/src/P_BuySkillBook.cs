/*
 * Result of buying a skill book: a gold amount and the gained items as one string.
 */
using System;

public class P_BuySkillBook
{
	public Int32 gold;
	public string get_items;
}
