/*
 * Shows a ship's reform (upgrade) popup. OnShow builds an all-zero GrowInfo for a ship that cannot
 * advance. Otherwise it asks the server for the ship's stats after an upgrade and stores the
 * per-stat differences. Refresh then draws the star and quality, the blueprint count and the
 * attributes. StartReform checks level, cap and blueprints before ShipYard.ReformShip; its
 * callback deducts blueprints, redraws and broadcasts. The ShipStarLvChanged listener calls OnShow
 * again, so each reform fetches a new growth preview.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _D_Top_ShipReform : Dialog
{
    /// <summary>
    /// Filled by GetComponentsInChildren in child order; RefreshAttribute indexes 0 to 3, so each
    /// container needs at least four Text children.
    /// </summary>
    public Text[] _TextCurrentAttri;
    public Text[] _TextUpAttributes;
    private Text _textShipClipName;
    private Text _textShipClip;
    private Text _textNeedShipClip;
    private Image _needShipClipImage;
    private Text _shipStar;
    private Text _nextShipStar;
    private Image _shipImg;
    private Image _shipBgImg;
    private Image _nextShipImg;
    private Image _nextShipBgImg;
    private Button _btnStart;
    private Button _btnAdd;
    private GameObject _img_arrow;
    private GameObject _obj2;

    private int _ShipId;
    /// <summary>
    /// Set by RefreshBluePrint and later subtracted locally when a reform succeeds.
    /// </summary>
    private int ReformNeedPickNum;
    private GrowInfo growInfo;

    //质变
    private int ori_qua, next_qua;

    public void OnShow(int shipId)
    {
        _ShipId = shipId;
        
        var shipInfo = Uinfo.Instance.ShipYard.FindShip(_ShipId);
        // A ship with the disable flag, or with both quality and star at their maximum, gets zero
        // growth, so every attribute line reads MAX and the start button is hidden.
        if ((shipInfo.disable_update_star == 1) || (shipInfo.qua == shipInfo.GetMaxQua() && shipInfo.star_lv == shipInfo.max_star_lv))
        {
            growInfo = new GrowInfo();
            Refresh();
        }
        else
            Rpc.Send("getShipDetailAfterUpgrade", Json.ToJsonString(shipInfo.ship_id), (P_ShipInfo data) =>
            {
                growInfo = new GrowInfo(shipInfo, data);
                Refresh();
            });
    }

    private void Refresh()
    {
        RefreshStarQuality();
        RefreshBluePrint();
        RefreshAttribute();
        ExposedUI.Expose(new S_ModifyConfirmButton(_btnStart, Uinfo.Instance.ShipYard.FindShip(_ShipId)));
    }

    public void RefreshStarQuality()
    {
        var info = Uinfo.Instance.ShipYard.FindShip(_ShipId);
        if (info == null)
            return;
        var shipStarLv = 0;
        var nextShipStarLv = 0;
        ori_qua = info.qua;
        next_qua = info.qua;
        if (info.disable_update_star != 1)
        {
            // At maximum star level the next panel shows star index 0 and quality plus one,
            // clamped to the range 1 to max. For example, quality 3 with max 5 gives 4, and
            // quality 5 stays 5.
            if (info.star_lv == info.max_star_lv)//不具备星级强化
            {
                //当前显示 最大星级
                shipStarLv = info.star_lv;
                nextShipStarLv = 0;
                next_qua = Mathf.Clamp(info.qua + 1, 1, info.GetMaxQua());
            }
            else
            {
                shipStarLv = info.star_lv;
                nextShipStarLv = info.star_lv + 1;
            }
        }

        // Constans.ReformNum is indexed by star level. Index 0 is used for the next panel when no
        // further star exists, or for both panels when upgrades are disabled.
        _shipStar.text = string.Format("<Color={1}>{0}{2}</Color>", Cfg.Ship.GetShipName(info.ship_id), _ColorConfig.GetQuaColorText(ori_qua), Constans.ReformNum[shipStarLv]);
        _nextShipStar.text = string.Format("<Color={1}>{0}{2}</Color>", Cfg.Ship.GetShipName(info.ship_id), _ColorConfig.GetQuaColorText(next_qua), Constans.ReformNum[nextShipStarLv]);
        _shipImg.sprite = Cfg.Ship.GetShipIcon(info.ship_id, info.star_lv);
        _nextShipImg.sprite = Cfg.Ship.GetShipIcon(info.ship_id, next_qua);
        _shipBgImg.sprite = Cfg.Ship.GetShipQuaIcon(ori_qua);
        _nextShipBgImg.sprite = Cfg.Ship.GetShipQuaIcon(next_qua);
    }

    //属性相关
    private void RefreshAttribute()
    {
        // Returns when the dialog is not shown, because ShipAttributeChanged can fire while it is
        // closed.
        if (!DialogManager.IsDialogShown("_D_Top_ShipReform"))
            return;
        var info = Uinfo.Instance.ShipYard.FindShip(_ShipId);

        int dmg = Uinfo.Instance.ShipYard.GetWeaponDmg(info);
        _TextCurrentAttri[0].text = string.Format(Lang.Get("火力强度成长") + "：<Color=#ffff66ff>{0}</Color>", dmg);
        _TextCurrentAttri[1].text = string.Format(Lang.Get("护盾抗性成长") + "：<Color=#ffff66ff>{0}</Color>", info.shield);
        _TextCurrentAttri[2].text = string.Format(Lang.Get("防空性能成长") + "：<Color=#ffff66ff>{0}</Color>", info.anti_aircraft);
        _TextCurrentAttri[3].text = string.Format(Lang.Get("士兵载量成长") + "：<Color=#ffff66ff>{0}</Color>", info.hp_max);

        // _obj2, the arrow and the start button are set by every SetTextAtt call, so their final
        // state is whatever the hp_max call set.
        SetTextAtt(_TextUpAttributes[0], growInfo.atk);
        SetTextAtt(_TextUpAttributes[1], growInfo.shield);
        SetTextAtt(_TextUpAttributes[2], growInfo.anticraft);
        SetTextAtt(_TextUpAttributes[3], growInfo.hp_max);
    }

    private void SetTextAtt(Text t, int n)
    {
        // Only a positive gain shows "+n"; zero or a negative difference shows "MAX".
        if (n > 0)
        {
            _obj2.SetActive(true);
            _img_arrow.gameObject.SetActive(true);
            _btnStart.gameObject.SetActive(true);

            t.text = "+" + n;
        }
        else
        {
            _obj2.SetActive(false);
            _img_arrow.gameObject.SetActive(false);
            _btnStart.gameObject.SetActive(false);

            t.text = "MAX";
        }
    }

    //蓝图相关的
    private void RefreshBluePrint()
    {
        var shipData = Uinfo.Instance.ShipYard.FindShip(_ShipId);

        // The count needed for the next star level is kept in ReformNeedPickNum, so the later
        // deduction uses the same figure that was shown.
        var needNum = Cfg.Ship.GetNextLvPickNum(shipData.ship_id, shipData.star_lv);
        ReformNeedPickNum = needNum;
        var item = Uinfo.Instance.Bag.GetItem(Cfg.Ship.GetPlayerShipData(shipData.ship_id).itemid);
        // A missing bag entry counts as zero blueprints.
        var itemCount = item == null ? 0 : item.count;
        var shipPickId = Cfg.Ship.GetPlayerShipData(_ShipId).itemid;
        _needShipClipImage.sprite = Cfg.Item.GetItemIcon(shipPickId);
        _textShipClipName.text = Cfg.Item.GetItemName(Cfg.Ship.GetPlayerShipData(shipData.ship_id).itemid);
        _textShipClip.text = GLobal.NumFormat(itemCount);
        _textNeedShipClip.text = needNum.ToString();
        // When short, the count turns red and the add button appears as a way to get more.
        if (itemCount < needNum)
        {
            _textShipClip.color = Color.red;
            _btnAdd.gameObject.SetActive(true);
        }
        else
        {
            _textShipClip.color = Color.white;
            _btnAdd.gameObject.SetActive(false);
        }
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        EventCenter.Instance.ShipAttributeChanged.AddListener(RefreshAttribute);
        // Calling OnShow again fetches a new growth preview for the new star level.
        EventCenter.Instance.ShipStarLvChanged.AddListener(() =>
        {
            OnShow(_ShipId);
        });
        EventCenter.Instance.UpdatePlayerItem.AddListener(RefreshStarQuality);
        _btnAdd.onClick.AddListener(ToGetShipPick);
        _btnStart.onClick.AddListener(() => StartReform(_ShipId));
    }

    /// <summary>
    /// Plays sound 13, waits one second, then plays sound 15.
    /// </summary>
    private System.Collections.IEnumerator StartSoundEffect()
    {
        Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 13, 1, 0, 1, true);
        yield return new _WaitForSeconds(1);
        Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 15, 1, 0, 1, true);
    }

    private void StartReform(int shipid)
    {
        // Checks run in order: commander unlock level, the disable flag, the full cap, then
        // blueprint count. The first one that fails shows its alert and stops.
        if (Uinfo.Instance.Player.Info.ulevel < Uinfo.Instance.ShipYard.UnlockReformLv)
        {
            Alert.Ok(Lang.Get("指挥官等级 {0} 级开启"), Uinfo.Instance.ShipYard.UnlockReformLv);
            return;
        }
        var shipInfo = Uinfo.Instance.ShipYard.FindShip(shipid);
        if (shipInfo.disable_update_star == 1)
        {
            Alert.Ok(Lang.Get("战舰已升到顶型"));
            return;
        }
        if (shipInfo.qua == shipInfo.GetMaxQua() && shipInfo.star_lv == shipInfo.max_star_lv)
        {
            Alert.Ok(Lang.Get("战舰已升至顶级"));
            return;
        }

        var nextLvNeedNum = Cfg.Ship.GetNextLvPickNum(shipInfo.ship_id, shipInfo.star_lv);
        //蓝图
        var item = Uinfo.Instance.Bag.GetItem(Cfg.Ship.GetPlayerShipData(shipInfo.ship_id).itemid);
        var itemCount = item == null ? 0 : item.count;
        if (itemCount < nextLvNeedNum)
        {
            Alert.Ok(Lang.Get("零件不足，前往造舰或展开基地战有几率得到战舰零件"));
            return;
        }

        // In the callback, a quality change is broadcast first. The blueprints are then deducted
        // locally, for example 35 held minus 20 needed leaves 15, before RefreshBluePrint redraws.
        // The star-level broadcast then triggers OnShow for a new preview.
        Uinfo.Instance.ShipYard.ReformShip(_ShipId, () =>
        {
            var data = Cfg.Ship.GetPlayerShipData(_ShipId);
            if (ori_qua != next_qua)
            {
                EventCenter.Instance.ShipQuaChanged.Broadcast();
                Uinfo.Instance.ShipYard.RefreshAllShowTechClone();
            }

            Uinfo.Instance.AddItem(data.itemid, -ReformNeedPickNum, false);
            RefreshBluePrint();
            EventCenter.Instance.ShipStarLvChanged.Broadcast();
            EventCenter.Instance.ShipAttributeChanged.Broadcast();
            StartCoroutine(StartSoundEffect());
        });
    }

    private void ToGetShipPick()
    {
        var shipInfo = Uinfo.Instance.ShipYard.FindShip(_ShipId);
        // The quick-get dialog gets the blueprint id and the next-level count. Its callback closes
        // the airship, fleet and reform dialogs if any of them are open.
        var shipPick = Cfg.Ship.GetPlayerShipBlueprint(_ShipId);

        DialogManager.Show<_D_QuickGetProp>().OnShowDrawing(shipPick, Cfg.Ship.GetNextLvPickNum(shipInfo.ship_id, shipInfo.star_lv), () =>
        {
            if ((JDBehaviour)DialogManager.GetInstanceOfDialog<_D_Airship>())
            {
                DialogManager.GetInstanceOfDialog<_D_Airship>().Close();
            }
            if ((JDBehaviour)DialogManager.GetInstanceOfDialog<_D_Fleet>())
            {
                DialogManager.GetInstanceOfDialog<_D_Fleet>().Close();
            }
            if ((JDBehaviour)DialogManager.GetInstanceOfDialog<_D_Top_ShipReform>())
            {
                DialogManager.GetInstanceOfDialog<_D_Top_ShipReform>().Close();
            }
        });
        // This popup closes straight away, after the quick-get dialog has opened.
        DialogManager.GetInstanceOfDialog<_D_Top_ShipReform>().Close();
    }

    protected override void InitRef()
    {
        _TextCurrentAttri = transform.Find("Main/Level01").GetComponentsInChildren<Text>();
        _TextUpAttributes = transform.Find("Main/Level02").GetComponentsInChildren<Text>();
        _textShipClipName = transform.Find<Text>("Main/Inf/List01/ClipName");
        _textShipClip = transform.Find<Text>("Main/Inf/List01/HaveClip");
        _textNeedShipClip = transform.Find<Text>("Main/Inf/List01/NeedClip");
        _needShipClipImage = transform.Find<Image>("Main/Inf/List01/Icon/Image");
        _shipStar = transform.Find<Text>("Main/ships/Bg1/Icon/Text");
        _nextShipStar = transform.Find<Text>("Main/ships/Bg2/Icon/Text");
        _shipImg = transform.Find<Image>("Main/ships/Bg1/Icon/ImageIcon");
        _shipBgImg = transform.Find<Image>("Main/ships/Bg1/Icon/ImageBg");
        _nextShipImg = transform.Find<Image>("Main/ships/Bg2/Icon/ImageIcon");
        _nextShipBgImg = transform.Find<Image>("Main/ships/Bg2/Icon/ImageBg");
        _btnStart = transform.Find<Button>("Main/Button");
        _btnAdd = transform.Find<Button>("Main/Inf/List01/Button");
        _img_arrow = transform.Find<Transform>("Main/Img_arrow").gameObject;
        _obj2 = transform.Find<Transform>("Main/ships/Bg2").gameObject;
    }
}

/// <summary>
/// Holds the per-stat gain an upgrade gives, as after-upgrade minus before-upgrade. The empty
/// constructor leaves every gain at zero, which the dialog shows as MAX.
/// </summary>
public class GrowInfo
{
    public string weapon;
    public int atk;
    public int shield;
    public int anticraft;
    public int hp_max;

    public GrowInfo()
    {

    }

    public GrowInfo(P_ShipInfo ori, P_ShipInfo now)
    {
        // For example, firepower going from 120 to 135 gives atk 15.
        atk = now.GetFirePower() - ori.GetFirePower();
        shield = now.shield - ori.shield;
        anticraft = now.anti_aircraft - ori.anti_aircraft;
        hp_max = now.hp_max - ori.hp_max;
    }
}
