/*
 * Turns an integer item id and a count into an item object. CreateItem builds a full IItemBase,
 * and CreateItemForShow builds a display-only IItemForShow. The four Get helpers each build a
 * fresh display object on every call and read a single value from it.
 */
using System;
using UnityEngine;

public static class ItemHelper
{
    /// <summary>
    /// Ids not based on the bag go through the checks below in a fixed order, and the first match
    /// wins. That means the DataItem and GLobal predicates are tested before the literal ids, and
    /// IsFunc is tested before ids 14 and 33. Bag-based ids skip the chain and become ItemBuff or
    /// ItemBag.
    /// </summary>
    public static IItemBase CreateItem(int itemid, int count)
    {
        if (!DataItem.IsBasedOnBag(itemid))
        {
            if (DataItem.IsGold(itemid))
            {
                return new ItemGold(count);
            }
            else if (DataItem.IsRes(itemid))
            {
                return new ItemRes(itemid,count);
            }
            else if (GLobal.IsShip(itemid))
            {
                // The count is ignored here, so a ship item is built with a count of 1.
                return new ItemShip(itemid, 1);
            }
            else if (itemid == 11)
            {
                return new ItemExp(count);
            }
            else if (itemid == 17)
            {
                return new ItemBuildTeamTime(count);
            }
            else if (itemid == 301)
            {
                return new ItemSoldier(count);
            }
            else if (itemid == 13)
            {
                return new ItemTili(count);
            }
            else if (itemid == 19)
            {
                return new ItemAutoBuildTimes(count);
            }
            else if (itemid == 16)
            {
                return new ItemProtectTime(count);
            }
            else if (itemid == 18)
            {
                return new ItemExploit(count);
            }
            else if (itemid == 15)
            {
                return new ItemPrivilege(count);
            }
            else if (itemid == 100)
            {
                return new ItemEquip(count);
            }
            else if (DataItem.IsFunc(itemid))
            {
                return new ItemFunction(itemid);
            }
            else if (itemid == 14)
            {
                return new ItemVipPoint(count);
            }
            else if (itemid == 33)
            {
                return new ItemHarvestCount(count);
            }
            
            // Any id that is not bag-based and matched no branch above ends here, with an
            // exception naming the id.
            throw new Exception(string.Format("No appropriate Item struct for Itemid = {0}", itemid));
        }
        else
        {
            // Casting one branch to IItemBase gives the conditional a common type, so both item
            // kinds can be returned.
            return DataItem.IsBuff(itemid) ? new ItemBuff(itemid) : new ItemBag(itemid, count) as IItemBase;
        }
}

    /// <summary>
    /// Only ships and id 100 get their own display types, and the ship display ignores the count.
    /// Every other id goes to ItemCommon with both values.
    /// </summary>
    public static IItemForShow CreateItemForShow(int itemid, int count)
    {
        if (GLobal.IsShip(itemid))
        {
            return new ItemShipShow(itemid);
        }
        else if (itemid == 100)
        {
            return new ItemEquipShow(count);
        }
        else
        {
            return new ItemCommon(itemid, count);
        }
    }

    /// <summary>
    /// If a caller needs several of these values, building the object once through
    /// CreateItemForShow avoids creating one per value.
    /// </summary>
    public static Sprite GetIcon(int itemid, int count)
    {
        return CreateItemForShow(itemid, count).GetIcon();
    }

    public static int GetQua(int itemid, int count)
    {
        return CreateItemForShow(itemid, count).GetQua();
    }

    public static int GetCount(int itemid, int count)
    {
        return CreateItemForShow(itemid, count).GetCount();
    }

    public static string GetName(int itemid, int count)
    {
        return CreateItemForShow(itemid, count).GetName();
    }
}
