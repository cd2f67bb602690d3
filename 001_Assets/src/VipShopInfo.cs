/*
 * Caches VIP shop data fetched over Rpc. Refresh stores the shop info and the sell list,
 * RefreshTime stores the refresh timestamp, and the getters return whatever was last stored.
 */
using System;
using System.Collections.Generic;

public class VipShopInfo : DataModel {
    private VShopInfo _shopInfo;

    public override void OnCreate() { }

    public void Refresh(Action callback = null)
    {
        Rpc.Send<VipShopStatus>("getVipShopInfo", null, delegate (VipShopStatus data) {
            _shopInfo = data.shop_info;
            _sellInfo = data.sell_info;
            if (callback != null)
                callback();
        });
    }

    public void RefreshTime(Action callback = null)
    {
        Rpc.Send<int>("getVipShopRefreshTs", null, delegate (int data) {
            ts = data;
            if (callback != null)
                callback();
        });
    }

    /// <summary>
    /// Changes only the cached shop_exp and relies on Refresh having stored shop info first.
    /// </summary>
    public void AddExp(int count)
    {
        _shopInfo.shop_exp += count;
    }

    public VShopInfo GetShopInfo()
    {
        return _shopInfo;
    }

    private List<P_VipShopInfo> _sellInfo;
    public List<P_VipShopInfo> GetSellInfo()
    {
        return _sellInfo;
    }

    public int GetRefreshTs()
    {
        return ts;
    }

    int ts;

    /// <summary>
    /// Splits shop_func on commas and skips empty pieces, e.g. "1,,3" with id 3 returns true. A
    /// non-numeric piece makes int.Parse throw.
    /// </summary>
    public bool IsFuncStart(int id)
    {
        var strs = _shopInfo.shop_func.Split(',');
        for (int i = 0; i < strs.Length; ++i)
        {
            if (!string.IsNullOrEmpty(strs[i]) && id == int.Parse(strs[i]))
                return true;
        }
        return false;
    }
}

public class VipShopStatus
{
    public VShopInfo shop_info;
    public List<P_VipShopInfo> sell_info;
}
