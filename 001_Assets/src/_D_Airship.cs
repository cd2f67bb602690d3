/*
 * Drives a full-screen ship detail dialog. OnShow stores the ship id and fills in the name, level,
 * stats, reform progress, tech-clone bonuses and the fifteen equipment slots from ship yard data.
 * Listeners registered in OnCreate re-run the matching refresh when ship, item, resource or player
 * events fire. Each refresh looks the ship up again through _shipId, so that field must be set
 * before any of them run. The slot grid decides, position by position, whether a slot holds
 * equipment, is open, is next to unlock or is locked. The reform notice corner is rechecked one
 * frame later, so a burst of events collapses into a single check.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;
using UnityEngine.UI;

public class _D_Airship : Dialog
{
    public Text _TextQua;
    public Text _TextLevel;
    private Button _btnReform;  // btn reform
    /// <summary>
    /// This is the GameObject of the same Text_Free node that _reformTextFree reads, so toggling
    /// either one shows or hides the same text.
    /// </summary>
    private GameObject _btnLockReform; // reform the txt which is unlock by lv
    private GameObject _effectShipReform;
    // Shipupgrade
    private Text _reformLv;
    /// <summary>
    /// Max slot size for ship
    /// </summary>
    private readonly int MAX_EQUIP_NUM = 15;
    /// <summary>
    /// InitEquips treats index i as layout position i. The array literal lists the Equip01..Equip03
    /// children in a non-sequential child order to give that mapping.
    /// </summary>
    private _ShipEquipItem[] _equipItems;

    // attribute
    private Text TextShipName;
    private Text TextWeponName;
    private Text TextAtkRate;
    private Text TextPointDefense;
    private Text TextWeponPower;
    private Text TextShield;
    private Text TextHp;
    private Text TextBattlePower;
    private Slider _lvSlider;
    private Text TextTechClonePower;
    private Text TextTechCloneShield;
    private Text TextTechCloneHp;
    private Text TextTechCloneAntiAir;
    private Button BtnOpenTechClone;
    private GameObject TipTechClone;

    private Slider _reformSlider;
    private Text _lvText;
    private Text _reformText;
    private Text _reformTextFree; // show when has not unlocked

    // ev
    private _UpgradeShipLv _upgradeShipLv;
    private TouchRotate _touchRotate;

    // data
    private int _shipId;

    public static _D_Airship Instance;

    /// <summary>
    /// Maps layout position to equipment and is rebuilt on each InitEquips call. Slot click
    /// handlers read it when clicked, so they see the latest rebuild rather than the one they were
    /// created in.
    /// </summary>
    private readonly Dictionary<int, P_ShipEquip> Dic = new Dictionary<int, P_ShipEquip>();

    protected override void InitRef()
    {
        _upgradeShipLv = new _UpgradeShipLv(transform.Find("_D_Airship02/Inf/Inf_01/UpgradeShipLv"));
        _touchRotate = new TouchRotate(transform.Find("_D_Airship02/TouchPanel"));

        _TextQua = transform.Find<Text>("_D_Airship02/Inf/Inf_02/N/Text_N");
        _TextLevel = transform.Find<Text>("_D_Airship02/Inf/Inf_01/Lv/Text_Lv");
        _btnReform = transform.Find<Button>("_D_Airship02/Inf/Inf_03/Button");
        _btnLockReform = transform.Find("_D_Airship02/Inf/Inf_03/Text_Free").gameObject;
        _effectShipReform = transform.Find("_D_Airship02/Inf/Inf_03/corner").gameObject;
        _reformLv = transform.Find<Text>("_D_Airship02/Text/Text");
        _equipItems = new _ShipEquipItem[] {
            new _ShipEquipItem(this.transform.Find("_D_Airship02/Equip/Equip01/02")),
            new _ShipEquipItem(this.transform.Find("_D_Airship02/Equip/Equip01/04")),
            new _ShipEquipItem(this.transform.Find("_D_Airship02/Equip/Equip01/03")),
            new _ShipEquipItem(this.transform.Find("_D_Airship02/Equip/Equip01/01")),
            new _ShipEquipItem(this.transform.Find("_D_Airship02/Equip/Equip01/05")),

            new _ShipEquipItem(this.transform.Find("_D_Airship02/Equip/Equip02/01")),
            new _ShipEquipItem(this.transform.Find("_D_Airship02/Equip/Equip02/02")),
            new _ShipEquipItem(this.transform.Find("_D_Airship02/Equip/Equip02/04")),
            new _ShipEquipItem(this.transform.Find("_D_Airship02/Equip/Equip02/05")),
            new _ShipEquipItem(this.transform.Find("_D_Airship02/Equip/Equip02/03")),

            new _ShipEquipItem(this.transform.Find("_D_Airship02/Equip/Equip03/03")),
            new _ShipEquipItem(this.transform.Find("_D_Airship02/Equip/Equip03/04")),
            new _ShipEquipItem(this.transform.Find("_D_Airship02/Equip/Equip03/05")),
            new _ShipEquipItem(this.transform.Find("_D_Airship02/Equip/Equip03/02")),
            new _ShipEquipItem(this.transform.Find("_D_Airship02/Equip/Equip03/01"))
        };

        // attribute
        TextShipName = transform.Find<Text>("_D_Airship02/AirShipText");
        TextWeponName = transform.Find<Text>("_D_Airship02/Arms/Text_Arms");
        TextAtkRate = transform.Find<Text>("_D_Airship02/Arms/Text");
        TextPointDefense = transform.Find<Text>("_D_Airship02/Inf/Inf_Text/Text_05");
        TextWeponPower = transform.Find<Text>("_D_Airship02/Inf/Inf_Text/Text_01");
        TextShield = transform.Find<Text>("_D_Airship02/Inf/Inf_Text/Text_02");
        TextHp = transform.Find<Text>("_D_Airship02/Inf/Inf_Text/Text_04");
        TextBattlePower = transform.Find<Text>("_D_Airship02/Inf/Title/Text");
        _lvSlider = transform.Find<Slider>("_D_Airship02/Inf/Inf_01/Slider");
        TextTechClonePower = transform.Find<Text>("_D_Airship02/Inf/Inf_02/Inf_Text/TextPower");
        TextTechCloneShield = transform.Find<Text>("_D_Airship02/Inf/Inf_02/Inf_Text/TextShield");
        TextTechCloneHp = transform.Find<Text>("_D_Airship02/Inf/Inf_02/Inf_Text/TextHp");
        TextTechCloneAntiAir = transform.Find<Text>("_D_Airship02/Inf/Inf_02/Inf_Text/TextAir");
        BtnOpenTechClone = transform.Find<Button>("_D_Airship02/Inf/Inf_02/Button");
        TipTechClone = transform.Find("_D_Airship02/Inf/Inf_02/corner").gameObject;

        _reformSlider = transform.Find<Slider>("_D_Airship02/Inf/Inf_03/Slider");
        _lvText = transform.Find<Text>("_D_Airship02/Inf/Inf_01/Slider/Text");
        _reformText = transform.Find<Text>("_D_Airship02/Inf/Inf_03/Slider/Text");
        _reformTextFree = transform.Find<Text>("_D_Airship02/Inf/Inf_03/Text_Free");

        // other
        BtnClose = transform.Find<Button>("_D_Airship02/CloseBtn/Button");
        BtnRecharge = transform.Find<Button>("_D_Airship02/Title_Main/Button");
        BtnHelp = transform.Find<Button>("_D_Airship02/Title_Main/Btn_Help");
    }

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void OnCreate()
    {
        Instance = this;
        helpType = HelpType.AirShip;
        // Listeners are added here rather than in OnShow, and they stay on EventCenter. For that
        // reason several refresh paths check whether the dialog is shown before doing work.
        InitEvents();
        // open tech clone dialog
        BtnOpenTechClone.onClick.AddListener(() =>
        {
            // The lambda reads _shipId when it is clicked, so the tech clone dialog opens for
            // whichever ship is current at that moment.
            DialogManager.Show<_D_Top_TechClone>().OnShow(_shipId);
        });
    }

    private void InitButtons()
    {
        SetReformListerner();
    }

    private void InitEvents()
    {
        // ShipLvChanged gets three listeners in this method: this one updates the level label, a
        // later one runs CheckOpenLevel, and another refreshes exp and the blank slots.
        EventCenter.Instance.ShipLvChanged.AddListener(() =>
        {
            var shipInfo = Uinfo.Instance.ShipYard.FindShip(_shipId);
            _TextLevel.text = string.Format("Lv.{0}", shipInfo.ship_lv);

        });
        EventCenter.Instance.ShipStarLvChanged.AddListener(CheckOpenLevel);
        EventCenter.Instance.ShipQuaChanged.AddListener(() =>
               {
                   var shipInfo = Uinfo.Instance.ShipYard.FindShip(_shipId);
                   _TextQua.text = string.Format("<Color={0}>{1}</Color>", _ColorConfig.GetQuaColorText(shipInfo.qua), Cfg.Ship.GetShipQuaNameAbbr(shipInfo.qua));
                   // The name is rebuilt in the same format as in OnShow, with a suffix taken from
                   // Constans.ReformNum at index star_lv.
                   TextShipName.text = string.Format("<Color={0}>[{1}]{2} {3}</Color>", _ColorConfig.GetQuaColorText(shipInfo.qua), Cfg.Ship.GetShipTypeName(_shipId), Cfg.Ship.GetShipName(_shipId), Constans.ReformNum[shipInfo.star_lv]);
                   ShowShip(shipInfo.ship_id);
               });
        EventCenter.Instance.ShipExpChanged.AddListener(RefreshExp);
        EventCenter.Instance.ShipAttributeChanged.AddListener(RefreshAttribute);
        // Slot upgrades, item updates and resource updates all rebuild the whole slot grid from
        // the ship yard's list for this ship.
        EventCenter.Instance.ShipEquipUpgrade.AddListener((int slot) =>
        {
            InitEquips(Uinfo.Instance.ShipYard.GetShipEquip(_shipId));
        });
        EventCenter.Instance.UpdatePlayerItem.AddListener(() =>
        {
            InitEquips(Uinfo.Instance.ShipYard.GetShipEquip(_shipId));
        });
        // if resouce is not enough to craete an item or upgrade
        EventCenter.Instance.UpdateResInfo.AddListener((P_ResInfo res) =>
        {
            InitEquips(Uinfo.Instance.ShipYard.GetShipEquip(_shipId));
        });
        // Item and resource updates both request the reform notice check. RefreshCanShowNoticeTip
        // merges requests that arrive in the same frame.
        EventCenter.Instance.UpdatePlayerItem.AddListener(RefreshCanShowNoticeTip);
        EventCenter.Instance.UpdateResInfo.AddListener((P_ResInfo res) =>
        {
            RefreshCanShowNoticeTip();
        });
        EventCenter.Instance.ShipLvChanged.AddListener(CheckOpenLevel);
        EventCenter.Instance.ShipNewEquip.AddListener(RefreshEquip);
        EventCenter.Instance.ShipLvChanged.AddListener(() =>
        {
            RefreshExp();
            // empty slot should be renewed
            for (int i = 0; i < _equipItems.Length; i++)
            {
                var item = _equipItems[i];
                // Only items whose UnlockTag is false get RefreshBlank. The others keep their
                // current content until InitEquips runs again.
                if (!item.UnlockTag)
                {
                    item.RefreshBlank(0, 0, false, null);
                }
            }
        });
        EventCenter.Instance.PlayerLvUp.AddListener(CheckOpenLevel);
        EventCenter.Instance.UpdatePlayerItem.AddListener(() =>
        {
            // The reform progress count depends on owned items, so it is recomputed here and the
            // reform click handler is set again.
            RefreshReformSlider();
            SetReformListerner();
        });
        EventCenter.Instance.ShipQuaChanged.AddListener(RefreshTechCloneTip);
        EventCenter.Instance.ShipNewEquip.AddListener((i) => RefreshTechCloneTip());
        EventCenter.Instance.ShipEquipUpgrade.AddListener((i) => RefreshTechCloneTip());
        EventCenter.Instance.TechCloneUpdate.AddListener((RefreshTechCloneAddValue));
    }

    protected override void OnClose()
    {
        // Closes the ship display started by ShowShip before the base close logic runs.
        _ShipDisplayControl.Instance.CloseShipShow();
        base.OnClose();
    }

    public void OnShow(P_ShipInfo info)
    {
        // _shipId must be assigned first, because every refresh below looks the ship up again by
        // this id instead of using info.
        _shipId = info.ship_id;
        TextShipName.text = string.Format("<Color={0}>[{1}]{2} {3}</Color>", _ColorConfig.GetQuaColorText(info.qua), Cfg.Ship.GetShipTypeName(_shipId), Cfg.Ship.GetShipName(_shipId), Constans.ReformNum[info.star_lv]);
        ShowShip(info.ship_id);
        RefreshAttribute();

        RefreshCanShowNoticeTip();

        // InitEquips is passed as the callback that receives this ship's equipment list. It draws
        // nothing unless the dialog is showing.
        Uinfo.Instance.ShipYard.RefreshShipEquip(info.ship_id, InitEquips);
        CheckOpenLevel();
        InitButtons();
        RefreshTechCloneAddValue();

        ExposedUI.Expose(new S_ModifyEntryButton(_btnReform, info)); // exposedUI
    }

    private void RefreshTechCloneAddValue()
    {
        RefreshTechCloneTip();

        // The bonus dictionary is keyed by the same localized names built below, so a stat missing
        // from it is displayed as "+0".
        var dic = Uinfo.Instance.ShipYard.GetTechClonesAddValue(_shipId);
        var firePowerName = Lang.Get("火力强度");
        var soldierLoadName = Lang.Get("士兵载量");
        var pdefenseName = Lang.Get("防空性能");
        var shieldName = Lang.Get("护盾抗性");

        TextTechClonePower.text = string.Format("{0}: <Color=#00ff66ff>+{1}</Color>", firePowerName, dic.ContainsKey(firePowerName) ? dic[firePowerName] : 0);
        TextTechCloneAntiAir.text = string.Format("{0}: <Color=#00ff66ff>+{1}</Color>", pdefenseName, dic.ContainsKey(pdefenseName) ? dic[pdefenseName] : 0);
        TextTechCloneHp.text = string.Format("{0}: <Color=#00ff66ff>+{1}</Color>", soldierLoadName, dic.ContainsKey(soldierLoadName) ? dic[soldierLoadName] : 0);
        TextTechCloneShield.text = string.Format("{0}: <Color=#00ff66ff>+{1}</Color>", shieldName, dic.ContainsKey(shieldName) ? dic[shieldName] : 0);
    }

    private void RefreshTechCloneTip()
    {
        // only refresh when visiable
        if (DialogManager.IsDialogShown("_D_Airship"))
        {
            // The ship yard refresh runs first. The corner tip is then shown only when
            // CheckHasTechCloneUnlock reports true for this ship.
            Uinfo.Instance.ShipYard.RefreshShowTechClone(_shipId);
            TipTechClone.SetActive(Uinfo.Instance.ShipYard.CheckHasTechCloneUnlock(_shipId));
        }
    }

    private void ShowShip(int shipId)
    {
        _ShipDisplayControl.Instance.ShowShip(shipId, _ShipDisplayControl.DisplayMode.Static);
    }

    private void RefreshAttribute()
    {
        var shipInfo = Uinfo.Instance.ShipYard.FindShip(_shipId);
        _TextLevel.text = string.Format("Lv.{0}", shipInfo.ship_lv);
        _TextQua.text = string.Format("<Color={0}>{1}</Color>", _ColorConfig.GetQuaColorText(shipInfo.qua), Cfg.Ship.GetShipQuaNameAbbr(shipInfo.qua));
        // weaponname
        TextWeponName.text = Cfg.Ship.GetShipNameWithType(_shipId);
        TextWeponName.text = string.Format(Lang.Get("武器类型") + " : {0}", Cfg.Ship.GetWeaponTypeName(_shipId));
        var weaponDamage = Uinfo.Instance.ShipYard.GetWeaponDmg(shipInfo);

        // attack frequency
        TextAtkRate.text = string.Format(Lang.Get("攻击频率") + " : {0:0.0}", shipInfo.atk_interval);
        // attack power
        TextWeponPower.text = string.Format(Lang.Get("火力强度") + " : <Color=#ffff66ff>{0}</Color>", weaponDamage);

        TextShield.text = string.Format(Lang.Get("护盾抗性") + " : <Color=#ffff66ff>{0}</Color>", shipInfo.shield);
        TextPointDefense.text = string.Format(Lang.Get("防空性能") + " : <Color=#99ffffff>{0}</Color>", shipInfo.anti_aircraft);
        TextHp.text = string.Format(Lang.Get("士兵载量") + " : <Color=#99ffffff>{0}</Color>", shipInfo.hp_max);
        // Battle power is computed by the ship info itself and formatted with GLobal.NumFormat_2.
        TextBattlePower.text = string.Format(Lang.Get("战斗力") + " : {0}", GLobal.NumFormat_2(shipInfo.CaculateBattlePoint()));
        // When disable_update_star is 1 the text shows "+MAX"; otherwise, for example, star_lv 3
        // shows "+3".
        _reformLv.text = string.Format(Lang.Get("改进型:{0}"), shipInfo.disable_update_star == 1 ? "+MAX" : ("+" + shipInfo.star_lv));

        // Both progress bars are refreshed here, so any attribute refresh also updates level and
        // reform progress.
        RefreshExp();
        RefreshReformSlider();
    }

    private void SetReformListerner()
    {
        // The handler reads _shipId at click time. SetListener is called both from OnShow and on
        // each item update.
        _btnReform.onClick.SetListener(() =>
        {
            DialogManager.Show<_D_Top_ShipReform>().OnShow(_shipId);
        });
    }

    /// <summary>
    /// Refresh the reform progress bar
    /// </summary>
    private void RefreshReformSlider()
    {
        var shipInfo = Uinfo.Instance.ShipYard.FindShip(_shipId);
        int num = 0;
        // ship number
        var item = Uinfo.Instance.Bag.GetItem(Cfg.Ship.GetPlayerShipData(shipInfo.ship_id).itemid);
        if (item != null)
        {
            num = item.count;
        }

        // get item num

        var needNum = Cfg.Ship.GetNextLvPickNum(shipInfo.ship_id, shipInfo.star_lv);
        // For example, 3 owned against 6 needed for the next star level gives "3/6" and a bar
        // value of 0.5.
        _reformText.text = num + "/" + needNum;
        _reformSlider.value = (float)num / needNum;
    }

    /// <summary>
    /// Refresh slider value，and the _upgradeShipLv
    /// </summary>
    private void RefreshExp()
    {
        var shipInfo = Uinfo.Instance.ShipYard.FindShip(_shipId);
        var lv = shipInfo.ship_lv;
        var shipType = Cfg.Ship.GetShipType(_shipId);
        // Ship exp is cumulative, so subtracting the threshold for the current level gives
        // progress within the level. With thresholds 100 for lv 5 and 160 for lv 6 and ship_exp
        // 130, the bar shows "30/60" and value 0.5.
        var exp = shipInfo.ship_exp - Cfg.Ship.GetShipLvUpExp(shipType, lv);
        // At MAX_LEVEL there is no next threshold, so the bar is set full and the label shows the
        // level instead.
        if (lv + 1 <= Cfg.Ship.MAX_LEVEL)
        {
            var nextExp = Cfg.Ship.GetShipLvUpExp(shipType, lv + 1) - Cfg.Ship.GetShipLvUpExp(shipType, lv);
            _lvText.text = exp + "/" + nextExp;
            _lvSlider.value = (float)exp / nextExp;
        }
        else
        {
            // reach the max lv
            _lvText.text = string.Format(Lang.Get("Lv.{0}"), lv);
            _lvSlider.value = 1;
        }

        _upgradeShipLv.InitUI(shipInfo);
    }

    private void CheckOpenLevel()
    {
        var ship = Uinfo.Instance.ShipYard.FindShip(_shipId);
        // There are three outcomes. Below UnlockReformLv, the commander-level unlock text is
        // shown. Otherwise, a ship with disable_update_star 1 or star_lv above max_star_lv shows
        // the top-model text. In all other cases the reform button and bar are shown and the
        // Text_Free node is hidden.
        if (Uinfo.Instance.Player.Info.ulevel >= Uinfo.Instance.ShipYard.UnlockReformLv)
        {
            if (ship.disable_update_star == 1 || ship.star_lv > ship.max_star_lv)
            {
                _btnReform.gameObject.SetActive(false);
                _btnLockReform.SetActive(true);
                _reformSlider.gameObject.SetActive(false);
                _reformTextFree.gameObject.SetActive(true);
                _reformTextFree.text = Lang.Get("您已达最高型号");
            }
            else
            {
                _btnReform.gameObject.SetActive(true);
                _btnLockReform.SetActive(false);
                _reformSlider.gameObject.SetActive(true);
            }
        }
        else
        {
            _btnReform.gameObject.SetActive(false);
            _btnLockReform.SetActive(true);
            _reformSlider.gameObject.SetActive(false);
            _reformTextFree.gameObject.SetActive(true);
            _reformTextFree.text = string.Format(Lang.Get("指挥官等级 {0} 级开启"), Uinfo.Instance.ShipYard.UnlockReformLv);
        }
    }

    private void InitEquips(List<P_ShipEquip> elist)
    {
        // This is also reached from ship yard callbacks and global events. It returns without
        // touching the slots unless this dialog exists and is showing.
        var dialog = DialogManager.GetInstanceOfDialog<_D_Airship>();
        if (dialog == null || !dialog.IsShowing)
        {
            return;
        }
        var slot = elist;
        // all export equip
        var allSlot = Uinfo.Instance.ShipYard.GetShipEquip(0);
        // The number of open slots depends on ship level, and the unlock order lists positions in
        // the order they open. For example, order [3, 0, 7, ...] with 2 unlocked opens positions 3
        // and 0 and makes 7 the next to unlock.
        int unlocked_slot_num = Cfg.Equip.UnlockEquipSlotNum(Uinfo.Instance.ShipYard.GetShipLv(_shipId));
        var pos_unlock_order = Cfg.Ship.GetEquipPosUnlockOrder(_shipId);
        var already_unlocked_pos = pos_unlock_order.GetRange(0, unlocked_slot_num); // the first n is unlocked
        // This stays -1 when every position in the order is already open, and no slot index
        // matches -1.
        int nextUnlockPos = -1; // the next unlocked slot
        if (unlocked_slot_num < pos_unlock_order.Count)
        {
            nextUnlockPos = pos_unlock_order[unlocked_slot_num];
        }
        // convert to dictionary 
        Dic.Clear();
        for (int i = 0; i < slot.Count; i++)
        {
            var e = slot[i];
            // Each equipment's slot number is converted to a layout position. If two items map to
            // the same position, only the first is kept.
            int pos = Cfg.Ship.GetEquipPos(_shipId, e.uship_slot);
            if (!Dic.ContainsKey(pos))
            {
                Dic.Add(pos, e);
            }
        }

        JDDebug.Dump(already_unlocked_pos);

        // Each position falls into exactly one case, checked in this order: holding equipment (a
        // click opens the equip dialog for that position), unlocked but empty, next to unlock
        // (given the current open count), or locked (-1).
        for (int i = 0; i < MAX_EQUIP_NUM; i++)
        {
            int pos = i; // pos should equal to i
            if (i >= _equipItems.Length)
            {
                continue;
            }
            if (Dic.ContainsKey(pos))
            {
                // pos is declared inside the loop, so each click handler captures its own
                // position.
                _equipItems[i].Init(pos, _shipId, Dic[i], allSlot, () =>
                {
                    DialogManager.Show<_D_Top_Airship_Equip>().OnShow(Dic[pos], _shipId, pos);
                });
            }
            else if (already_unlocked_pos.Contains(pos))
            {
                // slot is unlocked
                _equipItems[i].Init(pos, _shipId, allSlot);
            }
            else if (nextUnlockPos == i)
            {
                // next slot will be the index ith
                _equipItems[i].Init(unlocked_slot_num);
            }
            else
            {
                // not unlocked
                _equipItems[i].Init(-1);
            }
        }
    }

    /// <summary>
    /// This is hooked to ShipNewEquip. The id argument is not used; the current _shipId is
    /// refreshed, and only while the dialog is shown.
    /// </summary>
    public void RefreshEquip(int shipId)
    {
        if (DialogManager.IsDialogShown("_D_Airship"))
        {
            Uinfo.Instance.ShipYard.RefreshShipEquip(_shipId, InitEquips);
            RefreshAttribute();
        }
    }

    /// <summary>
    /// True while a delayed notice check is pending.
    /// </summary>
    private bool _redPointNeedRefresh = false;
    private void RefreshCanShowNoticeTip()
    {
        // Requests made while a check is pending are dropped. The coroutine reads current state
        // when it runs, so their changes are still reflected.
        if (!_redPointNeedRefresh)
        {
            _redPointNeedRefresh = true;
            StartCoroutine(DelayRefreshNoticeTip());
        }
    }

    IEnumerator DelayRefreshNoticeTip()
    {
        // Waits one frame, then clears the flag and sets the reform corner effect from
        // CanUpgradeShipModel.
        yield return null;
        _redPointNeedRefresh = false;

        bool showtip = Uinfo.Instance.ShipYard.CanUpgradeShipModel(_shipId);
        _effectShipReform.SetActive(showtip);
    }
}
