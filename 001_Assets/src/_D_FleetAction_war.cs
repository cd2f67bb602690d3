/// <summary>
/// 战事类型的出征界面
/// </summary>

using UnityEngine.UI;
using LitJson;
using UnityEngine;

public class _D_FleetAction_war : Dialog, DialogFleetAction
{
    /// <summary>
    /// Holds the action's name, time, server type and item cost; SetActionType must set it before
    /// SetAction or RefreshWhenAction runs.
    /// </summary>
    ActionTypeParams _actionTypeParams;
    [SerializeField]
    _FleetAction_BattleType _battleTypeMod;
    /// <summary>
    /// Hidden by OnShowPlayerWar and shown again by SetShowFLeetManager.
    /// </summary>
    private GameObject _fleetManager;
    private Button _btnAction;
    private Text _text_BattletypeReachtime;
    private Text _text_CostAF;
    private Text _text_CostEng;
    private Text _txtActionConfirm;
    private Text _textAF;
    private Transform _fleetModAnchor;
    public _Action_FleetGroup _myFleetMod;
    private P_WorldUnitInfo _targetInfo;
    /// <summary>
    /// RefreshActionCost holds this at 0, so this dialog spends no energy.
    /// </summary>
    private long _costEng;//消耗能源
    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void InitRef()
    {
        _fleetManager = UI.Get<Transform>("_fleetManager").gameObject;
        _btnAction = UI.Get<Button>("_btnAction");
        _text_BattletypeReachtime = UI.Get<Text>("_text_BattletypeReachtime");
        _text_CostAF = UI.Get<Text>("_text_CostAF");
        _textAF = UI.Get<Text>("Text_AF");
        _text_CostEng = UI.Get<Text>("_text_CostEng");

        _txtActionConfirm = UI.Get<Text>("_txtActionConfirm");
        _fleetModAnchor = UI.Get<Transform>("_fleetModAnchor");

        // The fleet selector and the action type selector are built here in InitRef, so both exist
        // before OnCreate wires the button.
        GameObject fleetMod = UnityEngine.Object.Instantiate(JDResources.Load<GameObject>("pfb_Action_FleetGroup"));
        fleetMod.transform.SetParent(_fleetModAnchor, false);

        _myFleetMod = new _Action_FleetGroup();
        _myFleetMod.Init(this, this, fleetMod.GetComponent<ObjectGroup>());
        _myFleetMod.InitFleets(this, this);

        _battleTypeMod = new _FleetAction_BattleType();
        _battleTypeMod.Init(this, UI.Get<ObjectGroup>("_battleTypeMod"));
    }

    private void RefreshWhenAction()
    {
        Uinfo.Instance.ShipYard.Refresh(() =>
        {
        });
        Uinfo.Instance.Res.Refresh(() =>
        {
        });

       
        // After a successful launch the action's cost is deducted locally: id 13 through AddTili,
        // and any other id as an item.
        if (_actionTypeParams.cost.id == 13)
        {
            Uinfo.Instance.Player.AddTili(-_actionTypeParams.cost.count);
        }
        else
        {
            Uinfo.Instance.AddItem(_actionTypeParams.cost.id, -_actionTypeParams.cost.count);
        }
    }

    /// <summary>
    /// 设置行动类型
    /// </summary>
    public void SetActionType(ActionTypeParams actionParams)
    {
        _actionTypeParams = actionParams;
        // Same label layout as the base dialog, filled with the action's own name and time.
        _text_BattletypeReachtime.text = string.Format("<color=#00FFFFFF>{0}</color> {1} <color=#FFFF66FF>{2}</color>", _actionTypeParams.name, Lang.Get("舰队航行时间"), WorldUtils.CountTime(_actionTypeParams.time));
        _text_CostAF.text = _actionTypeParams.cost.count.ToString();
        // The cost label shows the count and the item name that RefreshWhenAction later deducts.
        _textAF.text = string.Format("消耗{0}：", Cfg.Item.GetItemName(_actionTypeParams.cost.id));
    }

    private void SetDefense()
    {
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
            return;
        }

        string soldierData = _myFleetMod.GetAtkList();
        if (string.IsNullOrEmpty(soldierData))
        {
            MessageManager.Show(Lang.Get("请选择出征舰队"));
            return;
        }
        bool canAction = true;
        // Cost id 10034 skips the ItemTili check. Any other cost must pass it, and the check
        // handles the failure itself.
        if (_actionTypeParams.cost.id != 10034)
        {
            ItemTili itemTili = new ItemTili(_actionTypeParams.cost.count);
            canAction = itemTili.CheckWithFalseHandle();
        }

        if (canAction)
        {
            // Sends target planet, ship list and action type. Status 1 refreshes, deducts the
            // cost, closes and plays the launch sound; anything else shows the translated message.
            Rpc.SendWithTouchBlocking("createAtkUserGroup", Json.ToJsonString(_targetInfo.planet_id, soldierData, _actionTypeParams.type), data =>
            {
                var jsonData = (JsonData)data;
                if ((int)jsonData[0] == 1)
                {
                    RefreshWhenAction();
                    MessageManager.Show(Lang.Get("舰队已出击"));
                    Close();

                    Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 17, 1.0f, 0.0f, 1.0f);
                }
                else
                {
                    Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
                }
            });
        }
        //新增人物保护时间刷新
        Uinfo.Instance.Player.RefreshProtectTs(null);
    }

    protected override void OnCreate()
    {
        _txtActionConfirm.text = Lang.Get("出击");

        _btnAction.onClick.AddListener(SetAction);
    }

    /// <summary>
    /// 玩家绝地求生
    /// </summary>
    public void OnShowPlayerWar(P_WorldUnitInfo targetInfo)
    {
        _targetInfo = targetInfo;
        // The action type selector gets the target, the fleet mode is free choice, and the
        // management panel starts hidden.
        _battleTypeMod.Show(targetInfo);
        _myFleetMod.Refresh(FLEET_MODE.AT_WILL);
        _fleetManager.SetActive(false);
    }

    /// <summary>
    /// 显示军队管理
    /// </summary>
    public void SetShowFLeetManager()
    {
        _fleetManager.SetActive(true);
    }

    /// <summary>
    /// 根据士兵个数和预计时间刷新消耗能源
    /// </summary>
    public void RefreshActionCost(int soldierNum)
    {
        // 黑市特殊，吃行动力，而可以不吃能源
        _costEng = 0;
        // The label is still written so it reads 0.
        _text_CostEng.text = _costEng.ToString();
    }
}
