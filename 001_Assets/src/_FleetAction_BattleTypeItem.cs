/*
 * Builds one selectable attack-type row in a fleet action panel and works out what launching that
 * attack at a target would take. Init binds the row's widgets, sets the type name and computes the
 * action-point cost: the type's default less a chief-rights bonus, floored at 0. SetTarget must
 * come after Init. It takes the target's travel time from base, decides whether this type may
 * attack, adjusts the time and chooses how the cost is paid. The results go into one shared
 * ActionTypeParams that GetActionParams returns, and the row's button passes its index back to the
 * owning panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System;

public class _FleetAction_BattleTypeItem
{
    private _FleetAction_BattleType _mainMod;
    private Button _button;
    private Text _txtTime;
    private Text _txtCost;

    private Transform _IconText;
    private Text _ItemCost;
    private Text _textCost_free;
    private Button _ItemBtn;

    private int _action_type;
    private string _type_name;
    private int _type_CostAF;
    private int _action_index;
    private bool _isChosen;
    private P_WorldUnitInfo _targetInfo;

    private bool _enableAttack = false;

    private ObjectGroup UI;

    public void Init(_FleetAction_BattleType mod, int type, ObjectGroup obj)
    {
        _mainMod = mod;
        _action_type = type;

        UI = obj;

        _button = UI.Get<Button>("_button");
        _txtTime = UI.Get<Text>("_txtTime");
        _txtCost = UI.Get<Text>("_txtCost");

        _IconText = UI.Get<Transform>("IconText");
        _ItemCost = UI.Get<Text>("_ItemCost");
        _textCost_free = UI.Get<Text>("_txtCost_free");
        _ItemBtn = UI.Get<Button>("_ItemButton");

        // Types are expected to run from 1 to 3, because this index reads the three-entry cost and
        // delay tables.
        _action_index = _action_type - 1;
        SetTypeCostAf();

        // Item 10034 can pay for action points at one item per 5 points, rounded up, so a cost of
        // 17 needs 4 items. These labels use the cost computed during Init, and SetTarget does not
        // rewrite them.
        _ItemCost.text = String.Format("{0}x{1}", Cfg.Item.GetItemName(10034), Mathf.CeilToInt(_type_CostAF / 5f));
        _txtCost.text = String.Format("{0} x{1}", Lang.Get("消耗行动力"), _type_CostAF.ToString());
        _ItemBtn.onClick.AddListener(delegate
        {
            DialogManager.Show<_D_ItemTip>().OnShow(10034, Mathf.CeilToInt(_type_CostAF / 5f), _ItemBtn.transform.position);
        });
        _button.onClick.AddListener(delegate
        {
            _mainMod.ChoseActionType(_action_index);
        });

        switch (_action_type)
        {
            case (int)ACTION_TYPE.ATTACK_TYPE_FAST_WAR:
                _type_name = Lang.Get("闪电战");
                break;

            case (int)ACTION_TYPE.ATTACK_TYPE_ROAD_WAR:
                _type_name = Lang.Get("突袭战");
                break;

            default:
                _type_name = Lang.Get("远征战");
                break;
        }
    }

    /// <summary>
    /// Base action-point cost for each type index, before the chief bonus is taken off.
    /// </summary>
    private static int[] _type_CostAF_default = new int[3] { 5, 10, 20 };
    public void SetChosen(bool isChosen)
    {
        if (_isChosen != isChosen)
        {
            _isChosen = isChosen;
        }
    }

    /// <summary>
    /// Extra travel time added when a type is used on a target that is nearer than its own range
    /// band.
    /// </summary>
    private static int[] _type_DeltaReachTime = new int[3] { 0, 300, 600 };
    public void SetTarget(P_WorldUnitInfo targetInfo)
    {
        _targetInfo = targetInfo;
        int reachTime = WorldUtils.Inst.GetReachTimeFromBase(_targetInfo.planet_id);
        int _time = reachTime;
        _enableAttack = true;
        // Example with reachTime 250: the fast type stays enabled at 250, and the road type adds
        // the delay at its own index. The far type always stays enabled: it adds the entry at its
        // index up to 300, the entry one index lower from 301 to 600, and nothing above 600. Types
        // outside these three cases keep the button on and use the raw time.
        switch (_action_type)
        {
            case (int)ACTION_TYPE.ATTACK_TYPE_FAST_WAR:
                // Fast attacks are allowed only up to a reach time of 300.
                if (reachTime > 300)
                {
                    _enableAttack = false;
                }
                else
                {
                    _enableAttack = true;
                }
                break;
            case (int)ACTION_TYPE.ATTACK_TYPE_ROAD_WAR:
                // Road attacks are disabled beyond 600, use the raw time from 301 to 600, and are
                // delayed at 300 or below.
                if (reachTime > 600)
                {
                    _enableAttack = false;
                }
                else if (reachTime > 300)
                {
                    _enableAttack = true;
                }
                else
                {
                    _enableAttack = true;
                    _time = reachTime + _type_DeltaReachTime[_action_index];
                }
                break;
            case (int)ACTION_TYPE.ATTACK_TYPE_FAR_WAR:
                if (reachTime > 600)
                {
                    _enableAttack = true;
                }
                else if (reachTime > 300)
                {
                    _enableAttack = true;
                    _time = reachTime + _type_DeltaReachTime[_action_index - 1];
                }
                else
                {
                    _enableAttack = true;
                    _time = reachTime + _type_DeltaReachTime[_action_index];
                }
                break;
        }

        _button.gameObject.SetActive(_enableAttack);
        _txtTime.text = String.Format("{0} {1}", Lang.Get("航行时间"), WorldUtils.CountTime(_time));

        // The same params object is reused on every call, so a caller that kept a reference sees
        // these new values; cost is a fresh P_Item each time.
        _actionParams.name = _type_name;
        _actionParams.type = _action_type;
        _actionParams.time = _time;
        _actionParams.cost = new P_Item();
        // basicTime keeps the unadjusted travel time, while time carries any added delay.
        _actionParams.basicTime = reachTime;

        var bagnum = Uinfo.Instance.Bag.GetItemCount(10034);
        _IconText.gameObject.SetActive(false);
        _textCost_free.gameObject.SetActive(false);
        _txtCost.gameObject.SetActive(false);
        // A zero cost is recorded as free action points. Otherwise items are charged when the bag
        // holds enough: a cost of 10 with 2 items gives 10 >= 10 and a charge of 2 items, while
        // with 1 item it falls back to 10 action points.
        if (_type_CostAF == 0)
        {
            _textCost_free.gameObject.SetActive(true);
            _actionParams.cost.id = ItemId.AF;
            _actionParams.cost.count = 0;
        }
        else if (bagnum * 5 >= _type_CostAF)
        {
            _IconText.gameObject.SetActive(true);
            _actionParams.cost.id = 10034;
            _actionParams.cost.count = Mathf.CeilToInt(_type_CostAF / 5f);
        }
        else
        {
            _txtCost.gameObject.SetActive(true);
            _actionParams.cost.id = ItemId.AF;
            _actionParams.cost.count = _type_CostAF;
        }

        // Recomputes the cost after it has been used above, so a changed chief bonus takes effect
        // on the next SetTarget, not this one.
        SetTypeCostAf();
    }

    public bool EnableAttack()
    {
        return _enableAttack;
    }

    private void SetTypeCostAf()
    {
        // Example: a default of 20 with a bonus of 3 gives 17; a bonus above the default clamps to
        // 0, which SetTarget treats as free.
        _type_CostAF = Mathf.Max(0, _type_CostAF_default[_action_index] - (int)Cfg.ChiefRights.GetBaseWarAFbuf(Uinfo.Instance.Player.Info.uchief));
    }

    private ActionTypeParams _actionParams = new ActionTypeParams();
    public ActionTypeParams GetActionParams()
    {
        return _actionParams;
    }
}

/// <summary>
/// Outcome of one SetTarget call for a single attack type, read by whatever launches the action.
/// </summary>
public class ActionTypeParams
{
    public string name;
    public int type;
    public P_Item cost;
    public int time;
    public int basicTime;
}
