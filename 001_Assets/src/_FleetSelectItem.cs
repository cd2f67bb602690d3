/*
 * Fleet screens and game settings panels. _FleetSelectItem shows one candidate ship against the
 * ship it would replace, and its button calls ShipYard.SwitchToAtk, asking for confirmation first
 * when the ship already belongs to a team. _FleetTab1 lays out one team's ships over six
 * _FleetItem rows. It marks itself dirty on many EventCenter events and refreshes lazily, and when
 * auto-refill is on it may ask the fleet dialog to heal the team. _GameSetting_Language narrows
 * the language choices by lock mode and saves the pick. _GameSetting_Push binds ten push toggles
 * to a static array filled by InitDefault's server call, so InitDefault must finish before the
 * panel is built.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// One row of a ship selection list. OnCreate binds the widgets by hierarchy path, and Refresh
/// fills them and wires the select button.
/// </summary>
public class _FleetSelectItem : ListItem
{
    public Image ImageIcon;
    public Image ImageIconBg;
    public Text TextName;
    public Text TextRobotNum;
    public Text TextBattlePoint;
    public GameObject[] ImgBpChange;
    public GameObject[] ImgTeamID;
    public Button BtnSelect;
    private int _shipId;
    /// <summary>
    /// Ship now in the target slot; null when the slot is empty, in which case the click handler
    /// sends 0 as the id to replace.
    /// </summary>
    private P_ShipInfo _replacedShip;
    public P_ShipInfo ShipInfo { get; private set; }
    /// <summary>
    /// Team the shown ship would join; the click handler passes it to SwitchToAtk.
    /// </summary>
    private int _teamId;
    /// <summary>
    /// robotNum comes from the caller, but quality, hp_max and the team flag come from the ShipYard
    /// record found by shipId, which must exist or the calls below fail.
    /// </summary>
    public void Refresh(P_ShipInfo replacedShipInfo, int shipId, int lv, string shipName, int robotNum, Sprite icon,int  teamid)
    {
        var realShip = Uinfo.Instance.ShipYard.FindShip(shipId);
        this._teamId = teamid;
        this._replacedShip  = replacedShipInfo;
        this._shipId = shipId;
        TextName.text = string.Format("Lv.{0} {1}", lv, shipName);
        // The same quality lookup drives both the name color here and the icon background two
        // lines down.
        TextName.color = _ColorConfig.GetQuaColor(Uinfo.Instance.ShipYard.GetShipQua(realShip.ship_id));
        ImageIcon.sprite = icon;
        ImageIconBg.sprite = Cfg.Ship.GetShipQuaIcon(Uinfo.Instance.ShipYard.GetShipQua(realShip.ship_id));
        // Shows current troops over the ship's maximum; for example robotNum 80 and hp_max 100
        // read as 80 in green, then " / 100".
        TextRobotNum.text = string.Format(Lang.Get("兵力") +": <color=#00FF00FF>{0}</color><color=#99FFFFFF> / {1}</color>", robotNum, realShip.hp_max);
        //显示战船所在舰队的旗帜序号
        SetTeamIdImg(realShip);
        // Compares against the replaced ship's stored battlePoint, with an empty slot counting as
        // 0. Example: new 1200, old 1000 shows ImgBpChange[0]; new 900 shows ImgBpChange[1]; equal
        // hides both.
        var newBp = Uinfo.Instance.ShipYard.FindShip(this._shipId).CaculateBattlePoint();
        var oldBp = replacedShipInfo != null ? replacedShipInfo.battlePoint : 0;
        if (newBp > oldBp)
        {
            ImgBpChange[0].SetActive(true);
            ImgBpChange[1].SetActive(false);
        }
        else if (newBp < oldBp)
        {
            ImgBpChange[0].SetActive(false);
            ImgBpChange[1].SetActive(true);
        }
        else
        {
            ImgBpChange[0].SetActive(false);
            ImgBpChange[1].SetActive(false);
        }
        TextBattlePoint.text = Lang.Get("战力") + ": " + newBp;
        // 向引导系统提供战船选取按钮
        BtnSelect.SetListener(() =>
            // 检查 this._replacedShip 是合理的
        {
            // Read when clicked, not when Refresh ran, so the values from the latest Refresh
            // apply.
            int replaceShipId = this._replacedShip == null ? 0 : this._replacedShip.ship_id;
            // Fetched again at click time so team_id reflects any team change made since Refresh.
            var selectedShip = Uinfo.Instance.ShipYard.FindShip(shipId);
            // 如果选择的舰船不在编队中,直接替换当前战斗舰船
            if (selectedShip.team_id == 0)
            {
                // team_id 0 means the ship is in no team, so it is sent into the slot with no
                // confirmation. On success the fleet dialog is refreshed if it exists.
                Uinfo.Instance.ShipYard.SwitchToAtk(_shipId, replaceShipId, this._teamId, () => 
                {
                    var fleet = DialogManager.GetInstanceOfDialog<_D_Fleet>();
                    if (fleet)
                        fleet.Refresh();
                    MessageManager.Show(Lang.Get("成功上阵!"));
                });
            }
            else
            {
                // 如果替换的舰船为空,确认后将战船上阵到当前舰队
                if (replaceShipId == 0)
                {
                    // The ship sits in another team and the target slot is empty; the arguments
                    // fill the source team, ship name and target team in that order.
                    var dialog = Alert.YesNo(Lang.Get("确定将 舰队{0}的{1}上阵到舰队{2}吗？"), selectedShip.team_id, shipName, teamid);
                    dialog.SetYesCallback(() => {
                        Uinfo.Instance.ShipYard.SwitchToAtk(_shipId, replaceShipId, this._teamId, () => {
                            var fleet = DialogManager.GetInstanceOfDialog<_D_Fleet>();
                            if (fleet)
                                fleet.Refresh();
                            MessageManager.Show(Lang.Get("成功上阵!"));
                        });
                        // The alert closes as soon as the request is sent, without waiting for the
                        // server reply.
                        dialog.Close();
                    });
                }
                else
                {
                    // Both slots are occupied, so the text names both ships. The replaced ship's
                    // name comes from config by its ship_id, and the selected ship's name comes
                    // from the caller.
                    var dialog = Alert.YesNo(Lang.Get("确定将 舰队{0}的{1} 更换为舰队{2}的{3}么？\n更换后 {1}将在舰队{2}上阵"), teamid, Cfg.Ship.GetShipName(replacedShipInfo.ship_id), selectedShip.team_id, shipName);
                    dialog.SetYesCallback(() =>
                    {
                        Uinfo.Instance.ShipYard.SwitchToAtk(_shipId, replaceShipId, this._teamId, () =>
                        {
                            var fleet = DialogManager.GetInstanceOfDialog<_D_Fleet>();
                            if (fleet)
                                fleet.Refresh();
                            MessageManager.Show(Lang.Get("成功上阵!"));
                        });
                        dialog.Close();
                    });
                }
            }
        });

        // Runs on every Refresh, so the exposed entry always carries the ship id this row
        // currently shows.
        ExposedUI.Expose(new S_ShipSetAtkBtn(BtnSelect, this._shipId));
    }
    /// <summary>
    /// Index i stands for team i+1: team_id 2 shows only ImgTeamID[1], while team_id 0 or anything
    /// above the array length hides all of them.
    /// </summary>
    private void SetTeamIdImg(P_ShipInfo info)
    {
        for (int i = 0; i < ImgTeamID.Length; i++)
        {
            if (i+1 == info.team_id)
            {
                ImgTeamID[i].gameObject.SetActive(true);
            }
            else
            {
                ImgTeamID[i].gameObject.SetActive(false);
            }

        }
    }
    /// <summary>
    /// Refresh relies on ImgBpChange[0] ("Image1") marking a rise and [1] ("Image2") a drop. With
    /// three flag objects, only teams 1 to 3 get a visible flag.
    /// </summary>
    public override void OnCreate()
    {
        ImageIcon = transform.Find<Image>("Busy/Icon/Icon", true);
        ImageIconBg = transform.Find<Image>("Busy/Icon/Bg", true);
        TextName = transform.FindText("Busy/Text_Name", true);
        TextRobotNum = transform.FindText("Busy/Num", true);
        TextBattlePoint = transform.FindText("Busy/Power", true);
        this.ImgBpChange = new GameObject[] { TextBattlePoint.transform.Find("Image1").gameObject,
            TextBattlePoint.transform.Find("Image2").gameObject};
        BtnSelect = transform.FindButton("Busy/Btn_01", true);
        this.ImgTeamID = new GameObject[] { transform.Find("Image_01").gameObject,
            transform.Find("Image_02").gameObject,
            transform.Find("Image_03").gameObject,
        };
    }
}
/// <summary>
/// Tab for one team. Init must run first: it builds the six rows and calls OnCreate, and then sets
/// _tabInited so later OnCreate calls do nothing.
/// </summary>
public class _FleetTab1 : TabViewBase
{
    /// <summary>
    /// Every row tween is joined at the sequence start with the same 0.05 s delay, so all rows grow
    /// together over 0.4 s.
    /// </summary>
    private float scaleTime = 0.4f;
    private float scaleDeltaTime = 0.05f;

    /// <summary>
    /// Dirty flag, true at start so the first OnShow refreshes; only Refresh clears it.
    /// </summary>
    private bool _shipsNeedUpdate = true;
    private _D_Fleet _mainDialog;
    /// <summary>
    /// Found lazily and cached; returns null while no fleet dialog instance exists, which
    /// AutoHealShip checks.
    /// </summary>
    private _D_Fleet mainDialog
    {
        get
        {
            if (_mainDialog == null)
            {
                _mainDialog = DialogManager.GetInstanceOfDialog<_D_Fleet>();
            }
            return _mainDialog;
        }
    }
    private List<_FleetItem> _ships;
    private GameObject _blockLayer;
    private GameObject _root_AutoRepair;
    private Button _btn_EnableAutoRepair;
    private Button _btn_DisableAutoRepair;
    private GameObject _notice;
    //用来判断是不是需要补兵
    private bool _needHeal;
    //用来判断是否补兵一次
    private bool _needHealChecked;
    /// <summary>
    /// X scale of 0 collapses a row horizontally so OnShow can grow it back to 1.
    /// </summary>
    private Vector3 SquashedScale;
    private Sequence _tweenSeq;
    /// <summary>
    /// Filters ShipYard.UsedShips by team and picks this team's red dot under Btn_Tab.
    /// </summary>
    private int TeamId;

    /// <summary>
    /// Rows are taken from List_1 to List_6. OnCreate is called before _tabInited is set, so its
    /// body runs exactly once, here.
    /// </summary>
    public void Init(int teamId)
    {
        this.TeamId = teamId;
        _blockLayer = transform.Find("BlockLayer").gameObject;
        _root_AutoRepair = transform.parent.Find("AutoRepair").gameObject;
        _btn_EnableAutoRepair = transform.parent.Find<Button>("AutoRepair/Btn_enable", true);
        _btn_DisableAutoRepair = transform.parent.Find<Button>("AutoRepair/Btn_disenable", true);
        // Red dot on this team's tab button; Refresh shows it when a row has a notice.
        _notice = transform.parent.Find("Btn_Tab/Btn_Tab" + TeamId + "/Img_redmind").gameObject;

        var trsListContent = "List/Viewport/Content/List_";
        _ships = new List<_FleetItem>
        {
            transform.Find<Transform>(trsListContent + 1, true).gameObject.AddBehaviour<_FleetItem>().Init(teamId),
            transform.Find<Transform>(trsListContent + 2, true).gameObject.AddBehaviour<_FleetItem>().Init(teamId),
            transform.Find<Transform>(trsListContent + 3, true).gameObject.AddBehaviour<_FleetItem>().Init(teamId),
            transform.Find<Transform>(trsListContent + 4, true).gameObject.AddBehaviour<_FleetItem>().Init(teamId),
            transform.Find<Transform>(trsListContent + 5, true).gameObject.AddBehaviour<_FleetItem>().Init(teamId),
            transform.Find<Transform>(trsListContent + 6, true).gameObject.AddBehaviour<_FleetItem>().Init(teamId),
        };
        OnCreate();
        _tabInited = true;
    }
    private bool _tabInited = false;
    public override void OnCreate()
    {
        if (_tabInited) return;
        SquashedScale = new Vector3(0, 1, 1);

        // Kept hidden until CheckAutoRepairActive confirms the required tech and reads the server
        // state.
        _root_AutoRepair.SetActive(false);
        _btn_DisableAutoRepair.SetListener(() => SetAutoRepair(false));
        _btn_EnableAutoRepair.SetListener(() => SetAutoRepair(true));

        // Each of these events only marks the tab dirty. The lambdas below drop event arguments
        // the handler does not take.
        EventCenter.Instance.ChangeFleetAtk.AddListener(SetShipsStateUpdate);
        EventCenter.Instance.ShipLvChanged.AddListener(SetShipsStateUpdate);
        EventCenter.Instance.ShipStarLvChanged.AddListener(SetShipsStateUpdate);
        EventCenter.Instance.ShipEquipUpgrade.AddListener(
            (int slot) => { SetShipsStateUpdate();});
        
        EventCenter.Instance.UpdateResInfo.AddListener(
            (P_ResInfo info) => { SetShipsStateUpdate();});
        
        EventCenter.Instance.UpdatePlayerItem.AddListener(SetShipsStateUpdate);
        EventCenter.Instance.UpdateFleetInfo.AddListener(SetShipsStateUpdate);
        EventCenter.Instance.ShipQuaChanged.AddListener(SetShipsStateUpdate);
        EventCenter.Instance.ShipAttributeChanged.AddListener(SetShipsStateUpdate);
        
        EventCenter.Instance.ShipNewEquip.AddListener(
            (int x)=>{ SetShipsStateUpdate(); });
        EventCenter.Instance.TechCloneUpdate.AddListener(SetShipsStateUpdate);
        EventCenter.Instance.FleetBackBase.AddListener(SetShipsStateUpdate);
        // Flushes an update that was deferred while the fleet dialog was hidden, on any dialog
        // close.
        EventCenter.Instance.DialogClose.AddListener((Dialog dialog)=>{ 
            if (_shipsNeedUpdate)
                Refresh();
        });

    }

    /// <summary>
    /// While the fleet dialog is hidden or inactive, only the flag is set and the work waits for
    /// OnShow or a dialog close. Otherwise a clean flag schedules one Refresh for the next frame,
    /// and later events in that frame see the flag already set and add nothing, so three events in
    /// one frame cost one Refresh.
    /// </summary>
    private void SetShipsStateUpdate()
    {
        if (!DialogManager.IsDialogShown(typeof(_D_Fleet).Name) || !DialogManager.GetInstanceOfDialog<_D_Fleet>().transform.gameObject.activeSelf)
        {
            _shipsNeedUpdate = true;
            return;
        }
        if (!this._shipsNeedUpdate)
        {
            this._shipsNeedUpdate = true;
            _Scheduler.Instance.PerformInNextFrame(() =>
            {
                if (_shipsNeedUpdate)
                    Refresh();
            });
        }
    }
    
    /// <summary>
    /// Sends 1 to enable or 0 to disable. Button visibility and WorldTrigger change only in the
    /// success callback, and enabling also re-shows the fleet dialog with -1.
    /// </summary>
    private void SetAutoRepair(bool able)
    {
        int ret =0;
        if (able)
        {
            ret = 1;
        }
        Rpc.Send<P_None>("openAutoGiveSoldier", Json.ToJsonString(new object[] { ret }), (data) =>
        {
            switch (ret)
            {
                case 0:
                    {
                        _btn_DisableAutoRepair.gameObject.SetActive(false);
                        WorldTrigger.Inst.SetAutoShipSoldier(false);
                        break;
                    }
                default:
                    {
                        DialogManager.GetInstanceOfDialog<_D_Fleet>().OnShow(-1);
                        _btn_DisableAutoRepair.gameObject.SetActive(true);
                        WorldTrigger.Inst.SetAutoShipSoldier(true);
                        break;
                    }
            }
        }, true, false);
    }
    /// <summary>
    /// 根据科技是否满足判断自动补兵是否可以显示
    /// </summary>
    private void CheckAutoRepairActive()
    {
        // Hidden first so the panel stays off when the tech check fails. When it passes, it
        // appears only after WorldTrigger reloads its state.
        _root_AutoRepair.SetActive(false);
        if (Uinfo.Instance.Tech.HasFinished(15001))
        {
            WorldTrigger.Inst.RefreshAutoShipSoldier(() =>
                {
                    
                    _root_AutoRepair.SetActive(true);
                    // The disable button is visible exactly when auto refill is on.
                    bool checkResult = WorldTrigger.Inst.AutoShipSoldier();
                    if (!checkResult)
                    {
                        _btn_DisableAutoRepair.gameObject.SetActive(false);
                    }
                    else
                    {
                        _btn_DisableAutoRepair.gameObject.SetActive(true);
                    }
                }
            );
            
        }
    }

    /// <summary>
    /// The block layer stops input until every row has finished scaling back in, and the completion
    /// callback releases it.
    /// </summary>
    public override void OnShow()
    {
        _blockLayer.SetActive(true);
        _tweenSeq = DOTween.Sequence();
        for (int i = 0; i < _ships.Count; i++)
        {
            var t = _ships[i].transform;
            t.localScale = SquashedScale;
            _tweenSeq.Join(t.DOScaleX(1f, scaleTime).SetDelay(scaleDeltaTime));
        }
        _tweenSeq.OnComplete(() =>
        {
            _blockLayer.SetActive(false);
            _tweenSeq = null;
        });

        // Allows at most one automatic heal per showing; Refresh clears it after healing.
        _needHealChecked = true;
        // Deferred a frame and skipped when nothing is dirty.
        _Scheduler.Instance.PerformInNextFrame(() =>
        {
            if (_shipsNeedUpdate)
                Refresh();
        });

        CheckAutoRepairActive();
    }
    /// <summary>
    /// Marks the tab dirty first so the OnShow that follows always rebuilds the rows.
    /// </summary>
    public void OnnShowHard()
    {
        _shipsNeedUpdate = true;
        OnShow();
    }
    public override void OnClose()
    {
        // Kill(true) completes the sequence, so the rows end at full scale and the completion
        // callback still hides the block layer and clears the field.
        if (_tweenSeq != null)
            _tweenSeq.Kill(true);
    }

    /// <summary>
    /// Fills rows with this team's active ships (status 1), then empty slots up to MaxFleetCount,
    /// then one row given the cap, and hides the rest. The dirty flag, heal flag and red dot are
    /// reset first.
    /// </summary>
    public void Refresh()
    {
        this._shipsNeedUpdate = false;
        _needHeal = false;
        _notice.gameObject.SetActive(false);

        var shipList = Uinfo.Instance.ShipYard.UsedShips;
        int n = 0;

        // Before ShipYard is Inited, ships are placed by their own seq, which must lie from 1 to 6
        // to index the slot list. Example: seq 2 and seq 1 give [s1, s2] with findMax 2, and both
        // are moved to the front of UsedShips in seq order.
        if (!Uinfo.Instance.ShipYard.Inited)
        {
            int findMax = 0;
            var list = new List<P_ShipInfo>(_ships.Count);
            for (int i = 0; i < _ships.Count; i++)
            {
                list.Add(null);
            }

            // Walks backward because matching ships are removed from the same list inside the
            // loop.
            for (int i = shipList.Count - 1; i >= 0; i--)
            {
                var ship = shipList[i];
                if (ship != null && ship.status == 1 && ship.team_id == TeamId)
                {
                    list[ship.seq - 1] = ship;
                    findMax = ship.seq > findMax ? ship.seq : findMax;
                    shipList.Remove(ship);
                }
            }
            Uinfo.Instance.ShipYard.UsedShips.InsertRange(0, list.GetRange(0, findMax));
            n = findMax;
            for (int i = 0; i < _ships.Count; i++)
            {
                if (i < findMax)
                {
                    var ship = list[i];
                    _ships[i].Refresh(ship, ship.seq,TeamId);
                    // Missing troops on a ship with in_attack 0 arm the auto-heal check at the
                    // end.
                    if (ship.hp_max > ship.hp && ship.in_attack == 0)
                    {
                        _needHeal = true;
                    }
                }
            }
            // Checks only the filled rows and stops at the first notice found.
            for (int i = 0, t = _ships.Count; i < t; i++) // 头像亮红点的情况 
            {
                if (i >= findMax) break;
                if (_ships[i].HasShipNotice())
                {
                    this._notice.gameObject.SetActive(true);
                    break;
                }
            }
        }
        else
        {
            // After init, rows follow UsedShips order and are numbered n+1. At most six ships may
            // match. This path never sets _needHeal or the red dot.
            for (int j = 0; j < shipList.Count; j++)
            {
                var ship = shipList[j];
                if (ship.status == 1 && ship.team_id == this.TeamId)
                {
                    this._ships[n].Refresh(ship, n+1 ,this.TeamId);
                    n ++;
                }
            }
        }

        // Example: 2 ships and full 4 give rows 0 and 1 as ships, rows 2 and 3 as Refresh(), row 4
        // as Refresh(4), and row 5 hidden. With full 6, no row is left after the empty slots.
        int full = Uinfo.Instance.ShipYard.MaxFleetCount;

        for (int i = 0, t = full - n; i < t; i++)
        {
            _ships[n].Refresh();
            n++;
        }
        for (int i = n; i < _ships.Count; i++)
        {
            if (i == n)
            {
                _ships[i].Refresh(full);
            }
            else
            {
                _ships[i].Hide();
            }
        }
        // Heals only when a ship needs troops, this showing has not healed yet, and auto refill is
        // on.
        if (_needHeal && _needHealChecked)
        {
            if (WorldTrigger.Inst.AutoShipSoldier())
            {
                //检查战船是不是需要补兵
                AutoHealShip();
                _needHealChecked = false;
            }
        }
    }

    /// <summary>
    /// Hands the healing for this team to the fleet dialog, and does nothing when no dialog exists.
    /// </summary>
    private void AutoHealShip()
    {
        if (mainDialog == null) return;
        mainDialog.CallHealFleet(TeamId);
    }
}

/// <summary>
/// Keys are language codes passed to the localization manager, and values are the names shown in
/// the picker.
/// </summary>
public class _GameSetting_Language
{

    private Dictionary<string, string> _languages = new  Dictionary<string, string>()
        {
            {"zh-CN", "简体中文" },
            {"en", "English" },
        };
    private _SelectOneFromOthers _selections;
    private Transform transform;

    /// <summary>
    /// Does nothing when the current code is picked again. Otherwise it switches I2 right away and
    /// saves the code under "lang".
    /// </summary>
    private void OnSelectLanguage(int index, string code)
    {
        if (_LangManager.GetCurrentLangCode() != code)
        {
            I2.Loc.LocalizationManager.CurrentLanguageCode = code;
            PlayerPrefs.SetString("lang", code);
            MessageManager.Show(Lang.Get("语言设置会在游戏重启后完全生效"));
        }
    }
    public _GameSetting_Language(Transform trs)
    {
        // In lock mode the list shrinks to the default language alone, which must be one of the
        // keys above or the lookup throws. Switch mode keeps both entries.
        switch(_LangManager.LangMode) // 根据游戏设置锁定语言
        {
            case LangSwitchMode.EnableSwitchLang:
                break;
            case LangSwitchMode.LockCurrentLang:
                _languages = new Dictionary<string, string>()
                {
                    { _LangManager.DefaultLang, _languages[_LangManager.DefaultLang] }
                };
                break;
        };
        transform = trs;
        _selections = new _SelectOneFromOthers(transform);
        _selections.InitSelections(_languages, _LangManager.GetCurrentLangCode());
        _selections.OnSelect(OnSelectLanguage);
    }
}

/// <summary>
/// Keys shared by the server reply and the toggle lookups. tili_full and tax_full map to "_ts"
/// names because that is how the server reply is keyed.
/// </summary>
public static class GamePushSetting
{
    public static string night = "night";
    public static string base_attacked_by = "base_attacked_by";
    public static string spy_by = "spy_by";
    public static string tech_finish = "tech_finish";
    public static string building_lv_up = "building_lv_up";
    public static string work_shop_finish = "work_shop_finish";
    public static string produce_soldier_finish = "produce_soldier_finish";
    public static string tili_full = "tili_full_ts";
    public static string tax_full = "tax_full_ts";
    public static string res_collect_finish = "res_collect_finish";
}

/// <summary>
/// Ten push toggles map to _pushSetting indices 0 to 9, in the order night, attacked, spied, tech,
/// building, workshop, recruit, tili, tax, resources. The auto-refill toggle is kept only in
/// PlayerPrefs for each user.
/// </summary>
public class _GameSetting_Push
{
    private const int MAX_PUSH_COUNT = 10;

    /// <summary>
    /// InitSet reads the static _data, so InitDefault must have completed its callback before this
    /// constructor runs.
    /// </summary>
    public _GameSetting_Push(Transform trs)
    {
        transform = trs;
        _autoAddSoldier = new _SetFunctionEnable(transform.Find("AutoAddSoldier"));
        night = new _SetFunctionEnable(transform.Find("Night"));
        base_attacked_by = new _SetFunctionEnable(transform.Find("BeAttacked"));
        spy_by = new _SetFunctionEnable(transform.Find("BeInvestigated"));
        tech_finish = new _SetFunctionEnable(transform.Find("TechnologyCompletion "));
        building_lv_up = new _SetFunctionEnable(transform.Find("BuildingLvUp"));
        work_shop_finish = new _SetFunctionEnable(transform.Find("MaterialCompletion"));
        produce_soldier_finish = new _SetFunctionEnable(transform.Find("RecruitmentCompletion"));
        tili_full = new _SetFunctionEnable(transform.Find("FullTili"));
        tax_full = new _SetFunctionEnable(transform.Find("FullCollection"));
        res_collect_finish = new _SetFunctionEnable(transform.Find("ResCollection"));

        InitSet();
        InitEvent();
    }

    private void LoadSetting()
    {
        _pushSetting[0] = PlayerPrefs.GetInt(GamePushSetting.night, 0);
        _pushSetting[1] = PlayerPrefs.GetInt(GamePushSetting.base_attacked_by, 1);
        _pushSetting[2] = PlayerPrefs.GetInt(GamePushSetting.spy_by, 1);
        _pushSetting[3] = PlayerPrefs.GetInt(GamePushSetting.tech_finish, 1);
        _pushSetting[4] = PlayerPrefs.GetInt(GamePushSetting.building_lv_up, 1);
        _pushSetting[5] = PlayerPrefs.GetInt(GamePushSetting.work_shop_finish, 0);
        _pushSetting[6] = PlayerPrefs.GetInt(GamePushSetting.produce_soldier_finish, 0);
        _pushSetting[7] = PlayerPrefs.GetInt(GamePushSetting.tili_full, 1);
        _pushSetting[8] = PlayerPrefs.GetInt(GamePushSetting.tax_full, 0);
        _pushSetting[9] = PlayerPrefs.GetInt(GamePushSetting.res_collect_finish, 0);

        _data.Add(GamePushSetting.night, _pushSetting[0]);
        _data.Add(GamePushSetting.base_attacked_by, _pushSetting[1]);
        _data.Add(GamePushSetting.spy_by, _pushSetting[2]);
        _data.Add(GamePushSetting.tech_finish, _pushSetting[3]);
        _data.Add(GamePushSetting.building_lv_up, _pushSetting[4]);
        _data.Add(GamePushSetting.work_shop_finish, _pushSetting[5]);
        _data.Add(GamePushSetting.produce_soldier_finish, _pushSetting[6]);
        _data.Add(GamePushSetting.tili_full, _pushSetting[7]);
        _data.Add(GamePushSetting.tax_full, _pushSetting[8]);
        _data.Add(GamePushSetting.res_collect_finish, _pushSetting[9]);
    }

    private void SaveSetting()
    {
        PlayerPrefs.SetInt(GamePushSetting.night, _pushSetting[0]);
        PlayerPrefs.SetInt(GamePushSetting.base_attacked_by, _pushSetting[1]);
        PlayerPrefs.SetInt(GamePushSetting.spy_by, _pushSetting[2]);
        PlayerPrefs.SetInt(GamePushSetting.tech_finish, _pushSetting[3]);
        PlayerPrefs.SetInt(GamePushSetting.building_lv_up, _pushSetting[4]);
        PlayerPrefs.SetInt(GamePushSetting.work_shop_finish, _pushSetting[5]);
        PlayerPrefs.SetInt(GamePushSetting.produce_soldier_finish, _pushSetting[6]);
        PlayerPrefs.SetInt(GamePushSetting.tili_full, _pushSetting[7]);
        PlayerPrefs.SetInt(GamePushSetting.tax_full, _pushSetting[8]);
        PlayerPrefs.SetInt(GamePushSetting.res_collect_finish, _pushSetting[9]);
    }
    /// <summary>
    /// Replaces the static dictionary with the server reply and copies it into the array in index
    /// order; any of the ten keys missing from the reply throws. ca runs only after the copy.
    /// </summary>
    public static void InitDefault(Action ca=null)
    {
        Rpc.Send<Dictionary<string,int>>("getAppPush", Json.ToJsonString(new object[] {}) , (data) =>
        {
            
            _data = data;
            _pushSetting = new int[MAX_PUSH_COUNT];
            _pushSetting[0] = _data["night"];
            _pushSetting[1] = _data["base_attacked_by"];
            _pushSetting[2] = _data["spy_by"];
            _pushSetting[3] = _data["tech_finish"];
            _pushSetting[4] = _data["building_lv_up"];
            _pushSetting[5] = _data["work_shop_finish"];
            _pushSetting[6] = _data["produce_soldier_finish"];
            _pushSetting[7] = _data["tili_full_ts"];
            _pushSetting[8] = _data["tax_full_ts"];
            _pushSetting[9] = _data["res_collect_finish"];
            if (ca != null)
                ca();


        },  true, false);
    }
    /// <summary>
    /// Static and shared by every panel instance, so a toggle in one panel changes what is sent
    /// from any other.
    /// </summary>
    private static int[] _pushSetting;
    private static Dictionary<string, int> _data;
    /// <summary>
    /// The index passed to SetEnable must match the order used in InitDefault, or the wrong slot is
    /// sent.
    /// </summary>
    private void InitEvent()
    {
        night.OnEnableClick(() => SetEnable(true, 0)).OnDisableClick(() => SetEnable(false, 0));
        base_attacked_by.OnEnableClick(() => SetEnable(true, 1)).OnDisableClick(() => SetEnable(false, 1));
        spy_by.OnEnableClick(() => SetEnable(true, 2)).OnDisableClick(() => SetEnable(false, 2));
        tech_finish.OnEnableClick(() => SetEnable(true, 3)).OnDisableClick(() => SetEnable(false, 3));
        building_lv_up.OnEnableClick(() => SetEnable(true, 4)).OnDisableClick(() => SetEnable(false, 4));
        work_shop_finish.OnEnableClick(() => SetEnable(true, 5)).OnDisableClick(() => SetEnable(false, 5));
        produce_soldier_finish.OnEnableClick(() => SetEnable(true, 6)).OnDisableClick(() => SetEnable(false, 6));
        tili_full.OnEnableClick(() => SetEnable(true, 7)).OnDisableClick(() => SetEnable(false, 7));
        tax_full.OnEnableClick(() => SetEnable(true, 8)).OnDisableClick(() => SetEnable(false, 8));
        res_collect_finish.OnEnableClick(() => SetEnable(true,9)).OnDisableClick(() => SetEnable(false, 9));
        _autoAddSoldier.OnEnableClick(() =>
        {
            // The key includes User.Uid, so each account on the device keeps its own setting.
            PlayerPrefs.SetInt(User.Uid + "_autoAddSoldier", 1);
            MessageManager.Show(Lang.Get("战前自动补兵已开启"));
        }).OnDisableClick(() =>
        {
            PlayerPrefs.SetInt(User.Uid + "_autoAddSoldier", 0);
            MessageManager.Show(Lang.Get("战前自动补兵已关闭"));
        });

    }
    private void InitSet()
    {
        // Counts as on when this account has never saved a value.
        _autoAddSoldier.SetDefaultState(PlayerPrefs.GetInt(User.Uid + "_autoAddSoldier",1) == 1 ? true : false);
        night.SetDefaultState(_data[GamePushSetting.night] == 1 ? true : false);
        base_attacked_by.SetDefaultState(_data[GamePushSetting.base_attacked_by] == 1 ? true : false);
        spy_by.SetDefaultState(_data[GamePushSetting.spy_by] == 1 ? true : false);
        tech_finish.SetDefaultState(_data[GamePushSetting.tech_finish] == 1 ? true : false);
        building_lv_up.SetDefaultState(_data[GamePushSetting.building_lv_up] == 1 ? true : false);
        work_shop_finish.SetDefaultState(_data[GamePushSetting.work_shop_finish] == 1 ? true : false);
        produce_soldier_finish.SetDefaultState(_data[GamePushSetting.produce_soldier_finish] == 1 ? true : false);
        tili_full.SetDefaultState(_data[GamePushSetting.tili_full] == 1 ? true : false);
        tax_full.SetDefaultState(_data[GamePushSetting.tax_full] == 1 ? true : false);
        res_collect_finish.SetDefaultState(_data[GamePushSetting.res_collect_finish] == 1 ? true : false);
    }
    /// <summary>
    /// Updates the shared array before sending all ten values as a JSON array; the confirmation
    /// message appears only after the server replies.
    /// </summary>
    private void SetEnable(bool _enable, int index)
    {
        _pushSetting[index] = (_enable ? 1 : 0);
        Rpc.Send<P_None>("setAppPush", LitJson.JsonMapper.ToJson(_pushSetting), (data) =>
        {
            if (_enable)
            {
                MessageManager.Show(Lang.Get("已开启此推送"));
            }
            else
            {
                MessageManager.Show(Lang.Get("已关闭此推送"));
            }
        }, true, false);
    }
    private _SetFunctionEnable night;
    private _SetFunctionEnable base_attacked_by;
    private _SetFunctionEnable spy_by;
    private _SetFunctionEnable tech_finish;
    private _SetFunctionEnable building_lv_up;
    private _SetFunctionEnable work_shop_finish;
    private _SetFunctionEnable produce_soldier_finish;
    private _SetFunctionEnable tili_full;
    private _SetFunctionEnable tax_full;
    private _SetFunctionEnable res_collect_finish;
    private _SetFunctionEnable _autoAddSoldier; //战前自动补兵
    private Transform transform;

}
