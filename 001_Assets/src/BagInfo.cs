/*
 * Holds the player's bag (equipment and items) as a server snapshot in Infos. Refresh fills the
 * snapshot, and the add and equip methods then change it locally so the client stays in step
 * without fetching again. Refresh also registers a push listener once, and pushes with opcode 2031
 * are passed on to Uinfo.Instance.AddItem. Lookups scan Infos.item or Infos.equip one entry at a
 * time. Only GetItem and PushAddItem return early when Infos is null; the other lookup and
 * mutation members dereference it, so the first Refresh reply must have arrived.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 玩家背包信息（装备、道具）
/// </summary>
[Serializable]
public class BagInfo : DataModel
{
    /// <summary>
    /// Set after the first Refresh registers the push listener, so later Refresh calls do not add
    /// it again.
    /// </summary>
    private bool _addListern;

    public P_Bag Infos
    {
        get;
        set;
    }

    public void Refresh(Action callback)
    {
        // The callback runs only after the reply has replaced Infos; the listener registration
        // below runs at once, before any reply.
        Rpc.Send<P_Bag>("getBagAllInfo", null, delegate(P_Bag data)
        {
            Infos = data;
            if (callback != null)
            {
                callback();
            }
        }, showLoading: true);
        if (_addListern)
        {
            return;
        }
        EventCenter.Instance.Push.AddListener(PushAddItem);
        _addListern = true;
    }

    public void PushAddItem(int opcode, string data)
    {
        if (opcode == 2031)
        {
            // Pushes that arrive before the first Refresh reply are dropped.
            if (Infos == null)
            {
                return;
            }
            string text = data;
            if (!string.IsNullOrEmpty(text))
            {
                Uinfo.Instance.AddItem(text, true, false);
            }
        }
    }

    public void AddEquip(P_EquipInBag equip)
    {
        Infos.equip.Add(equip);
    }

    public P_EquipInBag GetEquip(int equipGuid)
    {
        // Returns null when no equipment has this guid.
        return Infos.equip.FirstOrDefault((P_EquipInBag equip) => equip.ue_id == equipGuid);
    }

    public P_EquipInBag GetEquipOnShip(int shipGuid, int slotIndex)
    {
        // Returns the first equipment whose ship id and slot both match, or null.
        List<P_EquipInBag> equip = Infos.equip;
        for (int i = 0; i < equip.Count; i++)
        {
            P_EquipInBag p_EquipInBag = equip[i];
            if (p_EquipInBag.uship_id == shipGuid && p_EquipInBag.uship_slot == slotIndex)
            {
                return p_EquipInBag;
            }
        }
        return null;
    }

    public int GetSeq(int itemid)
    {
        // Both bounds are exclusive: 2001–2999 gives 1, 1001–1999 gives 2, and anything else gives
        // 3, including 1000, 2000 and 3000. For example, 2500 gives 1 and 3000 gives 3.
        if (itemid > 2000 && itemid < 3000)
        {
            return 1;
        }
        if (itemid > 1000 && itemid < 2000)
        {
            return 2;
        }
        return 3;
    }

    public void PutOffEuqip(int equipGuid)
    {
        // The guid must be in the bag, because GetEquip returns null otherwise; ship id and slot 0
        // mark the equipment as not fitted.
        P_EquipInBag equip = GetEquip(equipGuid);
        equip.uship_id = 0;
        equip.uship_slot = 0;
    }

    public void PutOnEquip(int equipGuid, int shipGuid, int slotIndex)
    {
        P_EquipInBag equip = Uinfo.Instance.Bag.GetEquip(equipGuid);
        equip.uship_id = shipGuid;
        equip.uship_slot = slotIndex;
    }

    public bool IsGraph(int itemId)
    {
        // This is the same range as sequence group 1 in GetSeq.
        return itemId > 2000 && itemId < 3000;
    }

    public P_ItemInBag GetGraph(int graQua)
    {
        List<P_ItemInBag> item = Infos.item;
        for (int i = 0; i < item.Count; i++)
        {
            P_ItemInBag p_ItemInBag = item[i];
            // Returns the first stack with the requested quality and a positive count, in bag
            // order.
            if (IsGraph(p_ItemInBag.itemid) && graQua == Cfg.Item.GetItemData(p_ItemInBag.itemid).qua && p_ItemInBag.count > 0)
            {
                return p_ItemInBag;
            }
        }
        return null;
    }

    public P_ItemInBag GetGraph_MaxNum(int graQua)
    {
        List<P_ItemInBag> item = Infos.item;
        P_ItemInBag p_ItemInBag = null;
        for (int i = 0; i < item.Count; i++)
        {
            P_ItemInBag p_ItemInBag2 = item[i];
            // Only a strictly larger count replaces the current pick, so ties keep the earlier
            // stack; with counts 3, 5, 5 the first 5 is returned.
            if (IsGraph(p_ItemInBag2.itemid) && graQua == Cfg.Item.GetItemData(p_ItemInBag2.itemid).qua && p_ItemInBag2.count > 0 && (p_ItemInBag == null || p_ItemInBag.count < p_ItemInBag2.count))
            {
                p_ItemInBag = p_ItemInBag2;
            }
        }
        return p_ItemInBag;
    }

    public P_ItemInBag GetItem(int itemId)
    {
        if (Infos == null)
        {
            return null;
        }
        return Infos.item.FirstOrDefault((P_ItemInBag item) => item.itemid == itemId);
    }

    public void AddItem(int id, int count)
    {
        // Id 10 is refused here. A negative count lowers an existing stack, but it cannot create a
        // new one.
        if (id == 10)
        {
            throw new Exception("Gold is not in bag, use Uinfo.Instance.Player.AddGold to replace!");
        }
        P_ItemInBag item = GetItem(id);
        if (item == null)
        {
            if (count <= 0)
            {
                throw new Exception("Can't decrease item num < 0, item id = " + id);
            }
            Infos.item.Add(new P_ItemInBag
            {
                count = count,
                itemid = id
            });
        }
        else
        {
            item.count += count;
        }
        // Listeners are notified only after the bag has been changed.
        EventCenter.Instance.UpdatePlayerItem.Broadcast();
    }

    public void AddItemWithoutBroadCast(int id, int count)
    {
        // Behaves like AddItem but skips the id 10 check and the UpdatePlayerItem broadcast.
        P_ItemInBag item = GetItem(id);
        if (item == null)
        {
            if (count <= 0)
            {
                throw new Exception("Can't decrease item num < 0, item id = " + id);
            }
            Infos.item.Add(new P_ItemInBag
            {
                count = count,
                itemid = id
            });
        }
        else
        {
            item.count += count;
        }
    }

    public int GetSkillBookNum()
    {
        // Id 14006 is the skill book; 0 is returned when the bag has none.
        P_ItemInBag item = GetItem(14006);
        if (item != null)
        {
            return item.count;
        }
        return 0;
    }

    public long GetItemCount(int tid)
    {
        // Ids up to 3 are cast to ResType and read from resources, and 18 reads the player's
        // uface. Every other id is read from the bag and gives 0 when absent.
        if (tid <= 3)
        {
            return Uinfo.Instance.Res.GetResNum((ResType)tid);
        }
        if (tid == 18)
        {
            return Uinfo.Instance.Player.Info.uface;
        }
        P_ItemInBag item = GetItem(tid);
        return (item != null) ? item.count : 0;
    }

    public void UseItemInBag(int itemid, int count, Action<string> callback = null)
    {
        Rpc.SendWithTouchBlocking<P_UseItem>("useItem", Json.ToJsonString(itemid, count), delegate(P_UseItem data)
        {
            // The reply lists what was gained and what was spent; the bag is updated from those
            // lists, not from the count sent.
            Uinfo.Instance.AddAndReduceItem(data.get_items, data.cost_items, false);
            MessageManager.ShowRewards(data.get_items);
            if (callback != null)
            {
                callback(data.get_items);
            }
        });
    }
}
