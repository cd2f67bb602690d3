/*
 * Item price table keyed by item id. GetShopItemData and GetItemGoldPrice throw on a missing item,
 * while CheckIsForSale reports presence without throwing.
 */
using System.Collections.Generic;

public class DataShopItem
{
    /// <summary>
    /// The public setter lets code outside Init replace the table.
    /// </summary>
    public Dictionary<int, cfg_item_price> Data { get; set; }

    public void Init(Dictionary<int, cfg_item_price> data)
    {
        Data = data;
    }

    public cfg_item_price GetShopItemData(int itemId)
    {
        cfg_item_price info;
        Data.TryGetValue(itemId, out info);

        if (info == null)
        {
            throw new KeyNotFoundException("Can't find the cfg_shop_item info, itemId = " + itemId);
        }

        return info;
    }

    public int GetItemGoldPrice(int itemId)
    {
        return GetShopItemData(itemId).price;
    }

    public bool CheckIsForSale(int itemId)
    {
        cfg_item_price info;
        Data.TryGetValue(itemId, out info);

        if (info == null)
        {
            return false;
        }

        return true;
    }
}
