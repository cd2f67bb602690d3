/*
 * Looks up how items can be obtained from the table set by Init: each item has four ways, each
 * with text, icon and limit strings. Every getter goes through GetItemData, which throws
 * KeyNotFoundException for an absent or null row. Limits are "level|step" strings that
 * GetItemOpenLevel and GetItemOpenStep split.
 */
using System.Collections.Generic;

public class DataItemWay
{
    private Dictionary<int, cfg_item_way> Data { get; set; }

    public void Init(Dictionary<int, cfg_item_way> data)
    {
        Data = data;
    }
    //根据ID获取物品获取方式
    public cfg_item_way GetItemData(int itemId)
    {
        cfg_item_way item;
        Data.TryGetValue(itemId, out item);
        if (item == null)
        {
            throw new KeyNotFoundException("Can't find the cfg_item_way info, itemId = " + itemId);
        }
        return item;
    }
    //获取物品获取方式1
    public string GetItemWay1(int id)
    {
        return GetItemData(id).way1;
    }
    //获取物品获取方式2
    public string GetItemWay2(int id)
    {
        return GetItemData(id).way2;
    }
    //获取物品获取方式3
    public string GetItemWay3(int id)
    {
        return GetItemData(id).way3;
    }
    //获取物品获取方式4
    public string GetItemWay4(int id)
    {
        return GetItemData(id).way4;
    }
    //获取物品获取方式1图标
    public string GetItemWay1Icon(int id)
    {
        return GetItemData(id).way1_icon;
    }
    //获取物品获取方式2图标
    public string GetItemWay2Icon(int id)
    {
        return GetItemData(id).way2_icon;
    }
    //获取物品获取方式3图标
    public string GetItemWay3Icon(int id)
    {
        return GetItemData(id).way3_icon;
    }
    //获取物品获取方式4图标
    public string GetItemWay4Icon(int id)
    {
        return GetItemData(id).way4_icon;
    }
    //获取物品获取方式1限制
    public string GetItemWay1Limit(int id)
    {
        return GetItemData(id).way1_limit;
    }
    //获取物品获取方式2限制
    public string GetItemWay2Limit(int id)
    {
        return GetItemData(id).way2_limit;
    }
    //获取物品获取方式3限制
    public string GetItemWay3Limit(int id)
    {
        // An empty or null way3 limit becomes "0|0", so the parse methods below get two numeric
        // parts. Way1 and way2 limits are returned as stored.
        if (string.IsNullOrEmpty(GetItemData(id).way3_limit))
        {
            return "0|0";
        }

        return GetItemData(id).way3_limit;
    }
    //获取物品获取方式4限制
    public string GetItemWay4Limit(int id)
    {
        if (string.IsNullOrEmpty(GetItemData(id).way4_limit))
        {
            return "0|0";
        }

        return GetItemData(id).way4_limit;
    }
    // 获取该开放等级
    public int GetItemOpenLevel(string limit)
    {
        // Takes the part before '|': "20|3" gives 20 here and 3 in GetItemOpenStep. A string
        // without '|' still parses here but makes GetItemOpenStep throw IndexOutOfRangeException.
        var strs = limit.Split('|');
        return int.Parse(strs[0]);
    }
    //获取该开放关卡
    public int GetItemOpenStep(string limit)
    {
        var strs = limit.Split('|');
        return int.Parse(strs[1]);
    }
}
