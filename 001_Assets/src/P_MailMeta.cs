/*
 * Serializable mail counts: a total plus the system and report unread numbers.
 */
using System;

[Serializable]
public class P_MailMeta
{
	public Int32 total;
	public Int32 sys_unread;
	public Int32 report_unread;
}
