/*
 * Spy mail body: resources, enemy info, ship and yard lists of P_MailShipInfo, and a soldier count
 * that defaults to -1.
 */
using System;
using System.Collections.Generic;

public class P_SpyMail
{
	public P_ResInfo res;
	public P_EnemyInfo enemy_info;
	public List<P_MailShipInfo> ship;
	public List<P_MailShipInfo> yard;
    public Int32 soldier = -1;
}

public class P_EnemyInfo
{
	public string uname;
	public Int32 ulevel;
	public Int32 ustate;
	public Int32 castle_id;
}

public class P_MailShipInfo
{
	public Int32 ship_id;
	public Int32 ship_lv;
	public Int32 fight;
	public Int32 count;
	public Int32 star_lv;
	public Int32 letter;
	public Int32 hp;
	public Int32 qua;
}
