/*
 * Serializable copy-yard info with a tech count and a copy_htid string.
 */
using System;
using UnityEngine;

[Serializable]
public class P_ShipYardCopyInfo
{
	public Int32 tech_count;
	public string copy_htid;//生成战船科技克隆数据
}
