/*
 * Drives one ship entry in a team's fleet list. The entry switches between a ship view, an empty
 * slot that opens the fleet change dialog, and a locked slot showing its unlock condition. Awake
 * caches the child widgets and wires the buttons once; the three Refresh overloads then pick the
 * state, and Hide removes the entry. The button handlers read ShipInfo and _teamid at click time,
 * so they act on whatever the last Refresh stored. The ship-view refresh also redraws soldiers,
 * battle point and the notice marker, and passes its buttons to ExposedUI.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;


public class _FleetItem : JDBehaviour
{
    /// <summary>
    /// Only the ship overload of Refresh sets this; the empty and locked refreshes leave the
    /// previous ship here.
    /// </summary>
    public P_ShipInfo ShipInfo { get; private set; }

    private Image _imageIcon;
    private Image _imageIconBg;
    private Text _textName;
    private Text _textRobotNum;
    private Text _textBattlePoint;
    public Text TextUnlockDesc;
    [Tooltip("战舰详情")]
    private Button _btnShipDetail;
    [Tooltip("补兵")]
    private Button _btnAddSoldier;
    [Tooltip("位置交换")]
    private Button _btnShipChange;
    [Tooltip("前往军港上阵")]
    private Button _btnGoToShipYard;
    [Tooltip("战舰等级")]
    public Text _textLevel;
    [Tooltip("提示战舰可升品或装备可升级或有专属科技可解锁")]
    private GameObject _noticeTip;

    private GameObject _busy;
    private GameObject _free;
    private GameObject _lock;
    private int _teamid;

    /// <summary>
    /// 1 means a ship is shown, 0 empty, -1 locked, and -2 hidden through Hide.
    /// </summary>
    public int _state { get; private set; }

    public override void Awake()
    {
        _imageIcon = transform.Find<Image>("Busy/Icon/Img_icon", true);
        _imageIconBg = transform.Find<Image>("Busy/Icon/Img_bg", true);
        _textName = transform.Find<Text>("Busy/Text_name", true);
        _textRobotNum = transform.Find<Text>("Busy/Text_soldier", true);
        _textBattlePoint = transform.Find<Text>("Busy/Text_power", true);
        TextUnlockDesc = transform.Find<Text>("Lock/Text_lockdesc", true);
        _btnShipDetail = transform.Find<Button>("Busy/Btn_detail", true);
        _btnAddSoldier = transform.Find<Button>("Busy/Btn_addsoldier", true);
        _btnShipChange = transform.Find<Button>("Busy/Btn_exchange", true);
        _btnGoToShipYard = transform.Find<Button>("Free", true);
        _textLevel = transform.Find<Text>("Busy/Icon/Text_lv", true);
        _noticeTip = transform.Find("Img_redmind").gameObject;

        _busy = transform.Find("Busy").gameObject;
        _free = transform.Find("Free").gameObject;
        _lock = transform.Find("Lock").gameObject;
        InitButtons();
    }

    public _FleetItem Init(int teamId)
	{
		_teamid = teamId;
		return this;
	}


    void InitButtons()
    {
        // On success the soldier line is redrawn and a message shown. On failure the error text is
        // shown if the player holds any soldiers; otherwise a jump dialog towards soldiers opens,
        // with a callback that does nothing.
        _btnAddSoldier.onClick.AddListener(delegate ()
        {
            var shipYard = Uinfo.Instance.ShipYard;
            shipYard.RecoverSoldier(ShipInfo.ship_id,
            delegate ()
            {
                RefreshSoldier();
                MessageManager.Show(Lang.Get("士兵补充完毕"));
            }, delegate (string msg)
            {
                if (Uinfo.Instance.Soldier.GetAllSoldierNum() > 0)
                {
                    Alert.Ok(msg);
                }
                else
                {
                    Action cb = delegate ()
                    {
                    };
                    DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.Soldier, cb);
                }
            });
        });
        _btnShipDetail.onClick.SetListener(delegate ()
        {
            DialogManager.Show<_D_Airship>().OnShow(ShipInfo);
        });


        _btnShipChange.onClick.SetListener(delegate ()
        {
            DialogManager.Show<_D_Top_ChangeFleet>().OnShow(ShipInfo, _teamid, -1);
        });

        _btnGoToShipYard.onClick.SetListener(delegate ()
        {
            DialogManager.Show<_D_Top_ChangeFleet>().OnShow(null, _teamid, -1);
        });
    }

    /// <summary>
    /// Registers the same two handlers as InitButtons again on every ship refresh.
    /// </summary>
    void RefreshButton()
    {
        _btnShipChange.onClick.SetListener(delegate ()
        {
            DialogManager.Show<_D_Top_ChangeFleet>().OnShow(ShipInfo, _teamid, -1);
        });

        _btnGoToShipYard.onClick.SetListener(delegate ()
        {
            DialogManager.Show<_D_Top_ChangeFleet>().OnShow(null, _teamid, -1);
        });
    }

    public void Refresh(P_ShipInfo info, int seq, int teamId)
    {
        SetState(1);
        this.gameObject.SetActive(true);
        ShipInfo = info;
        // P_ShipInfo must be a class for this assignment to compile, so seq is also written into
        // the caller's object.
        ShipInfo.seq = seq;
        _teamid = teamId;

        // 设置显示
        _textName.text = string.Format("<Color={1}>{0} {2} {3}</Color>", Cfg.Ship.ShipTypeTag[Cfg.Ship.GetShipType(info.ship_id)], _ColorConfig.GetQuaColorText(Uinfo.Instance.ShipYard.GetShipQua(info.ship_id)), Cfg.Ship.GetShipName(info.ship_id), Constans.ReformNum[info.star_lv]);
        _imageIcon.sprite = Cfg.Ship.GetShipIcon(info.ship_id, info.star_lv);
        _imageIconBg.sprite = Cfg.Ship.GetShipQuaIcon(Uinfo.Instance.ShipYard.GetShipQua(info.ship_id));
        _textLevel.text = string.Format("Lv.{0}", info.ship_lv);

        RefreshSoldier();
        RefreshBattlePoint();
        RefreshCanShowNoticeTip();
        RefreshButton();
        ExposedUI.Expose(new S_ShipChangeBtn(_btnShipChange, Uinfo.Instance.ShipYard.FreeShipSlots, info));
        ExposedUI.Expose(new S_ShipListItem(_btnShipDetail, ShipInfo));

    }

    public void Refresh()
    {
        SetState(0);
        this.gameObject.SetActive(true);
        ExposedUI.Expose(new S_ShipListEmptyItem(_btnGoToShipYard, _teamid));
    }

    public void Refresh(int unlockShipSlot)
    {
        SetState(-1);
        this.gameObject.SetActive(true);
        // Slot value 1 unlocks at commander level 9. Any other value n needs the slot-expansion
        // tech at level n − 1, so a value of 3 asks for Lv.2.
        if (unlockShipSlot != 1)
        {
            TextUnlockDesc.text = string.Format(Lang.Get("科技：{0} Lv.{1}时解锁"), Lang.Get("舰位扩充"), unlockShipSlot - 1);
        }
        else
        {
            TextUnlockDesc.text = string.Format(Lang.Get("指挥官Lv.{0}时解锁"), 9);
        }
    }


    public void Hide()
    {
        // Sets the state directly; SetState(-2) would likewise only hide the object.
        _state = -2;
        this.gameObject.SetActive(false);
    }



    void SetState(int state)
    {
        _state = state;
        // State 1 leaves the notice marker alone, because the ship refresh sets it right
        // afterwards in RefreshCanShowNoticeTip. Any state other than 1, 0 or -1 only hides the
        // whole entry.
        if (state == 0)
        {
            _free.SetActive(true);
            _busy.SetActive(false);
            _lock.SetActive(false);
            _noticeTip.SetActive(false);
        }
        else if (state == 1)
        {
            _free.SetActive(false);
            _busy.SetActive(true);
            _lock.SetActive(false);
        }
        else if (state == -1)
        {
            _free.SetActive(false);
            _busy.SetActive(false);
            _lock.SetActive(true);
            _noticeTip.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    public void RefreshSoldier()
    {
        _textRobotNum.text = string.Format(Lang.Get("兵力") + ": <Color=#00FF00FF>{0}</Color>/{1}", ShipInfo.hp, ShipInfo.hp_max);
        // The refill button works only while hp is below hp_max; ExposedUI receives the opposite
        // flag, which is true when the ship is full.
        _btnAddSoldier.interactable = ShipInfo.hp < ShipInfo.hp_max;
        ExposedUI.Expose(new S_ShipChargeBtn(_btnAddSoldier, ShipInfo.hp >= ShipInfo.hp_max));
    }

    public void RefreshBattlePoint()
    {
        var point = ShipInfo.CaculateBattlePoint();
        _textBattlePoint.text = string.Format(Lang.Get("战斗力") + " : <Color=#00FF00FF>{0}</Color>", point);
    }

    public void RefreshCanShowNoticeTip()
    {
        int ship_id = ShipInfo.ship_id;
        // Shows the marker if any one of the three ship-yard checks holds.
        bool show = Uinfo.Instance.ShipYard.CanUpgradeShipModel(ship_id)
        || Uinfo.Instance.ShipYard.CanUpgradeEquip(ship_id)
        || Uinfo.Instance.ShipYard.CheckHasTechCloneUnlock(ship_id);
        _noticeTip.SetActive(show);
    }

    public bool HasShipNotice()
    {
        // Reads the marker's own active flag, so it is false after an empty or locked refresh and
        // otherwise reflects the last check.
        return _noticeTip.activeSelf;
    }
}
