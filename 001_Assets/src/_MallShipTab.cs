/*
 * Ship shop tab with two draw panels, lower (_id1) and senior (_id2), and a third panel showing
 * progress toward the next locked ship. OnShow refreshes the ShipShop data, then calls UpdateUI
 * and UpdateTime. A per-second tick and the ShipShopUpdate event redraw the tab only while the
 * "_D_Mall" dialog is shown. UpdateUI first copies the two ids from the shop data, then updates
 * each panel, choosing free or paid buttons and cost icons from each entry's data.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _MallShipTab : TabViewBase
{
    private ObjectGroup _group1;
    private ObjectGroup _group2;
    private ObjectGroup _group3;

    /// <summary>
    /// Defaults used until InitData copies the real ids; UpdateTime returns early if either id is
    /// missing from DataDict.
    /// </summary>
    private int _id1 = 1;
    private int _id2 = 2;

    private Text _proText;
    private Slider _slider;
    private Text _shipText;
    private Text _tipText;

    private ShipShopInfo _data;
    /// <summary>
    /// Kr is the item id whose icon shows the price when the senior draw isn't covered by an owned
    /// item. MaxFreeCount is the number of free lower draws.
    /// </summary>
    private static int Kr = 10;
    private static int MaxFreeCount = 5;

    public override void OnCreate()
    {
        InitRef();
        InitListener();
    }

    void InitRef()
    {
        _group1 = transform.Find<ObjectGroup>("Main_01", true);
        _group2 = transform.Find<ObjectGroup>("Main_02", true);
        _group3 = transform.Find<ObjectGroup>("Main_03", true);

        _proText = transform.Find<Text>("Main_03/Slider/TextPro", true);
        _slider = transform.Find<Slider>("Main_03/Slider", true);
        _shipText = transform.Find<Text>("Main_03/text_ship", true);
        _tipText = transform.Find<Text>("Main_03/test_title_desc", true);
    }

    void InitListener()
    {
        // Free and paid buttons open the same dialog with the same shop type.
        _group1.Get<Button>("btn_cost").onClick.AddListener(() => { DialogManager.Show<_D_SpaceSales>().OnShow(MallShipType.Lower); });
        _group1.Get<Button>("btn_free").onClick.AddListener(() => { DialogManager.Show<_D_SpaceSales>().OnShow(MallShipType.Lower); });

        _group2.Get<Button>("btn_cost").onClick.AddListener(() => { DialogManager.Show<_D_SpaceSales>().OnShow(MallShipType.Senior); });
        _group2.Get<Button>("btn_free").onClick.AddListener(() => { DialogManager.Show<_D_SpaceSales>().OnShow(MallShipType.Senior); });

        // Ticks every second but only updates the countdowns while the mall dialog is shown.
        TimeManager.Instance.TimePassSecond += ts =>
        {
            if (DialogManager.IsDialogShown("_D_Mall"))
            {
                UpdateTime();
            }
        };

        EventCenter.Instance.ShipShopUpdate.AddListener(() =>
        {
            if (DialogManager.IsDialogShown("_D_Mall"))
            {
                UpdateUI();
                UpdateTime();
            }
        });

        EventCenter.Instance.PlayerLvUp.AddListener(() =>
        {
            // On level-up the shop data is refreshed with no callback, so this listener itself
            // redraws nothing.
            Uinfo.Instance.ShipShop.Refresh(null);
        });
    }

    public override void OnShow()
    {
        Uinfo.Instance.ShipShop.Refresh(()=>
        {
            UpdateUI();
            UpdateTime();
        });
    }

    void InitData()
    {
        _data = Uinfo.Instance.ShipShop;
        _id1 = _data.lowerId;
        _id2 = _data.seniorId;
    }

    void UpdateUI()
    {
        InitData();
        UpdateMain1();
        UpdateMain2();
        UpdateMain3();
    }

    void UpdateMain1()
    {
        var shopData = _data.DataDict[_id1];
        _group1.Get<Text>("text_reward").text = Cfg.ShipShop.GetDesc2(_id1);
        _group1.Get<Text>("text_reward").color = Cfg.ShipShop.GetDesc2Color(_id1);

        if (shopData.free)
        {
            _group1.Get<GameObject>("btn_free").SetActive(true);
            _group1.Get<GameObject>("btn_cost").SetActive(false);
            // Remaining free draws, e.g. drawFreeCount 2 shows 3/5.
            _group1.Get<Text>("text_free_count").text = string.Format(Lang.Get("免费次数 {0}/{1}"), MaxFreeCount - shopData.drawFreeCount, MaxFreeCount);
        }
        else
        {
            _group1.Get<GameObject>("btn_free").SetActive(false);
            _group1.Get<GameObject>("btn_cost").SetActive(true);
            _group1.Get<Text>("text_cost_count").text = "x1";
            _group2.Get<Image>("img_icon").sprite = Cfg.Item.GetItemIcon2(Uinfo.Instance.ShipShop.DataDict[_id1].itemId);
        }
    }

    void UpdateMain2()
    {
        var shopData = _data.DataDict[_id2];
        _group2.Get<Text>("text_reward").text = Cfg.ShipShop.GetDesc2(_id2);
        _group2.Get<Text>("text_reward").color = Cfg.ShipShop.GetDesc2Color(_id2);
        if (shopData.free)
        {
            _group2.Get<GameObject>("btn_free").SetActive(true);
            _group2.Get<GameObject>("btn_cost").SetActive(false);
            _group2.Get<Text>("text_free_count").text = "";
        }
        else
        {
            _group2.Get<GameObject>("btn_free").SetActive(false);
            _group2.Get<GameObject>("btn_cost").SetActive(true);

            // If the player owns the senior draw item, the cost is one of it; otherwise the price
            // is shown with the Kr icon.
            if (Uinfo.Instance.Bag.GetItemCount(Uinfo.Instance.ShipShop.DataDict[_id2].itemId) > 0)
            {
                _group2.Get<Text>("text_cost_count").text = "x1";
                _group2.Get<Image>("img_icon").sprite = Cfg.Item.GetItemIcon2(Uinfo.Instance.ShipShop.DataDict[_id2].itemId);
            }
            else
            {
                _group2.Get<Text>("text_cost_count").text = "" + Uinfo.Instance.ShipShop.GetPrice1(_id2);
                _group2.Get<Image>("img_icon").sprite = Cfg.Item.GetItemIcon2(Kr);
            }
        }
    }

    void UpdateMain3()
    {
        // The progress panel is shown only when the lock is active and GetNextId returns an id
        // other than -1.
        if (_data.IsLockActive())
        {
            var nextId = _data.GetNextId();
            if (nextId != -1)
            {
                _shipText.text = Cfg.ShipShop.GetDesc2(nextId);
                _tipText.text = Cfg.ShipShop.GetDesc1(nextId);
                _shipText.color = Cfg.ShipShop.GetDesc2Color(nextId);
                UpdateProgress();
                _group3.gameObject.SetActive(true);
            }
            else
            {
                _group3.gameObject.SetActive(false);
            }
        }
        else
        {
            _group3.gameObject.SetActive(false);
        }
    }

    void UpdateTime()
    {
        // Nothing is drawn until both shop entries exist, e.g. before the first refresh finishes.
        if (!Uinfo.Instance.ShipShop.DataDict.ContainsKey(_id1) || !Uinfo.Instance.ShipShop.DataDict.ContainsKey(_id2))
        {
            return;
        }

        var temp1 = Uinfo.Instance.ShipShop.DataDict[_id1];
        // The lower countdown is hidden when a free draw is ready or 5 free draws are used.
        if (temp1.free || temp1.drawFreeCount >= 5)
        {
            _group1.Get<GameObject>("text_time").SetActive(false);
        }
        else
        {
            _group1.Get<GameObject>("text_time").SetActive(true);
            // LeftTime is clamped at 0 so the countdown never shows a negative time.
            _group1.Get<Text>("text_time").text = string.Format(Lang.Get("{0} 后免费"), GLobal.TimeFormat((float)Math.Max(0, temp1.LeftTime), false));
        }

        var temp2 = Uinfo.Instance.ShipShop.DataDict[_id2];
        if (temp2.free)
        {
            _group2.Get<GameObject>("text_time").SetActive(false);
        }
        else
        {
            _group2.Get<GameObject>("text_time").SetActive(true);
            _group2.Get<Text>("text_time").text = string.Format(Lang.Get("{0} 后免费"), GLobal.TimeFormat((float)Math.Max(0, temp2.LeftTime), false));
        }
    }

    void UpdateProgress()
    {
        if (_data.IsLockActive())
        {
            // Lock progress divided by 100000 gives the slider value. The text is truncated to two
            // decimals, e.g. 12345 gives 0.12345, then 1234, then "12.34%".
            var pro = _data.GetLockPro()/100000.0f;
            _slider.value = pro;
            var proInt = (int)(pro*10000);
            _proText.text = string.Format("{0:F2}%", proInt/100.0);
        }
    }

    public override void OnClose()
    {

    }
}
