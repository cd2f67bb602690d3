/*
 * Shows a countdown to the next VIP shop refresh on a City-view button and opens the mall dialog
 * when it is clicked. Awake finds the UI, registers City visibility, hooks the per-second tick and
 * asks VipShop for the refresh timestamp. When the countdown reaches zero, the tick handler asks
 * for a new timestamp. The button is visible only while building 7 is unlocked, and this is
 * rechecked whenever that building becomes active.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopReFreshTime : JDBehaviour
{
    [SerializeField]
    Button _goShop;
    [SerializeField]
    Text _time; //商城刷新时间
    /// <summary>
    /// Starts at 1, so until the first refresh callback sets it, any tick with ServerTimestamp of 1
    /// or more takes the refresh branch instead of showing a time.
    /// </summary>
    long _freshTime = 1;//读秒

    //初始化数据
    public override void Awake()
    {
        _goShop = transform.Find<Button>("Icon/Btn_Shop");
        _time = transform.Find<Text>("Icon/Btn_Shop/Text_ShopTime");
        // Create must run before CheckOpen, which looks up this BelowDialogVisibility with
        // GetBehaviour and toggles it.
        BelowDialogVisibility.Create(this.gameObject, "City");
        this.gameObject.GetComponent<Canvas>().worldCamera = GameSceneLoading.Instance._menuCamera;
        InitEvent();
        CheckOpen();
        Uinfo.Instance.VipShop.RefreshTime(() =>
        {
            _freshTime = Uinfo.Instance.VipShop.GetRefreshTs();
            _time.text = Lang.Get("商城") + " " + GLobal.TimeFormat(_freshTime - TimeManager.ServerTimestamp, false);
        });

        EventCenter.Instance.OnBuildingActive.AddListener((buildingPos) =>
        {
            if (buildingPos == 7)
            {
                CheckOpen();
            }
        });
    }


    void InitEvent()
    {
        TimeManager.Instance.TimePassSecond += (ts) =>
        {
            // Remaining seconds are _freshTime minus server time; e.g. a refresh at 1000 with the
            // time at 940 shows 60 seconds formatted.
            if (_freshTime - TimeManager.ServerTimestamp > 0)
            {
                _time.text = Lang.Get("商城") + " " + GLobal.TimeFormat(_freshTime - TimeManager.ServerTimestamp, false);
            }
            else
            {
                // Every tick that still sees zero or less makes another RefreshTime call, until a
                // callback moves _freshTime forward.
                Uinfo.Instance.VipShop.RefreshTime(() =>
                {
                    _freshTime = Uinfo.Instance.VipShop.GetRefreshTs();
                    _time.text = Lang.Get("商城") + " " + GLobal.TimeFormat(_freshTime - TimeManager.ServerTimestamp, false);
                });
            }
        };

        _goShop.onClick.AddListener(() =>
        {
            (DialogManager.Show<_D_Mall>() as _D_Mall).OnShow(1); //1代表商城界面
        });
    }

    void CheckOpen()
    {
        BelowDialogVisibility vis = BehaviourExtensions.GetBehaviour<BelowDialogVisibility>(this.gameObject);
        // Only the unlock state of building 7 decides visibility; the same check runs from Awake
        // and from the building-activation listener.
        if (Uinfo.Instance.Building.IsBuildingUnlock(7))
        {
            vis.SetActive(true);
        }
        else
        {
            vis.SetActive(false);
        }
    }
}
