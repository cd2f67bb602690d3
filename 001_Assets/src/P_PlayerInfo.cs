/*
 * Serializable player profile: identity, level and experience, u_tili with its purchase count,
 * timer and price, power, gold, office and chief levels, castle, protection timestamp, vote, vip
 * and daily limit.
 */
using System;
using UnityEngine;

[Serializable]
public class P_PlayerInfo
{

	public string uname;
	public Int32 usex;
	public Int32 uphoto;
	public Int32 ustate;
	public Int32 uexp;
	public Int32 ulevel;
	public Int32 u_tili;
	public Int32 uface;
	public Int32 upower;
	public Int32 ugold;
	public Int32 uoffice_lv;
	public Int32 uchief;
	public Int32 castle_id;
	public long protect_ts;
	public Int32 u_step;
	public Int32 u_tili_buy_need_gold;
	public Int32 u_tili_left_ts;
	public Int32 u_tili_buy_count;
	public Int32 uvote;
	public Int32 vip;
	public Int32 vip_exp;
    public Int32 old_power;
    public int daily_priates_limited;
}
