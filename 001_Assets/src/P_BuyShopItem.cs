/*
 * Serializable shop purchase result, with the gained and spent items as strings.
 */
using System;

[Serializable]
public class P_BuyShopItem
{
	public string get_item;
	public string cost_item;
	
}
