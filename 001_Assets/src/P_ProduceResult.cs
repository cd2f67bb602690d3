/*
 * Serializable produce result with a needed items string and the resulting P_ProduceItem.
 */
using System;
using UnityEngine;

[Serializable]
public class P_ProduceResult
{
	public string need_items;
	public P_ProduceItem pro_info;
}
