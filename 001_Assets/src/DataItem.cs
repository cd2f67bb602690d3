/*
 * Answers item questions from the item table set by Init: rows by id, names, descriptions, quality
 * colours and icons, plus static id-range checks that classify items. The name, description and
 * icon methods special-case id 302 and take it from the player's state instead of the row.
 * GetResTotal combines building, buff and talent data from Uinfo and Cfg into a resource total,
 * and GetGoldConsumeBuyTime prices a remaining time in gold. RewardItem carries an id and a count,
 * parsed from "id|count" text or built from a P_Item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DataItem
{
    private Dictionary<int, cfg_item> Data { get; set;}

    public void Init(Dictionary<int, cfg_item> data)
    {
        Data = data;
    }

    /// <summary>
    /// First step of Uinfo's init list; the table is already loaded by Cfg, so it only reports done.
    /// </summary>
    public void Refresh(Action callback)
    {
        if (callback != null) callback();
    }
    //根据物品ID获取对应物品
    public cfg_item GetItemData(int itemId)
    {
        cfg_item item;
        Data.TryGetValue(itemId, out item);
        // An absent id and an id mapped to null both end here, so every getter built on this
        // method throws rather than returning null.
        if (item == null)
        {
            throw new KeyNotFoundException("Can't find the cfg_item info, itemId = " + itemId);
        }
        return item;
    }
    //获取物品使用时的描述（按钮上的状态描述）
    public string GetItemUseDesc(int id)
    {
        var s = GetItemData(id).use_desc;
        return s;
    }
    //获取物品基础使用量
    public int GetItemUseBaseNum(int id)
    {
        return GetItemData(id).use_num;
    }
    
    /// <summary>
    /// Fixed id list that CheckPrivilege scans linearly.
    /// </summary>
    private static int[] PrivilegeItemList = { 12001, 12002, 12003 };
    public bool CheckPrivilege(int id)
    {
        for(int i=0; i<PrivilegeItemList.Length; ++i)
        {
           if(id == PrivilegeItemList[i])
           {
               return true;
           }
        }
        return false;
    }
    
    /// <summary>
    /// get the item description
    /// </summary>
    public string GetItemDesc(int id)
    {
        // For id 302 the description comes from row 19001, 19002 or 19003, chosen by the state in
        // Uinfo.State. Any other state throws ArgumentException before the table is read.
        if (id == 302)
        {
            switch (Uinfo.Instance.State.Info.state)
            {
                case 1:
                    id = 19001;
                    break;
                case 2:
                    id = 19002;
                    break;
                case 3:
                    id = 19003;
                    break;
                default:
                    throw new ArgumentException("can't find the state icon description, state = " + Uinfo.Instance.State.Info.state);
            }
        }
        var s = GetItemData(id).desc;
        return s;
    }
    
    /// <summary>
    /// 根据ID 返回物品名称
    /// </summary>
    /// <returns>The item name.</returns>
    public string GetItemName(int id)
    {
        // For id 302 the name is a localized string chosen by Uinfo.State instead of the table
        // row. Other states throw.
        if (id == 302)
        {
            switch (Uinfo.Instance.State.Info.state)
            {
                case 1:
                    return Lang.Get("帝国币");
                case 2:
                    return Lang.Get("联盟币");
                case 3:
                    return Lang.Get("共和国币");
                default:
                    throw new ArgumentException("can't find the state icon, state = " + Uinfo.Instance.State.Info.state);
            }

        }
        var name = GetItemData(id).name;
        return name;
    }

    public ItemType GetItemType(int itemid)
    {
        return GetItemData(itemid).type;
    }

    public int GetItemSeq(int itemid)
    {
        return GetItemData(itemid).show_seq;
    }

    public int GetItemQua(int itemid)
    {
        return GetItemData(itemid).qua;
    }

    public Sprite GetItemQuaIconById(int itemid)
    {
        int qua = GetItemQua(itemid);
        return GetItemQuaIcon(qua);
    }

    public string GetItemQuaColor_FF(int qua)
    {
        // Returns RRGGBBAA hex for qualities 1 to 6. Any other value gets the six-digit "ffffff"
        // with no alpha part.
        int q = qua;
        switch (q)
        {
            case 1:
                return "CCCCCCFF";
            case 2:
                return "00CCFFFF";
            case 3:
                return "00FF33FF";
            case 4:
                return "FFCC00FF";
            case 5:
                return "FF3333FF";
            case 6:
                return "CC33FFFF";
            default:
                return "ffffff";
        }
    }

    /// <summary>
    /// 返回物品的Qua
    /// </summary>
    /// <param name="qua"></param>
    /// <returns></returns>
    public Sprite GetItemQuaIcon(int qua)
    {
        return SpriteConfig.GetQuaIcon(qua);
    }

    public Sprite GetItemQuaIconByMid(int id)
    {
        return SpriteConfig.GetQuaIcon(GetItemData(id).qua);
    }

    public Sprite GetDefaultSprite()
    {
        return JDResources.Load<Sprite>("Item/default");
    }

    /// <summary>
    /// 获得物品的小图标
    /// </summary>
    public Sprite GetItemIcon(int itemId)
    {
        // Runs before the branch, so an unknown id throws even on the path that does not use the
        // row.
        cfg_item item = GetItemData(itemId);
        Sprite icon;
        if (itemId == 302)
        {
            // Id 302 takes its sprite from Cfg.State, using the player's ustate.
            int state = Uinfo.Instance.Player.Info.ustate;
            icon = Cfg.State.GetStateCoinSprite(state);
        }
        else
        {
            icon = JDResources.Load<Sprite>("Item/" + item.icon1);
        }

        // The default sprite covers only a missing asset; a missing row has already thrown in
        // GetItemData.
        if (icon == null)
        {
            icon = GetDefaultSprite();
        }
        return icon;
    }

    /// <summary>
    /// 获得物品的大图标
    /// </summary>
    public Sprite GetItemIcon2(int itemId)
    {
        cfg_item item = GetItemData(itemId);
        Sprite icon;
        if (itemId == 302)
        {
            int state = Uinfo.Instance.Player.Info.ustate;
            icon = Cfg.State.GetStateCoinSprite(state);
        }
        else
        {
            icon = JDResources.Load<Sprite>("Item/" + item.icon2);
        }
        if (icon == null)
        {
            icon = GetDefaultSprite();
        }
        return icon;
    }

    public Sprite GetRewardPartsIcon(int itemId)
    {
        Sprite icon;
        cfg_item item = GetItemData(itemId);
        // icon1 must be numeric: it is parsed and offset by 27, so icon1 "5" loads "Item/32". A
        // non-numeric value throws FormatException.
        int iconIndex = int.Parse(item.icon1) + 27;
        icon = JDResources.Load<Sprite>("Item/" + iconIndex);
        if (icon == null)
        {
            icon = GetDefaultSprite();
        }
        return icon;
    }

    public bool HasQua(int itemId)
    {
        // Covers ids 1001 to 1999 and 2001 to 2999; 1000, 2000 and 3000 themselves are excluded.
        return (itemId > 1000 && itemId < 2000) || (itemId > 2000 && itemId < 3000);
    }

    public static bool IsRes(int itemId)
    {
        return (itemId == 3 || itemId == 2 || itemId == 1);
    }

    public static ResType GetResType(int itemId)
    {
        // Only 1 and 2 are checked. Every other id maps to Energy, including ids outside IsRes.
        if (itemId == 1)
        {
            return ResType.Metal;
        }
        if (itemId == 2)
        {
            return ResType.Crystal;
        }
        return ResType.Energy;
    }

    /// <summary>
    /// Sums the output of unlocked resource-field buildings of the requested type and adds the tech
    /// buff as a multiple of that sum. It then adds the active talent buff as a share of the
    /// unbuffed sum and raises anything below 5000 to 5000. For example, base 4000, tech buff 0.1
    /// and talent buff 500 give 4000 + 400 + 200 = 4600, which is returned as 5000.
    /// </summary>
    public static float GetResTotal(ResType type)
    {
        List<P_BuildingInfo> infos = Uinfo.Instance.Building.Infos;
        DataResBuilding resCfg = Cfg.ResBuilding;
        float oriBase = 0f;
        float buildTotal = 0f;

        var infosCount = infos.Count;
        for (int i = 0; i < infosCount; i++)
        {
            P_BuildingInfo info = infos[i];

            if (info.is_unlock != 0 && Cfg.Building.IsResField(info.building_pos))
            {
                // Output is looked up for every unlocked resource field before the type filter,
                // using the building's type cast to ResType and its level.
                int value = resCfg.GetResOutput((ResType)info.building_type, info.building_level);

                if (info.building_type == (int)type)
                {
                    oriBase += value;
                }
            }

        }
        // Keeps the unbuffed sum so that the talent percentage below applies to it, not to the
        // tech-buffed value.
        buildTotal = oriBase;


        // Walks ResType values 1 to 3 by cast. Only the value equal to type, with a positive buff,
        // changes the total.
        for (int i = 0; i < 3; i++)
        {
            ResType rt = (ResType)(i + 1);
            float buff = Uinfo.Instance.Buff.GetResProduceBuffByTech(rt);

            if (rt == type && buff > 0)
            {
                float b = oriBase * buff;
                oriBase += b;
            }
        }

        //卫星科技的buff
        P_TalentInfo talentInfo = Uinfo.Instance.Talent.GetResInfo();
        // The talent buff counts only while its end timestamp is after the server time. Its buff
        // value is in units of 1/10000, so 500 means 5 percent.
        if (talentInfo.end_ts - TimeManager.ServerTimestamp > 0)
        {
            float percent = Cfg.Talent.GetData(talentInfo.id).buff / 10000f;
            float b = buildTotal * percent;
            oriBase += b; 
        }

        if(oriBase < 5000f)
        {
            return 5000f;
        }

        return oriBase;
    }

    public QuickGuideType GetQuickGuideType(int itemId)
    {
        // The ranges exclude both ends, so 1000, 2000 and everything from 3000 to 100000 return
        // None.
        if (itemId > 1000 && itemId < 2000)
        {
            return QuickGuideType.Material;
        }
        if (itemId > 2000 && itemId < 3000)
        {
            return QuickGuideType.Drawing;
        }
        if (itemId > 100000)
        {
            return QuickGuideType.Blueprint;
        }
        return QuickGuideType.None;
    }

    public QuickGetPropType GetQuickGetPropType(int itemId)
    {
        // Id 18 is tested first and returns Exploit regardless of the ranges below.
        if (itemId == 18)
        {
            return QuickGetPropType.Exploit;
        }
        if (itemId > 1000 && itemId < 2000)
        {
            return QuickGetPropType.Material;
        }
        if (itemId > 2000 && itemId < 3000)
        {
            return QuickGetPropType.Drawing;
        }
        if (itemId > 100000)
        {
            return QuickGetPropType.Blueprint;
        }
        return QuickGetPropType.None;
    }

    public List<int> GetDrawingByQua(int qua)
    {
        var result = new List<int>();
        // Any null row throws, even for ids outside the drawing range. The result follows
        // dictionary enumeration order.
        foreach (var cfgDict in Data)
        {
            if (cfgDict.Value == null)
            {
                throw new KeyNotFoundException("Can't find the cfg_item info, itemId = " + cfgDict.Key);
            }
            if (cfgDict.Key > 2000 && cfgDict.Key < 3000 && cfgDict.Value.qua == qua)
            {
                result.Add(cfgDict.Key);
            }
        }
        return result;
    }

    public static bool IsGold(int id)
    {
        return id == 10;
    }

    /// <summary>
    /// 是否依赖背包物品
    /// </summary>
    /// <returns><c>true</c> if this instance is based on bag the specified id; otherwise, <c>false</c>.</returns>
    public static bool IsBasedOnBag(int id)
    {
        // True for 302 and for 1001 through 10000000 inclusive.
        return id == 302 || (id > 1000 && id <= 10000000);
    }

    public static bool IsFunc(int id)
    {
        // Inclusive ranges: 20 to 26 here and 13004 to 13006 in IsBuff.
        return id >= 20 && id <= 26;
    }

    public static bool IsBuff(int id)
    {
        return id >= 13004 && id <= 13006;
    }

    public static int GetGoldConsumeBuyTime(int leftTime, ProduceType type)
    {
        // leftTime is divided by 60 and rounded up, multiplied by the rate for the type, and
        // rounded up again. For example, 125 with Tech gives ceil(125/60) = 3, times 2 = 6; with
        // ShopRefresh, 3 × 0.1666 = 0.4998 rounds to 1. Types not listed throw.
        float timeCost;
        switch (type)
        {
            case ProduceType.ShopRefresh:
                timeCost = 0.1666f;
                break;
            case ProduceType.Soldier:
            case ProduceType.Building:
                timeCost = 1;
                break;
            case ProduceType.Mat:
            case ProduceType.Tech:
                timeCost = 2;
                break;
            default:
                throw new Exception("The produceType can't speed up: " + type);
        }

        return (int)Math.Ceiling(Math.Ceiling(leftTime / 60f) * timeCost);
    }

    public static RewardItem ConvertToRewardItem(P_Item item)
    {
        return new RewardItem(item.id, item.count);
    }
}

public struct RewardItem
{
    public int id;
    public int count;

    /// <summary>
    /// Parses "id|count": for example, "1001|5" gives id 1001 and count 5. Text without a '|'
    /// throws IndexOutOfRangeException, and non-numeric parts throw FormatException.
    /// </summary>
    public RewardItem(string str)
    {
        var strs = str.Split('|');
        id = int.Parse(strs[0]);
        count = int.Parse(strs[1]);
    }

    public RewardItem(int itemId, int itemCount)
    {
        id = itemId;
        count = itemCount;
    }
}
