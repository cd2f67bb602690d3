/*
 * Wraps the VIP shop rows keyed by id and derives prices, discount strings and gift ordering from
 * them. Init stores the rows and then builds _groupExchange, which pairs type 3 rows with type 4
 * rows that share a positive group_exchange. GetData throws KeyNotFoundException on an unknown id,
 * and the other per-id getters call it. The gift queries rely on GetIntimacy, which reads a level
 * number out of each row's condition string.
 */
using System.Collections.Generic;
using UnityEngine;

#region cfg

public class DataVipShop
{
    private Dictionary<int, cfg_vip_shop> _data;

    private Dictionary<int, int> _groupExchange;

    public void Init(Dictionary<int, cfg_vip_shop> data)
    {
        _data = data;
        _groupExchange = new Dictionary<int, int>();
        InitGroup();
    }

    private void InitGroup()
    {
        foreach (KeyValuePair<int, cfg_vip_shop> kv in _data)
        {
            // For each type 4 row with a positive group, the first type 3 row found with the same
            // group becomes the key and the type 4 id becomes the value. A type 3 row claimed by
            // two type 4 rows throws ArgumentException.
            if (kv.Value.type == 4 && kv.Value.group_exchange > 0)
            {
                int group = kv.Value.group_exchange;
                foreach (KeyValuePair<int, cfg_vip_shop> k2 in _data)
                {
                    if (k2.Value.type == 3 && k2.Value.group_exchange == group)
                    {
                        _groupExchange.Add(k2.Value.id, kv.Value.id);
                        break;
                    }
                }
            }
        }
    }

    public int GetGroupItemId(int id)
    {
        // Returns the paired type 4 id for a type 3 id, or -1 when the id has no pair.
        foreach (KeyValuePair<int, int> kv in _groupExchange)
        {
            if (kv.Key == id)
            {
                return kv.Value;
            }
        }
        return -1;
    }
    public cfg_vip_shop GetData(int id)
    {
        cfg_vip_shop ret;
        _data.TryGetValue(id, out ret);
        if (ret == null)
            throw new KeyNotFoundException("Can't find the VipShop data, id = " + id);
        return ret;
    }

    public int GetPlace(int id)
    {
        return GetData(id).place;
    }

    public int NeedCrystal(int id)
    {
        cfg_vip_shop data = GetData(id);
        if (data.buy_itemid != 2)
        {
            return -1;
        }
        return data.max_gold;
    }

    public int GetDiscount(int id)
    {
        cfg_vip_shop data = GetData(id);
        // Floors the reduced-to-max ratio times ten. For example, reduce_buy_gold 80 and max_gold
        // 100 give 8.
        int discount = Mathf.FloorToInt((float)data.reduce_buy_gold / data.max_gold * 10);
        return discount;
    }

    public string GetDiscountString(int id)
    {
        cfg_vip_shop data = GetData(id);
        // Floors the share taken off as a percentage. For example, max_gold 100 and
        // reduce_buy_gold 80 give "-20%".
        string discountStr = "-" + Mathf.FloorToInt((data.max_gold- data.reduce_buy_gold) / (float)data.max_gold * 100) + "%";
        return discountStr;
    }

    public string GetDiscountStringWithInc(int id,int count)
    {
        cfg_vip_shop data = GetData(id);
        var olddiscount= (data.max_gold - data.reduce_buy_gold) / (float)data.max_gold;
        // Returns null when count is not below the base discount fraction, which is (max_gold -
        // reduce_buy_gold) / max_gold.
        if (olddiscount-count<=0)
        {
            return null;
        }
        // Each step raises the price by gold_inc, counting count + 1 steps. For example, max_gold
        // 100, reduce_buy_gold 50, gold_inc 25 and count 0 give 1 - 75/100 = 0.25, which formats
        // as "-25%".
        float newproportion = 1- (data.reduce_buy_gold + data.gold_inc*(count+1)) / (float)data.max_gold;
        string discountStr = "-" + Mathf.FloorToInt(newproportion * 100) + "%";
        return discountStr;
    }

    public int GetBuyItemId(int id)
    {
        cfg_vip_shop data = GetData(id);
        // Only rows of type 1 or 4 expose buy_itemid; every other type returns -1.
        if (data.type == 1 || data.type == 4)
        {
            return data.buy_itemid;
        }
        return -1;
    }
    /// <summary>
    /// 是否打折
    /// </summary>
    public bool IsDiscount(int id, int lv)
    {
        // Integer division truncates toward zero, so lv 25 gives index 2, and only lv -10 or lower
        // returns false early. The method then compares entries index and index + 1 of
        // shop_lv_max_buy split on '|', and returns true when the later entry is larger.
        int index = lv / 10;
        if (index < 0)
        {
            return false;
        }
        cfg_vip_shop data = GetData(id);
        string[] str = data.shop_lv_max_buy.Split('|');
        if (int.Parse(str[index]) < int.Parse(str[index + 1]))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 获得下一个礼包
    /// </summary>
    public cfg_vip_shop GetNextGift(int shopLv)
    {
        cfg_vip_shop ret = new cfg_vip_shop();

        // Only intimacy values below 151 are considered. Among them, the type 1 row with the
        // smallest value strictly above shopLv wins; for example, shopLv 3 with values 5, 4 and 10
        // picks 4.
        int level = 151;
        int leastLv = 0;

        foreach (KeyValuePair<int, cfg_vip_shop> kv in _data)
        {
            if (kv.Value.type == 1)
            {
                leastLv = GetIntimacy(kv.Value.id);
                if (leastLv > shopLv && leastLv < level)
                {
                    level = leastLv;
                    ret = kv.Value;
                }
            }
        }
        // The id check tells a real match apart from the placeholder row, so the method returns
        // null when nothing was found.
        if (ret.id > 0)
        {
            return ret;
        }
        return null;
    }
    /// <summary>
    /// 获得亲密度
    /// </summary>
    public int GetIntimacy(int id)
    {
        cfg_vip_shop data = GetData(id);
        if (data != null)
        {
            if (!string.IsNullOrEmpty(data.condition))
            {
                // Takes the part after '|' in the first comma-separated entry. For example,
                // "1|5,2|3" gives 5. A null or empty condition gives -1.
                string[] condition = data.condition.Split(',');
                return int.Parse(condition[0].Split('|')[1]);
            }
            else
            {
                return -1;
            }
        }
        return -1;
    }

    public List<int> GetGiftIdsWithLevel(int lv)
    {
        List<int> temp = new List<int>();
        foreach (KeyValuePair<int, cfg_vip_shop> kv in _data)
        {
            var data = GetData(kv.Value.id);
            // Rows without a condition report -1, so they are included whenever lv is -1 or
            // higher.
            if (data.type == 1 && GetIntimacy(data.id) <= lv)
            {
                temp.Add(data.id);
            }
        }
        return temp;
    }
}

#endregion
