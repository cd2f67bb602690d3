/*
 * Top city menu that shows the player's resources, gold, power, name, level, exp, u_tili and
 * soldier count, and opens the player info and pay dialogs. Awake finds every widget by path,
 * publishes Instance and subscribes to EventCenter; Start then attaches the canvas to the menu
 * camera and fills every display once from Uinfo. After that each display is redrawn only by its
 * own event. Some menu entries are hidden until IconOpen reports them unlocked by player level or
 * by main-mission progress, and FindIconById maps an icon id to the widget whose parent is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class _CityMenu : JDBehaviour
{
    [SerializeField]
    [Tooltip("金属资源数量文字")]
    private Text _textMetal;
    [SerializeField]
    [Tooltip("晶体资源数量文字")]
    private Text _textCrystal;
    [SerializeField]
    [Tooltip("能源资源数量文字")]
    private Text _textEnergy;
    [SerializeField]
    [Tooltip("宇宙币资源数量文字")]
    private Text _textGold;
    [SerializeField]
    [Tooltip("战斗力")]
    private Text _textPower;
    [SerializeField]
    [Tooltip("姓名")]
    private Text _textName;
    [SerializeField]
    [Tooltip("等级")]
    private Text _textLv;
    [SerializeField]
    [Tooltip("经验槽")]
    private Slider _sliderExp;
    [SerializeField]
    [Tooltip("体力槽")]
    private Slider _sliderTili;
    [SerializeField]
    [Tooltip("主公界面按钮")]
    private Button _btnPlayerInfo;
    [SerializeField]
    [Tooltip("后备兵力")]
    private Text _textSoldierNum;
    [SerializeField]
    [Tooltip("支付界面按钮")]
    private Button _btnPay;
    [SerializeField]
    [Tooltip("玩家头像")]
    private Image _headIcon;

    /// 单例
    public static _CityMenu Instance = null;
    /// <summary>
    /// Widgets are resolved from fixed child paths, overwriting any serialized values, so renaming
    /// a node in the prefab breaks these lookups.
    /// </summary>
    public override void Awake()
    {
        _textMetal = transform.Find<Text>("Top/Nub/01/TextMetal", true);
        _textCrystal = transform.Find<Text>("Top/Nub/02/TextCrystal", true);
        _textEnergy = transform.Find<Text>("Top/Nub/03/TextEnergy", true);

        _textGold = transform.Find<Text>("Top/Money/TextGold", true);

        _textPower = transform.Find<Text>("Top/Force/TextPower", true);

        _textName = transform.Find<Text>("Top/User/TextName", true);
        _textLv = transform.Find<Text>("Top/User/TextLv", true);
        _sliderExp = transform.Find<Slider>("Top/User/Slider01", true);
        _sliderTili = transform.Find<Slider>("Top/User/Slider02", true);
        _btnPlayerInfo = transform.Find<Button>("Top/User/ButtonPlayerInfo", true);
        _textSoldierNum = transform.Find<Text>("Top/SoldierNub/TextSoldierNum", true);

        _btnPay = transform.Find<Button>("Top/Money/ButtonPay", true);

        _headIcon = transform.Find<Image>("Top/User/Head", true);
        Instance = this;
        InitButtons();
        InitEvents();
    }

    private void InitEvents()
    {
        EventCenter.Instance.UpdateGold.AddListener(RefreshGold);
        EventCenter.Instance.UpdateResInfo.AddListener(RefreshRes);
        EventCenter.Instance.UpdatePlayerExp.AddListener(RefreshExp);
        EventCenter.Instance.PlayerLvUp.AddListener(RefreshLv);
        EventCenter.Instance.UpdatePlayerTili.AddListener(RefreshTili);
        EventCenter.Instance.UpdatePlayerName.AddListener(RefreshName);
        EventCenter.Instance.UpdatePlayerPhoto.AddListener(RefreshPhoto);
        EventCenter.Instance.UpdatePlayerPower.AddListener(RefreshPower);
        EventCenter.Instance.UpdateSoldierNum.AddListener(RefreshSoldierNum);
        EventCenter.Instance.LoadingFinish.AddListener(InitCheckIconOpen);
        // On level-up, IconOpen gets the new level first, and only then is asked which icons that
        // level unlocks. Each unlocked icon's parent is activated; icons are never hidden here.
        EventCenter.Instance.PlayerLvUp.AddListener(() =>
        {
            Cfg.IconOpen.CurrentPlayerLv = Uinfo.Instance.Player.Info.ulevel;
            var unlockIconIDList = Cfg.IconOpen.CheckUnlockIconByLv();
            for (var i = 0; i < unlockIconIDList.Count; i++)
            {
                var iconID = unlockIconIDList[i];
                var icon = FindIconById(iconID);
                if (icon != null)
                {
                    icon.transform.parent.gameObject.SetActive(true);
                }
            }
        });

        EventCenter.Instance.MissionGotReward.AddListener((mid) =>
        {
            // Only main-type missions advance the unlock sequence; rewards from other mission
            // types are ignored.
            if (Cfg.Mission.GetMissionType(mid) == (int)MissionType.Main)
            {
                Cfg.IconOpen.CurrentMissionSeq = Cfg.Mission.GetMissionShowSeq(mid, 9999);
                var unlockIconIDList = Cfg.IconOpen.CheckUnlockIconByMid();
                for (var i = 0; i < unlockIconIDList.Count; i++)
                {
                    var iconID = unlockIconIDList[i];
                    var icon = FindIconById(iconID);
                    if (icon != null)
                    {
                        icon.transform.parent.gameObject.SetActive(true);
                    }
                }
            }
        });
    }

    /// <summary>
    /// Runs once loading finishes. It rebuilds the whole unlock state, then sets each icon's parent
    /// active or inactive for ids 1 through IconSoldier, so ids above IconSoldier are not touched
    /// here.
    /// </summary>
    private void InitCheckIconOpen()
    {
        Cfg.IconOpen.CheckAllUnlockIcons();

        for (var i = 1; i <= (int)IconTag.IconSoldier; i++)
        {
            var icon = FindIconById(i);
            if (icon != null)
            {
                icon.transform.parent.gameObject.SetActive(Cfg.IconOpen.IsUnlock(i));
            }
        }
    }

    /// <summary>
    /// Returns null for any id without a case, and every caller checks for that.
    /// </summary>
    public GameObject FindIconById(int iconId)
    {
        switch (iconId)
        {
            case (int)IconTag.IconCrysal:
                return _textCrystal.gameObject;
            case (int)IconTag.IconMetal:
                return _textMetal.gameObject;
            case (int)IconTag.IconEnergy:
                return _textEnergy.gameObject;
            case (int)IconTag.IconSoldier:
                return _textSoldierNum.gameObject;
            case (int)IconTag.PlayerHeadButton:
                return _btnPlayerInfo.gameObject;
        }
        return null;
    }


    private void RefreshGold()
    {
        // Gold is shown as the raw number, while resources and soldiers go through
        // GLobal.NumFormat.
        _textGold.text = Uinfo.Instance.Player.Info.ugold + "";
    }

    private void RefreshSoldierNum()
    {
        _textSoldierNum.text = GLobal.NumFormat(Uinfo.Instance.Soldier.GetAllSoldierNum());
    }

    private void InitButtons()
    {
        _btnPlayerInfo.onClick.AddListener(delegate
        {
            DialogManager.Show<_D_PlayerInfo>().OnShow(-1);
        });

        //开启充值
        _btnPay.onClick.AddListener(delegate
        {
            DialogManager.Show<_D_Pay>().OnShow(0);
        });
    }

    /// <summary>
    /// Switches the canvas to ScreenSpaceCamera on the menu camera, then draws every display once,
    /// since the events only report later changes.
    /// </summary>
    public void Start()
    {
        var c = gameObject.GetComponent<Canvas>();
        c.renderMode = RenderMode.ScreenSpaceCamera;
        c.worldCamera = GameSceneLoading.Instance._menuCamera;
        var info = Uinfo.Instance.Res.Info;
        // Resource info may still be null at this point; RefreshRes then waits for the
        // UpdateResInfo event.
        if (info != null)
        {
            RefreshRes(info);
        }
        RefreshPower();
        RefreshName();
        RefreshLv();
        RefreshExp(0);
        RefreshTili();
        RefreshSoldierNum();
        RefreshPhoto();
        RefreshGold();
    }

    private void RefreshName()
    {
        _textName.text = Uinfo.Instance.Player.Info.uname;
    }

    private void RefreshPhoto()
    {
        _headIcon.sprite = Cfg.Role.GetHeadIcon(Uinfo.Instance.Player.Info.uphoto);
    }
    private void RefreshLv()
    {
        _textLv.text = "Lv." + Uinfo.Instance.Player.Info.ulevel;
    }

    /// <summary>
    /// The addedExp argument is not used; the bar shows uexp over the exp needed for the current
    /// level, e.g. 150 / 300 gives 0.5.
    /// </summary>
    private void RefreshExp(int addedExp)
    {
        var playerInfo = Uinfo.Instance.Player.Info;
        var needExp = Cfg.Role.GetNeedExp(playerInfo.ulevel);
        _sliderExp.normalizedValue = (float)playerInfo.uexp / needExp;

    }

    private void RefreshPower()
    {
        _textPower.text = Uinfo.Instance.Player.Info.upower.ToString();
    }

    private void RefreshTili()
    {
        // Treats 100 as the full bar, e.g. u_tili 60 gives 0.6.
        _sliderTili.normalizedValue = (float)Uinfo.Instance.Player.Info.u_tili / 100;
    }

    private void RefreshRes(P_ResInfo res)
    {
        _textMetal.text = GLobal.NumFormat(res.num_metal);
        _textCrystal.text = GLobal.NumFormat(res.num_crystal);
        _textEnergy.text = GLobal.NumFormat(res.num_energy);
    }

    /// <summary>
    /// Reuses an effect already attached to the icon's transform by showing it again; otherwise a
    /// new EffectCityMenuBtnClickable is constructed for that transform and tag.
    /// </summary>
    public void AddEffectToIcon(int iconTag)
    {
        var iconTrans = FindIconById(iconTag);
        if (iconTrans == null)
        {
            return;
        }

        var sameEffect = EffectManager.FindEffectByTransform<EffectCityMenuBtnClickable>(iconTrans.transform);
        if (sameEffect != null)
        {
            sameEffect.ShowEffect();
        }
        else
        {
            sameEffect = new EffectCityMenuBtnClickable(iconTrans.transform, iconTag);
        }
    }

    /// <summary>
    /// Hides the effect only if one exists on the icon; unknown ids and icons without an effect do
    /// nothing.
    /// </summary>
    public void RemoveEffectFromIcon(int iconTag)
    {
        var iconTrans = FindIconById(iconTag);
        if (iconTrans == null)
        {
            return;
        }

        var sameEffect = EffectManager.FindEffectByTransform<EffectCityMenuBtnClickable>(iconTrans.transform);
        if (sameEffect != null)
        {
            sameEffect.HideEffect();
        }
    }
}
