/*
 * Item structs that apply a change of one item kind to the matching Uinfo model, plus structs that
 * read display data for an item from Cfg. The IItemBase kinds offer AddSelf,
 * AddSelfWithoutBroadCast and ReduceSelf, and Uinfo's AddItem paths reach them through
 * ItemHelper.CreateItem. Kinds that keep a counter apply Count directly, while several others
 * ignore Count and call their model's Refresh instead. ItemTili and ItemGold also check whether
 * the player holds enough and handle the shortfall. The IItemForShow structs store only an id and
 * a count and look everything else up on each call.
 */
using System;
using UnityEngine;

#pragma warning disable 0660

/// <summary>
/// Bag items keep their own id. ReduceSelf goes through the same AddItem with a negated count, e.g.
/// Count 3 removes 3.
/// </summary>
public struct ItemBag : IItemBase
{
    public int Itemid;
    public int Count;

    public ItemBag(int itemid, int count)
    {
        Itemid = itemid;
        Count = count;
    }

    public void AddSelf()
    {
        Uinfo.Instance.Bag.AddItem(Itemid, Count);
    }

    public void AddSelfWithoutBroadCast()
    {
        Uinfo.Instance.Bag.AddItemWithoutBroadCast(Itemid, Count);
    }

    public void ReduceSelf()
    {
        Uinfo.Instance.Bag.AddItem(Itemid, -Count);
    }
}

public struct ItemRes : IItemBase
{
    public int Itemid;
    public int Count;

    public ItemRes(int itemid, int count)
    {
        Itemid = itemid;
        Count = count;
    }

    public void AddSelf()
    {
        // The item id is cast straight to ResType, so resource item ids must match ResType values.
        Uinfo.Instance.Res.AddRes((ResType)Itemid, Count);
    }

    public void AddSelfWithoutBroadCast()
    {
        Uinfo.Instance.Res.AddResWithoutBroadCast((ResType)Itemid, Count);
    }

    public void ReduceSelf()
    {
        Uinfo.Instance.Res.AddRes((ResType)Itemid, -Count);
    }
}

/// <summary>
/// Both constructors fix Itemid to 13, the id Uinfo.BroadcastItemEvent treats as this kind.
/// </summary>
public struct ItemTili : IItemBase, IItemCheckable
{
    public int Itemid;
    public int Count;

    public ItemTili(int count)
    {
        Itemid = 13;
        Count = count;
    }

    /// <summary>
    /// The itemid argument is ignored.
    /// </summary>
    public ItemTili(int itemid, int count)
    {
        Itemid = 13;
        Count = count;
    }

    public void AddSelf()
    {
        Uinfo.Instance.Player.AddTili(Count);
    }

    public void AddSelfWithoutBroadCast()
    {
        Uinfo.Instance.Player.AddTiliWithoutBroadCast(Count);
    }

    public void ReduceSelf()
    {
        Uinfo.Instance.Player.AddTili(-Count);
    }


    /// <summary>
    /// Returns true when u_tili is at least Count, e.g. 5 against Count 5 passes. Otherwise it
    /// starts TryBuyTili with callback and Count, and returns false at once without waiting for
    /// that purchase.
    /// </summary>
    public bool CheckWithFalseHandle(Action callback = null)
    {
        var canUseTimeMachine = Uinfo.Instance.Player.Info.u_tili >= Count;
        if (canUseTimeMachine)
            return true;


        Uinfo.Instance.Player.TryBuyTili(callback, Count);
        return false;
    }
}

public struct ItemGold : IItemBase,IItemCheckable
{
    public int Itemid;
    public int Count;

    public ItemGold(int count)
    {
        Itemid = 10;
        Count = count;
    }

    /// <summary>
    /// The itemid argument is ignored; Itemid is always 10.
    /// </summary>
    public ItemGold(int itemid, int count)
    {
        Itemid = 10;
        Count = count;
    }

    public void AddSelf()
    {
        Uinfo.Instance.Player.AddGold(Count);
    }

    public void AddSelfWithoutBroadCast()
    {
        Uinfo.Instance.Player.AddGoldWithoutBroadCast(Count);
    }

    public void ReduceSelf()
    {
        Uinfo.Instance.Player.AddGold(-Count);
    }

    /// <summary>
    /// Passes when Count doesn't exceed ugold, e.g. 100 against Count 100. A larger Count opens
    /// _D_JumpConfirm with JumpType.Kr and returns false; unlike ItemTili, callback isn't used.
    /// </summary>
    public bool CheckWithFalseHandle(Action callback = null)
    {
        var has = Uinfo.Instance.Player.Info.ugold;
        if (Count > has)
        {
            DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.Kr);
            return false;
        }

        return true;
    }
}

public struct ItemExp : IItemBase
{
    public int Itemid;
    public int Count;

    public ItemExp(int count)
    {
        Itemid = 11;
        Count = count;
    }

    public ItemExp(int itemid, int count)
    {
        Itemid = 11;
        Count = count;
    }

    public void AddSelf() { }

    public void AddSelfWithoutBroadCast()
    {
        AddSelf();
    }

    public void ReduceSelf() { }
}

/// <summary>
/// Itemid is a static field shared by every instance, and the constructors store only Count.
/// </summary>
public struct ItemProtectTime : IItemBase
{
    public static int Itemid = 16;
    public int Count;

    public ItemProtectTime(int count)
    {
        Count = count;
    }

    public ItemProtectTime(int itemid, int count)
    {
        Count = count;
    }

    public void AddSelf()
    {
    }

    public void AddSelfWithoutBroadCast()
    {
        AddSelf();
    }

    public void ReduceSelf()
    {
    }
}

/// <summary>
/// Count isn't applied: both adding and removing call BuildingTeam.Refresh instead of adjusting by
/// the amount.
/// </summary>
public struct ItemBuildTeamTime : IItemBase
{
    public static int Itemid = 17;
    public int Count;

    public ItemBuildTeamTime(int count)
    {
        Count = count;
    }

    public ItemBuildTeamTime(int itemid, int count)
    {
        Count = count;
    }

    public void AddSelf()
    {
        Uinfo.Instance.BuildingTeam.Refresh();
    }

    public void AddSelfWithoutBroadCast()
    {
        AddSelf();
    }

    public void ReduceSelf()
    {
        Uinfo.Instance.BuildingTeam.Refresh();
    }
}

/// <summary>
/// Any amount leads to MonthCard.Refresh, and ReduceSelf has no effect.
/// </summary>
public struct ItemPrivilege : IItemBase
{
    public int Itemid;
    public int Count;

    public ItemPrivilege(int count)
    {
        Itemid = 15;
        Count = count;
    }

    public ItemPrivilege(int itemid, int count)
    {
        Itemid = 15;
        Count = count;
    }

    public void AddSelf()
    {
        Uinfo.Instance.MonthCard.Refresh();
    }

    public void AddSelfWithoutBroadCast()
    {
        AddSelf();
    }

    public void ReduceSelf()
    {
        // nothing
    }
}

/// <summary>
/// Count changes honor through AddHonor and is negated for ReduceSelf. AddSelfWithoutBroadCast
/// simply calls AddSelf.
/// </summary>
public struct ItemExploit : IItemBase
{
    public static int Itemid = 18;
    public int Count;

    public ItemExploit(int count)
    {
        Count = count;
    }

    public ItemExploit(int itemid, int count)
    {
        Count = count;
    }

    public void AddSelf()
    {
        Uinfo.Instance.Player.AddHonor(Count);
    }

    public void AddSelfWithoutBroadCast()
    {
        AddSelf();
    }

    public void ReduceSelf()
    {
        Uinfo.Instance.Player.AddHonor(-Count);
    }
}

/// <summary>
/// As with ItemBuildTeamTime, both directions call AutoBuildingTeam.Refresh and Count isn't used.
/// </summary>
public struct ItemAutoBuildTimes : IItemBase
{
    public static int Itemid = 19;
    public int Count;

    public ItemAutoBuildTimes(int count)
    {
        Count = count;
    }

    public ItemAutoBuildTimes(int itemid, int count)
    {
        Count = count;
    }

    public void AddSelf()
    {
        Uinfo.Instance.AutoBuildingTeam.Refresh();
    }

    public void AddSelfWithoutBroadCast()
    {
        AddSelf();
    }

    public void ReduceSelf()
    {
        Uinfo.Instance.AutoBuildingTeam.Refresh();
    }
}

/// <summary>
/// Both directions call Soldier.Refresh, and Count isn't used.
/// </summary>
public struct ItemSoldier : IItemBase
{
    public static int Itemid = 301;
    public int Count;

    public ItemSoldier(int count)
    {
        Count = count;
    }

    public ItemSoldier(int itemid, int count)
    {
        Count = count;
    }

    public void AddSelf()
    {
        Uinfo.Instance.Soldier.Refresh();
    }

    public void AddSelfWithoutBroadCast()
    {
        AddSelf();
    }

    public void ReduceSelf()
    {
        Uinfo.Instance.Soldier.Refresh();
    }
}

/// <summary>
/// Each instance stands for exactly one ship: the constructor sets Count to 1 whatever count is
/// passed.
/// </summary>
public struct ItemShip : IItemBase
{
    public int Itemid;
    public int Count;

    public ItemShip(int itemid, int count = 1)
    {
        Itemid = itemid;
        Count = 1;
    }

	/// <summary>
	/// Passes true as AddShip's second argument, where AddSelf passes false. Uinfo takes this path
	/// when blockShowShip is set.
	/// </summary>
	public void AddSelfBlockShowShip()
	{
		Uinfo.Instance.ShipYard.AddShip(Itemid,true);
	}
	
    public void AddSelf()
    {
        Uinfo.Instance.ShipYard.AddShip(Itemid, false);
    }

    public void AddSelfWithoutBroadCast()
    {
        // 军港增加其实都会广播
        AddSelf();
    }

    public void ReduceSelf()
    {
    }
}

/// <summary>
/// One piece of equipment per instance. AddSelf adds it by id, and removal has no effect here.
/// </summary>
public struct ItemEquip : IItemBase
{
    public int Itemid;
    public int Count;

    public ItemEquip(int id)
    {
        Itemid = id;
        Count = 1;
    }

    public void AddSelf()
    {
        Uinfo.Instance.ShipYard.AddEquip(Itemid);
    }

    public void AddSelfWithoutBroadCast()
    {
        AddSelf();
    }

    public void ReduceSelf()
    {
        // nothing
    }
}

/// <summary>
/// Adds Count to the cached shop exp through VipShopInfo.AddExp, which only changes the stored
/// value, so both add methods behave the same.
/// </summary>
public struct ItemVipPoint : IItemBase
{
    public int Itemid;
    public int Count;

    public ItemVipPoint(int count)
    {
        Itemid = 14;
        Count = count;
    }

    public void AddSelf()
    {
        Uinfo.Instance.VipShop.AddExp(Count);
    }

    public void AddSelfWithoutBroadCast()
    {
        AddSelf();
    }

    public void ReduceSelf()
    {
        // nothing
    }
}

public struct ItemFunction : IItemBase
{
    public int Itemid;
    public int Count;

    public ItemFunction(int id)
    {
        Itemid = id;
        Count = 1;
    }

    public void AddSelf()
    {
        // Only id 23 has an effect, refreshing the tech model; every other id is ignored.
        switch (Itemid)
        {
            case 23:
                var info = Uinfo.Instance.Tech;
                info.Refresh();
                break;
            default:
                break;
        }
    }

    public void AddSelfWithoutBroadCast()
    {
        AddSelf();
    }

    public void ReduceSelf()
    {
        // nothing
    }
}

/// <summary>
/// Any buff item calls ServBuff.Refresh; Count is fixed at 1 and not used.
/// </summary>
public struct ItemBuff : IItemBase
{
    public int Itemid;
    public int Count;

    public ItemBuff(int id)
    {
        Itemid = id;
        Count = 1;
    }

    public void AddSelf()
    {
        Uinfo.Instance.ServBuff.Refresh();
    }

    public void AddSelfWithoutBroadCast()
    {
        AddSelf();
    }

    public void ReduceSelf()
    {
        // nothing
    }
}

/// <summary>
/// Count is added to the tax count through Res.AddTaxCount, and removal has no effect.
/// </summary>
public struct ItemHarvestCount : IItemBase
{
    public static int Itemid = 33;
    public int Count;

    public ItemHarvestCount(int count)
    {
        Count = count;
    }

    public void AddSelf()
    {
        Uinfo.Instance.Res.AddTaxCount(Count);
    }

    public void AddSelfWithoutBroadCast()
    {
        AddSelf();
    }

    public void ReduceSelf()
    {
        // nothing
    }
}


/// <summary>
/// Display wrapper: icon, quality, name and description are looked up in Cfg.Item by Itemid on
/// every call, and only Count is stored.
/// </summary>
public struct ItemCommon : IItemForShow
{
    public int Itemid;
    public int Count;

    public ItemCommon(int itemid, int count)
    {
        Itemid = itemid;
        Count = count;
    }

    public Sprite GetIcon()
    {
        return Cfg.Item.GetItemIcon(Itemid);
    }

    public int GetQua()
    {
        return Cfg.Item.GetItemQua(Itemid);
    }

    public int GetCount()
    {
        return Count;
    }

    public string GetName()
    {
        return Cfg.Item.GetItemName(Itemid);
    }

    public string GetDesc()
    {
        return Cfg.Item.GetItemDesc(Itemid);
    }
}

public struct ItemShipShow : IItemForShow
{
    public int ShipId;
    public int Count;

    public ItemShipShow(int shipId)
    {
        ShipId = shipId;
        Count = 1;
    }

    /// <summary>
    /// The icon depends on the ship's current star level, read from Cfg.Ship each time.
    /// </summary>
    public Sprite GetIcon()
    {
        return Cfg.Ship.GetShipIcon(ShipId, Cfg.Ship.GetShipStarLv(ShipId));
    }

    public int GetQua()
    {
        return Cfg.Ship.GetPlayerShipData(ShipId).qua;
    }

    public int GetCount()
    {
        return Count;
    }

    public string GetName()
    {
        return Cfg.Ship.GetShipName(ShipId);
    }

    public string GetDesc()
    {
        return Cfg.Ship.GetShipDesc(ShipId);
    }
}

/// <summary>
/// Quality, name and description each call Cfg.Equip.GetEquipData separately for the same Id.
/// </summary>
public struct ItemEquipShow : IItemForShow
{
    public int Id;
    public int Count;

    public ItemEquipShow(int id)
    {
        Id = id;
        Count = 1;
    }

    public Sprite GetIcon()
    {
        return Cfg.Equip.GetEquipIcon(Id);
    }

    public int GetQua()
    {
        return Cfg.Equip.GetEquipData(Id).qua;
    }

    public int GetCount()
    {
        return Count;
    }

    public string GetName()
    {
        return Cfg.Equip.GetEquipData(Id).name;
    }

    public string GetDesc()
    {
        return Cfg.Equip.GetEquipData(Id).desc;
    }
}
