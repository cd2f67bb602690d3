/*
 * Full-screen dialog that sends a chosen fleet to a world target, either to attack or occupy it or
 * to join its defence. One of the OnShow methods stores the target, the action kind and any battle
 * group id or end time. It then fills the labels and button visibility and refreshes the embedded
 * _Action_FleetGroup in single or free fleet mode. RefreshActionCost works out the energy cost
 * from the travel time that the OnShow step stored. The action and defence buttons check energy
 * and the selected fleet, wait for the fleet group's preparation step, then send the server call
 * that matches the action kind. Update shows a countdown and a late-arrival warning while a battle
 * end time is set.
 */
using DG.Tweening;
using LitJson;
using System;
using UnityEngine;
using UnityEngine.UI;

public class _D_FleetAction_base : Dialog, DialogFleetAction, IUpdate
{
    /// <summary>
    /// Uses the same unit as TimeManager.ServerTimestamp. Only positive values turn on the
    /// countdown in Update. It is set by the planet and player war openers and reset to -1 by
    /// Close.
    /// </summary>
    private int _endTs;//战斗结束时间

    /// <summary>
    /// Battle group id sent with addToGroup and addToDefGroup; only OnShowPlanetWar and
    /// OnShowPlayerWar set it.
    /// </summary>
    private int _gtid;//战场组编号
    /// <summary>
    /// Decides the labels, the visible button, the cost rule and the server call; every OnShow
    /// method sets it before filling the view.
    /// </summary>
    private FLEET_ACTION_TYPE _battleType;//战斗类型

    private Button _btnAction;
    private Button _btnDefense;
    private Text _txtActionConfirm;
    private Text _textCostEng;
    private Text _text_BattletypeReachtime;
    private Text _textLeftTime1;
    private Text _textAdvise;
    private Text _txt_ResTime;
    private Text _txt_ResCount;
    private Text _txt_ResDesc;
    private GameObject _mod_InfoAttack;
    private GameObject _mod_InfoRes;

    private Transform _fleetModAnchor;
    /// <summary>
    /// Fleet selector built in OnCreate; it supplies the chosen ship list and the pre-battle
    /// preparation step.
    /// </summary>
    public _Action_FleetGroup _myFleetMod;
    private P_WorldUnitInfo _targetInfo;
    /// <summary>
    /// Set by GiveMeActionBasicInfo; it feeds the energy cost and the late-arrival check in Update.
    /// </summary>
    private int _reachTime;//路途时间
    /// <summary>
    /// Taken from res_count when OnShowRes runs, and shown on the mining panel.
    /// </summary>
    private int _resCount;//采集量
    private P_ResHarvest _resInfo;
    /// <summary>
    /// Written by RefreshActionCost and compared with current energy before anything is sent.
    /// </summary>
    private long _costEng;//消耗能源

    protected override void InitRef()
    {
        // Widgets are looked up by node name; OnCreate uses _fleetModAnchor and the buttons, so
        // these must be resolved first.
        _btnAction = UI.Get<Button>("_btnAction");
        _btnDefense = UI.Get<Button>("_btnDefense");
        _txtActionConfirm = UI.Get<Text>("_txtActionConfirm");
        _textCostEng = UI.Get<Text>("_textCostEng");
        _text_BattletypeReachtime = UI.Get<Text>("_text_BattletypeReachtime");
        _textLeftTime1 = UI.Get<Text>("_textLeftTime1");
        _textAdvise = UI.Get<Text>("_textAdvise");

        _txt_ResTime = UI.Get<Text>("_txt_ResTime");
        _txt_ResCount = UI.Get<Text>("_txt_ResCount");
        _txt_ResDesc = UI.Get<Text>("_txt_ResDesc");

        _mod_InfoAttack = UI.Get<Transform>("_mod_InfoAttack").gameObject;
        _mod_InfoRes = UI.Get<Transform>("_mod_InfoRes").gameObject;

        _fleetModAnchor = UI.Get<Transform>("_fleetModAnchor");
    }

    public override void Close()
    {
        // Keeps Update's countdown off until a war opener sets a new end time.
        this._endTs = -1;
        base.Close();
    }

    public override bool IsFullScreen()
    {
        return true;
    }

    private void RefreshWhenAction()
    {
        // Asks shipyard and resource data to reload after a fleet leaves; the callbacks are empty,
        // so nothing waits on the reload.
        Uinfo.Instance.ShipYard.Refresh(() =>
        {
        });
        Uinfo.Instance.Res.Refresh(() =>
        {
        });
    }

    //设置防守
    private void SetDefense()
    {

        // Energy is checked before the fleet, so the buy prompt shows even with no ships picked;
        // confirming the alert opens the energy purchase dialog.
        if (_costEng > Uinfo.Instance.Res.GetResNum(ResType.Energy))
        {
            var dialog = Alert.Ok(Lang.Get("本次行动所需能源不足，建议指挥官立刻购买。"));
            dialog.SetCallback(() =>
            { 
                DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Energy);
            });
        }
        else
        {
            // A null or empty list means no fleet is selected; the dialog stays open and nothing
            // is sent.
            string soldierData = _myFleetMod.GetAtkList();
            if (string.IsNullOrEmpty(soldierData))
            {
                MessageManager.Show(Lang.Get("请选择出征舰队"));
                return;
            }

            // The server call is sent only after the fleet group calls back from its preparation
            // step.
            DoGetReadyForBattle(() =>
            {
                switch (_battleType)
                {
                    case FLEET_ACTION_TYPE.PLANET:
                        // Joins the defence of battle group _gtid. Element 0 of the reply is a
                        // status: 1 refreshes and closes the dialog. Any other status shows the
                        // translated message from element 1 and keeps the dialog open.
                        Rpc.SendWithTouchBlocking("addToDefGroup", Json.ToJsonString(_gtid, soldierData), data =>
                        {
                            var jsonData = (JsonData)data;
                            if ((int)jsonData[0] == 1)
                            {
                                RefreshWhenAction();
                                MessageManager.Show(Lang.Get("加入防守"));
                                DialogManager.CloseDialog(this);
                            }
                            else Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
                        });
                        break;
                    case FLEET_ACTION_TYPE.PLAYER:
                        // Same call and reply handling as the planet case.
                        Rpc.SendWithTouchBlocking("addToDefGroup", Json.ToJsonString(_gtid, soldierData), data =>
                        {
                            var jsonData = (JsonData)data;
                            if ((int)jsonData[0] == 1)
                            {
                                RefreshWhenAction();
                                MessageManager.Show(Lang.Get("加入防守"));
                                DialogManager.CloseDialog(this);
                            }
                            else Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
                        });
                        break;
                    case FLEET_ACTION_TYPE.DEFENSE:
                        // Helps defend by planet id rather than group id. Status 100 refreshes
                        // like a success but alerts with the code. The dialog closes whatever the
                        // status.
                        Rpc.SendWithTouchBlocking("shipHelpDefend", Json.ToJsonString(_targetInfo.planet_id, soldierData), data =>
                        {
                            var jsonData = (JsonData)data;
                            if ((int)jsonData[0] == 1)
                            {
                                RefreshWhenAction();
                                Alert.Ok(Lang.Get("舰队已出发"));
                            }
                            else if ((int)jsonData[0] == 100)
                            {
                                RefreshWhenAction();
                                Alert.Ok(Lang.Get("未定义返回值:{0}"), 100);
                            }
                            else Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));

                            DialogManager.CloseDialog(this);
                        });
                        break;
                }
            });
        }
    }

    //设置行动
    private void SetAction()
    {
        if (_costEng > Uinfo.Instance.Res.GetResNum(ResType.Energy))
        {
            var dialog = Alert.Ok(Lang.Get("本次行动所需能源不足，建议指挥官立刻购买。"));
            dialog.SetCallback(() =>
            { 
                DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Energy);
            });
        }
        else
        {
            // Both launch sounds play before the fleet check, so they play even when no fleet is
            // chosen.
            Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 17, 1.0f, 0.0f, 1.0f);
            Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 18, 1.0f, 1.0f, 1.0f);

            string soldierData = _myFleetMod.GetAtkList();
            if (string.IsNullOrEmpty(soldierData))
            {
                MessageManager.Show(Lang.Get("请选择出征舰队"));
                return;
            }

            DoGetReadyForBattle(() =>
            {
                switch (_battleType)
                {
                    case FLEET_ACTION_TYPE.GRID:
                        // Occupies an empty cell by planet id. The reply is typed as int and its
                        // value is not read, so every reply refreshes, shows the world coordinate
                        // and closes.
                        Rpc.SendWithTouchBlocking<int>("createBlankGroup", Json.ToJsonString(_targetInfo.planet_id, soldierData), data =>
                        {
                            RefreshWhenAction();
                            MessageManager.Show(string.Format(Lang.Get("前往占领{0}空间坐标的舰队已经出发"), WorldPositionCul.PlanetId_to_WorldPos_String(_targetInfo.planet_id)));
                            Close();
                        });
                        break;
                    case FLEET_ACTION_TYPE.PLANET:
                        // Joins battle group _gtid as an attacker; the reply is handled as in the
                        // defence calls.
                        Rpc.SendWithTouchBlocking("addToGroup", Json.ToJsonString(_gtid, soldierData), data =>
                        {
                            var jsonData = (JsonData)data;
                            if ((int)jsonData[0] == 1)
                            {
                                RefreshWhenAction();
                                MessageManager.Show(Lang.Get("舰队已向目标进发"));
                                DialogManager.CloseDialog(this);
                            }
                            else Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
                        });
                        break;
                    case FLEET_ACTION_TYPE.PLAYER:
                        // Same call as the planet case, with a different success message.
                        Rpc.SendWithTouchBlocking("addToGroup", Json.ToJsonString(_gtid, soldierData), data =>
                        {
                            var jsonData = (JsonData)data;
                            if ((int)jsonData[0] == 1)
                            {
                                RefreshWhenAction();
                                MessageManager.Show(Lang.Get("加入袭击"));
                                DialogManager.CloseDialog(this);
                            }
                            else Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
                        });
                        break;
                    case FLEET_ACTION_TYPE.RES:
                        // Attacks by planet id with a trailing argument of 1. Status 100 refreshes
                        // like a success but alerts with the code. The dialog closes for every
                        // status.
                        Rpc.SendWithTouchBlocking("doAtkCastle", Json.ToJsonString(_targetInfo.planet_id, soldierData, 1), data =>
                        {
                            var jsonData = (JsonData)data;
                            if ((int)jsonData[0] == 1)
                            {
                                RefreshWhenAction();
                                MessageManager.Show(Lang.Get("舰队已出击"));
                            }
                            else if ((int)jsonData[0] == 100)
                            {
                                RefreshWhenAction();
                                Alert.Ok(Lang.Get("未定义返回值:{0}"), 100);
                            }
                            else Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));

                            DialogManager.CloseDialog(this);
                        });
                        break;
                    default:
                        // PIRATE and any other type send the same attack as RES. The protection
                        // time is also refreshed again inside this reply handler.
                        Rpc.SendWithTouchBlocking("doAtkCastle", Json.ToJsonString(_targetInfo.planet_id, soldierData, 1), data =>
                        {
                            var jsonData = (JsonData)data;
                            if ((int)jsonData[0] == 1)
                            {
                                RefreshWhenAction();
                                MessageManager.Show(Lang.Get("舰队已出击"));
                            }
                            else if ((int)jsonData[0] == 100)
                            {
                                RefreshWhenAction();
                                Alert.Ok(Lang.Get("未定义返回值:{0}"), 100);
                            }
                            else Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));

                            DialogManager.CloseDialog(this);
                        });
                        Uinfo.Instance.Player.RefreshProtectTs(null);
                        break;
                }
            });

            // Runs whenever the energy and fleet checks pass, whatever the server later replies.
            Uinfo.Instance.Player.RefreshProtectTs(null);
        }
    }

    //占领行动前做的工作，先选将再说
    private void DoGetReadyForBattle(Action callback = null)
    {
        // Wraps the fleet group's preparation so callers may pass null; the callback runs only
        // once the fleet group calls back.
        _myFleetMod.GetReadyForBattle(() =>
        {
            if (callback != null)
            {
                callback();
            }
        });
    }

    private void GiveMeResInfo()
    {
        string unitName = "";
        // Scales the default time by the share of the node still filled. Multiplying before the
        // integer division keeps precision: a default of 3600 with 500 of 1000 left gives 1800.
        // max_count must be non-zero.
        int totalResTime = P_ResHarvest.default_Time * _resInfo.res_count / _resInfo.max_count;
        // Maps the land type to the item whose name labels the resource; any other type leaves the
        // name empty.
        switch (_targetInfo.land_type)
        {
            case 301:
                unitName = Cfg.Item.GetItemName(1);//元素
                break;
            case 302:
                unitName = Cfg.Item.GetItemName(2);//陨能
                break;
            case 303:
                unitName = Cfg.Item.GetItemName(3);//碎片
                break;
            case 305:
                unitName = Cfg.Item.GetItemName(10);//类型为繁星，获取对应名称
                break;
        }

        // Format arguments are reordered: {2} is the localized prefix, {1} the resource name and
        // {0} the amount in white.
        _txt_ResCount.text = string.Format("{2}{1}：<Color=#ffffffff>{0}</Color>", _resCount, unitName, Lang.Get("蕴藏"));
        _txt_ResDesc.text = string.Format("Lv.{0} {1}", _targetInfo.land_lv, _targetInfo.planet_name2);
        _txt_ResTime.text = string.Format("{1}：<Color=#ffffffff>{0}</Color>", WorldUtils.CountTime_HMS(totalResTime), Lang.Get("开采时间"));
    }

    private void GiveMeActionBasicInfo()
    {
        // Stored in a field because RefreshActionCost and Update read it later.
        _reachTime = WorldUtils.Inst.GetReachTimeFromBase(_targetInfo.planet_id);
        // Only text2 is initialized here; every branch below, including default, assigns text1.
        string text1, text2 = WorldUtils.CountTime(_reachTime);
        switch (_battleType)
        {
            case FLEET_ACTION_TYPE.PIRATE:
                text1 = Lang.Get("讨伐海盗");
                _btnDefense.gameObject.SetActive(false);
                _btnAction.gameObject.SetActive(true);
                _mod_InfoAttack.SetActive(false);
                break;
            case FLEET_ACTION_TYPE.PLANET:
                // A target in the player's own state counts as friendly and shows only the defence
                // button; any other target shows only the attack button.
                if (_targetInfo.state == Uinfo.Instance.Player.Info.ustate)
                {
                    text1 = Lang.Get("协助防守");
                    _btnDefense.gameObject.SetActive(true);
                    _btnAction.gameObject.SetActive(false);
                }
                else
                {
                    text1 = Lang.Get("参与进攻");
                    _btnDefense.gameObject.SetActive(false);
                    _btnAction.gameObject.SetActive(true);
                }
                _mod_InfoAttack.SetActive(true);
                break;
            case FLEET_ACTION_TYPE.PLAYER:
                if (_targetInfo.state == Uinfo.Instance.Player.Info.ustate)
                {
                    text1 = Lang.Get("协助防守");
                    _btnDefense.gameObject.SetActive(true);
                    _btnAction.gameObject.SetActive(false);
                }
                else
                {
                    text1 = Lang.Get("参与进攻");
                    _btnDefense.gameObject.SetActive(false);
                    _btnAction.gameObject.SetActive(true);
                }
                _mod_InfoAttack.SetActive(true);
                break;
            case FLEET_ACTION_TYPE.DEFENSE:
                text1 = Lang.Get("驻防任务");
                _btnDefense.gameObject.SetActive(true);
                _btnAction.gameObject.SetActive(false);
                _mod_InfoAttack.SetActive(false);
                break;
            case FLEET_ACTION_TYPE.RES:
                // The attack info panel is left as SetMenu set it, which hides it for RES.
                text1 = Lang.Get("占领资源矿");
                _btnDefense.gameObject.SetActive(false);
                _btnAction.gameObject.SetActive(true);
                break;
            case FLEET_ACTION_TYPE.GRID:
                text1 = Lang.Get("攻占目标区域");
                _btnDefense.gameObject.SetActive(false);
                _btnAction.gameObject.SetActive(true);
                _mod_InfoAttack.SetActive(false);
                break;
            default:
                text1 = Lang.Get("未知类型");
                _btnDefense.gameObject.SetActive(false);
                _btnAction.gameObject.SetActive(true);
                _mod_InfoAttack.SetActive(false);
                break;
        }
        _text_BattletypeReachtime.text = string.Format("<color=#00FFFFFF>{0}</color> {1} <color=#FFFF66FF>{2}</color>", text1, Lang.Get("舰队航行时间"), text2);


        // This second switch picks the advice line; Update may overwrite it with a late-arrival
        // warning while an end time is set.
        switch (_battleType)
        {
            case FLEET_ACTION_TYPE.RES:
                // Remaining capacity is max_cqr minus cur_cqr, so 5 and 3 give 2. _resInfo must
                // already be set, as OnShowRes does.
                _textAdvise.text = string.Format(Lang.Get("您当前还可以占领{0}座资源矿"), _resInfo.max_cqr - _resInfo.cur_cqr);
                break;
            case FLEET_ACTION_TYPE.PIRATE:
                _textAdvise.text = Lang.Get("清剿海盗，获得资源");
                break;
            case FLEET_ACTION_TYPE.PLANET:
                if (_targetInfo.state == Uinfo.Instance.Player.Info.ustate)
                {
                    _textAdvise.text = Lang.Get("加入战役，参与防守");
                }
                else
                {
                    _textAdvise.text = Lang.Get("加入战役，参与进攻");
                }
                break;
            case FLEET_ACTION_TYPE.PLAYER:
                if (_targetInfo.state == Uinfo.Instance.Player.Info.ustate)
                {
                    _textAdvise.text = Lang.Get("协助友方，防守基地");
                }
                else
                {
                    _textAdvise.text = Lang.Get("加入袭击，掠夺资源");
                }
                break;
            case FLEET_ACTION_TYPE.DEFENSE:
                _textAdvise.text = Lang.Get("协助友方，防守基地");
                break;
            case FLEET_ACTION_TYPE.GRID:
                _textAdvise.text = "";
                break;
        }
       
    }

    /// <summary>
    /// 显示出征界面(野怪)
    /// </summary>
    public void OnShow(P_WorldUnitInfo targetInfo)
    {
        // Sets panel visibility directly instead of through SetMenu.
        _mod_InfoRes.SetActive(false);
        _mod_InfoAttack.SetActive(true);
        _targetInfo = targetInfo;
        _battleType = FLEET_ACTION_TYPE.PIRATE;
        GiveMeActionBasicInfo();
        // A pirate target allows a single fleet; any other target allows free fleet choice.
        if (PlanetTypeID.GetPlanetType(targetInfo.land_type) == PlanetType.Pirate)
        {
            _myFleetMod.Refresh(FLEET_MODE.SINGLE);
        }
        else
        {
            _myFleetMod.Refresh(FLEET_MODE.AT_WILL);
        }

    }

    private void SetMenu()
    {
        // Only RES shows the mining panel and hides the attack panel; other types leave the attack
        // panel as it was.
        if (_battleType == FLEET_ACTION_TYPE.RES)
        {
            _mod_InfoRes.SetActive(true);
            _mod_InfoAttack.SetActive(false);
        }
        else
        {
            _mod_InfoRes.SetActive(false);
        }
    }

    /// <summary>
    /// 显示出征界面采矿
    /// </summary>
    public void OnShowRes(P_WorldUnitInfo _resTarget, P_ResHarvest resInfo)
    {
        // Must come before GiveMeActionBasicInfo and GiveMeResInfo, which both read _resInfo.
        _resInfo = resInfo;
        _resCount = _resInfo.res_count;

        _targetInfo = _resTarget;
        _battleType = FLEET_ACTION_TYPE.RES;
        SetMenu();//设置界面风格
        GiveMeActionBasicInfo();//基本信息
        GiveMeResInfo();//设置资源信息
        _myFleetMod.Refresh(FLEET_MODE.SINGLE);
    }

    /// <summary>
    /// 显示出征界面星球战争
    /// </summary>
    public void OnShowPlanetWar(P_WorldUnitInfo targetInfo, int gtid, int endTs)
    {
        _gtid = gtid;
        // A positive end time starts the countdown in Update.
        _endTs = endTs;
        _targetInfo = targetInfo;
        _battleType = FLEET_ACTION_TYPE.PLANET;
        SetMenu();//设置界面风格
        GiveMeActionBasicInfo();

        _myFleetMod.Refresh(FLEET_MODE.AT_WILL);
    }

    /// <summary>
    /// 防御玩家
    /// </summary>
    public void OnShowPlayerDefense(P_WorldUnitInfo targetInfo)
    {
        _targetInfo = targetInfo;
        _battleType = FLEET_ACTION_TYPE.DEFENSE;
        SetMenu();//设置界面风格
        GiveMeActionBasicInfo();

        _myFleetMod.Refresh(FLEET_MODE.AT_WILL);
    }

    /// <summary>
    /// 显示出征界面玩家战争
    /// </summary>
    public void OnShowPlayerWar(P_WorldUnitInfo targetInfo, int gtid, int endTs)
    {
        _gtid = gtid;
        _endTs = endTs;
        _targetInfo = targetInfo;
        _battleType = FLEET_ACTION_TYPE.PLAYER;
        SetMenu();//设置界面风格
        GiveMeActionBasicInfo();

        _myFleetMod.Refresh(FLEET_MODE.AT_WILL);
    }

    /// <summary>
    /// 显示出征界面攻占空白网格
    /// </summary>
    public void OnShowAttackGrid(int planet_id)
    {
        _mod_InfoRes.SetActive(false);
        _mod_InfoAttack.SetActive(true);
        // A fresh object carries only the planet id, which the reach time and the createBlankGroup
        // call read.
        _targetInfo = new P_WorldUnitInfo();
        _targetInfo.planet_id = planet_id;
        _battleType = FLEET_ACTION_TYPE.GRID;
        GiveMeActionBasicInfo();

        _myFleetMod.Refresh(FLEET_MODE.AT_WILL);
    }

    /// <summary>
    /// 根据士兵个数和预计时间刷新消耗能源
    /// </summary>
    public void RefreshActionCost(int soldierNum)
    {
        // Reads _reachTime, so an OnShow method must run first. For PLANET, PLAYER and GRID the
        // result is replaced by 0 whatever the soldier count.
        _costEng = WorldUtils.GetActionCostEng(soldierNum, _reachTime);
        //加入战役是无消耗
        if (_battleType == FLEET_ACTION_TYPE.PLANET ||
            _battleType == FLEET_ACTION_TYPE.PLAYER ||
            _battleType == FLEET_ACTION_TYPE.GRID)
        {
            _costEng = 0;
        }
        _textCostEng.text = _costEng.ToString();
        if (_battleType == FLEET_ACTION_TYPE.RES)
        {
            GiveMeResInfo();
        }
    }

    protected override void OnCreate()
    {
        
        // Instantiates the fleet selector prefab under the anchor found in InitRef, keeping its
        // local layout because worldPositionStays is false.
        GameObject fleetMod = UnityEngine.Object.Instantiate(JDResources.Load<GameObject>("pfb_Action_FleetGroup"));
        fleetMod.transform.SetParent(_fleetModAnchor, false);

        _myFleetMod = new _Action_FleetGroup();
        _myFleetMod.Init(this, this, fleetMod.GetComponent<ObjectGroup>());
        _myFleetMod.InitFleets(this, this);

        _txtActionConfirm.text = Lang.Get("出击");

        // Every branch of GiveMeActionBasicInfo shows exactly one of these two buttons.
        _btnAction.onClick.AddListener(SetAction);
        _btnDefense.onClick.AddListener(SetDefense);
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    public void Update()
    {
        // Does work only while _endTs is positive.
        long timeEpochSecNow = TimeManager.ServerTimestamp;

        if (_endTs > 0)
        {
            _textLeftTime1.text = WorldUtils.getLastTime(_endTs);
            // Warns when the fleet would land after the battle ends: a current time of 1000 plus
            // 300 of travel passes an end time of 1200.
            if (timeEpochSecNow + _reachTime > _endTs)
            {
                _textAdvise.text = Lang.Get("舰队航行时间超出，无法加入战斗");
            }
        }
    }
}
