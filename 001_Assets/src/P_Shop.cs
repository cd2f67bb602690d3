/*
 * Serializable shop data split into rare and normal pages. Each P_ShopPage keeps its items as one
 * encoded string and parses it lazily: ItemInfos runs Parse only while NeedParse is true and then
 * clears the flag. Whoever replaces items must therefore set NeedParse before the new rows appear.
 * Parse turns each entry into a ShopItemInfo row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class P_Shop
{
    public P_ShopPage rare;
    public P_ShopPage normal;
}
	
[Serializable]
public class P_ShopPage
{
	public Int64 refresh_ts;
	public Boolean show_first;
	public Int32 type;
	public String items;
	public Int32 refresh_gold;
	public Int32 refresh_count;
	public Int32 cost_gold;

    public bool NeedParse { get; set; }

    /// <summary>
    /// A single reused list that Parse clears and refills, so references returned earlier see the
    /// new rows.
    /// </summary>
    private  List<ShopItemInfo> _itemInfos = new List<ShopItemInfo>(9);
    public List<ShopItemInfo> ItemInfos
    {
        get
        {
            if (NeedParse)
            {
                Parse();
                NeedParse = false;
            }
            return _itemInfos;
        }
    }

    private void Parse()
    {
        _itemInfos.Clear();
        // Null or empty items leave the list empty.
        if(string.IsNullOrEmpty(items))
        {
            return;
        }
        var itemStrArr = items.Split(',');
        for(int i=0;i<itemStrArr.Length;i++)
        {
            // Each entry has the form id|buyCount|price; for example "5|0|20" gives item 5, price
            // 20 and HasBuy true because buyCount is 0. An entry with fewer than three parts
            // throws.
            var itemConfigInfo = itemStrArr[i].Split('|');
            int itemId = Convert.ToInt32(itemConfigInfo[0]);
            int buyCount = Convert.ToInt32(itemConfigInfo[1]);
            bool hasBuy = buyCount == 0;
            int price = Convert.ToInt32(itemConfigInfo[2]);
            // CoinType comes from the player's ustate, not from the entry.
            int coinType = Uinfo.Instance.Player.Info.ustate;
            ShopItemInfo itemInfo = new ShopItemInfo()
            {
                ItemId = itemId,
                BuyCount = buyCount,
                HasBuy = hasBuy,
                Price = price,
                CoinType = coinType,
                CoinName = Cfg.Item.GetItemName(302),
                ItemName = Cfg.Item.GetItemName(itemId),
                Index = i + 1
            };
            _itemInfos.Add(itemInfo);
        }
    }
}
	
[Serializable]
public class ShopItemInfo
{
    public int ItemId;
    public string ItemName;
    public int Price;
    public int CoinType;
    public string CoinName;
    public bool HasBuy;
    public int BuyCount;
    public int Index;
}
