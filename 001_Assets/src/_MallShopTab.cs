/*
 * Shows the VIP shop tab: the intimacy level and its progress bar, a countdown to the next
 * restock, and the list of goods. OnCreate finds the widgets, restores the per-user "use
 * discounted goods" toggle, and subscribes to a per-second tick and a new-buff event.
 * GetVipShopInfo asks the shop data to refresh, and its callback stores the sell list and shop
 * state, then calls RefreshInfo, which draws the level and progress and then calls RefreshItems.
 * RefreshItems rebuilds the whole list: it may add a generated intimacy-gift entry first, then
 * adds the real goods sorted by config placement and filtered by type and the toggle.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

using UnityEngine.UI;

public class _MallShopTab : TabViewBase
{
    ListView _listView;
    Text _Intimacy;  // 亲密度
    Slider _intimacyProc;
    Text _intimacyProcText;
    Text _shopRefreshTime;   //商店刷新倒计时
    _SetFunctionEnable _useFirst;  // 是否使用优惠商品

    List<P_VipShopInfo> _infos;
    public VShopInfo _vipShopInfo;
    public bool useFirst;

    /// <summary>
    /// Set in OnCreate so other code can reach the live tab. `new` hides a member of the same name
    /// in the base class.
    /// </summary>
    new public static _MallShopTab _instance;
    /// <summary>
    /// Server timestamp of the next restock. The per-second tick compares it with
    /// TimeManager.ServerTimestamp.
    /// </summary>
    long RefreshTime;
    public override void OnCreate()
    {
        _Intimacy = transform.Find<Text>("Banner/Text_intimacy");
        _intimacyProc = transform.Find<Slider>("Banner/Slider_intimacyProc");
        _intimacyProcText = transform.Find<Text>("Banner/Slider_intimacyProc/Text_intimacyProcText");
        _shopRefreshTime = transform.FindText("Text");
        _useFirst = new _SetFunctionEnable(transform.Find("List/UseFirst"));
        var t = transform.Find<Transform>("Scroll View");
        _listView = ListView.Create<GoodsItem>(t);

        _instance = this;
        _infos = new List<P_VipShopInfo>();
        _vipShopInfo = new VShopInfo();

        // The key is prefixed with the user id so each account keeps its own setting. It defaults
        // to 1 (on) when never saved.
        useFirst = PlayerPrefs.GetInt(User.Uid + "useFirst", 1) == 1;

        // Both handlers save the choice and rebuild the list at once, so the filter in
        // RefreshItems takes effect without a new request.
        _useFirst.OnEnableClick(() =>
        {
            PlayerPrefs.SetInt(User.Uid + "useFirst", 1);
            useFirst = true;
            RefreshItems();
        }).OnDisableClick(() =>
        {
            PlayerPrefs.SetInt(User.Uid + "useFirst", 0);
            useFirst = false;
            RefreshItems();
        });
        _useFirst.SetDefaultState(useFirst);
        // While the restock time is still ahead, the tick shows the remaining time. Once it is
        // reached, each tick requests fresh shop data until a response brings a later RefreshTime.
        TimeManager.Instance.TimePassSecond += ts => { 
            if(RefreshTime - TimeManager.ServerTimestamp > 0)
            {
                _shopRefreshTime.text = Lang.Get("商城下一批货物到达") + "  " +
                    GLobal.TimeFormat(RefreshTime - TimeManager.ServerTimestamp); 
            }
            else
            {
                GetVipShopInfo();
            }          
        };
        EventCenter.Instance.GetNewBuff.AddListener(RefreshItems);     //监听 新的 Buff;
    } 

    public override void OnShow()
    {
        // A vertical normalized position of 1 is the top of the scroll view.
        _listView.ScrollRect.verticalNormalizedPosition = 1;
        GetVipShopInfo();
    }

    //刷新信息
    public void RefreshInfo()
    {
        _Intimacy.text = Lang.Get("亲密度") + " Lv." + _vipShopInfo.shop_level;//亲密度
        // The bar fills toward the experience needed for the next level. Both values are cast to
        // float so the result is a fraction, e.g. 30/120 gives 0.25 instead of integer 0.
        int max_exp = Cfg.Shop.GetExp(_vipShopInfo.shop_level+1);
        _intimacyProcText.text = _vipShopInfo.shop_exp + "/" + max_exp;
        _intimacyProc.value = (float)_vipShopInfo.shop_exp / (float)max_exp;
        RefreshItems();
    }


    //刷新物品
    public void RefreshItems()
    {
        // The list is cleared first because every refresh re-adds all entries.
        _listView.Clear();
        //添加“亲密度礼物”
        bool introduce = true;
        var giftIds = Cfg.VipShop.GetGiftIdsWithLevel(_vipShopInfo.shop_level);
        // Any sell entry of type 1 suppresses the generated gift entry.
        foreach (var i in _infos)
        {
            if (i.type == 1)
            {
                introduce = false;
            }
        }
        // buy_gift holds comma-separated ids of gifts already bought. The entry stays only if
        // every gift id for the current level is in it, e.g. gifts [101,102] with "101" drops it,
        // while "101,102" keeps it. An empty buy_gift leaves introduce unchanged.
        if (introduce && !string.IsNullOrEmpty(_vipShopInfo.buy_gift))
        {
            var buyIds = _vipShopInfo.buy_gift.Split(',');
            var buyIds_int = new int[buyIds.Length];
            for (int j = 0; j < buyIds.Length; j++)
            {
                buyIds_int[j] = int.Parse(buyIds[j]);
            }
            for (int j = 0; j < giftIds.Count; j++)
            {
                if (!buyIds_int.Contains(giftIds[j]))
                {
                    introduce = false;
                    break;
                }
            }
        }

        if (introduce)
        {
            var cfg_vipshop = Cfg.VipShop.GetNextGift(_vipShopInfo.shop_level);
            if (cfg_vipshop != null)
            {
                // Builds a synthetic entry of type -1 with zero counts. It is added before the
                // sorted goods, so it always appears at the top.
                P_VipShopInfo tempInfo = new P_VipShopInfo()
                {
                    id = cfg_vipshop.id,
                    type = -1,
                    reduce_buy = 0,
                    normal_buy = 0,
                    enable_reduce = 0,
                    sell_itemid = cfg_vipshop.itemid,
                    sell_count = 0,
                    max_buy = 0
                };
                var itemGo = _listView.AddItem<GoodsItem>();
                itemGo.RefreshItem(tempInfo);
            }
        }
        // OrderBy is deferred, so arrangedInfo is sorted again each time it is enumerated,
        // including in the inner loop below.
        var arrangedInfo = _infos.OrderBy(a => Cfg.VipShop.GetPlace(a.id));     //根据cfg表中Id的顺序排序显示

        //添加  _infos列表里的物品
        foreach (var info in arrangedInfo)
        {
            // Entries whose max_buy is 0 are not shown.
            if (info.max_buy != 0)
            {
                if (info.type == 1 || info.type == 2 || info.type == 5 || info.type == -1)     //每日优惠礼物(1) , 分组物品(2), 精选物品(5), 限时礼物(-1)  一定显示
                {
                    var itemGo = _listView.AddItem<GoodsItem>();
                    itemGo.RefreshItem(info);
                }
                else if (useFirst)       //使用优惠商品
                {
                    if (info.type == 3)
                    {
                        // If the type-3 goods name a group item id that exists in the list, that
                        // entry is shown in place of the type-3 entry. Otherwise the type-3 entry
                        // itself is shown.
                        var gItemId = Cfg.VipShop.GetGroupItemId(info.id);
                        if (gItemId != -1)
                        {
                            var isOn = true;
                            foreach (var j in arrangedInfo)
                            {
                                if (j.id == gItemId)
                                {
                                    var itemGo = _listView.AddItem<GoodsItem>();
                                    itemGo.RefreshItem(j);
                                    isOn = false;
                                    break;
                                }
                            }
                            if (isOn)
                            {
                                var itemGo = _listView.AddItem<GoodsItem>();
                                itemGo.RefreshItem(info);
                            }
                        }
                        else
                        {
                            var itemGo = _listView.AddItem<GoodsItem>();
                            itemGo.RefreshItem(info);
                        }
                    }
                }
                else if (info.type != 4)        // 基本的(Vip) 物品
                {
                    var itemGo = _listView.AddItem<GoodsItem>();
                    itemGo.RefreshItem(info);
                }
            }
        }
    }

    //关闭
    public override void OnClose()
    {

    }

    //获取信息
    public void GetVipShopInfo()
    {
        // The fields are replaced only inside the callback, so the list is redrawn only after the
        // refresh completes.
        Uinfo.Instance.VipShop.Refresh(() =>
        {
            _infos = Uinfo.Instance.VipShop.GetSellInfo();
            _vipShopInfo = Uinfo.Instance.VipShop.GetShopInfo();
            RefreshTime = (int)Uinfo.Instance.VipShop.GetShopInfo().refresh_ts;
            // The countdown text is set here so it does not wait for the next tick.
            _shopRefreshTime.text = Lang.Get("商城下一批货物到达") + "  " +
                GLobal.TimeFormat(RefreshTime - TimeManager.ServerTimestamp);

            RefreshInfo();
        });
    }
}

/// <summary>
/// Shop state copied from the refresh response. RefreshItems parses buy_gift as a comma-separated
/// id list.
/// </summary>
public class VShopInfo
{
    public int uid;
    public long refresh_ts;     //刷新的Timestamp
    public int shop_level;      //亲密等级
    public int shop_exp;        //亲密度
    public int need_refresh;    //需要刷新
    public string buy_gift;     //已经购买的  亲密等级 礼物
    public string buy_rmb_gift;      //已经购买的  RMB  商品
    public string shop_func;         //商店拥有的功能  可见性  1 是可见 
}
