/*
 * Lets the player pick an action type inside _D_FleetAction_war. Init must run before Show. It
 * builds three items, numbered 1 to 3, from child groups. Show writes the target's name,
 * coordinates and base travel time, gives every item the target, preselects the first item that
 * allows an attack, and sends its parameters to the main dialog. ChoseActionType marks the picked
 * item, updates the main dialog, switches it to the fleet manager, and hides this panel.
 */
using UnityEngine.UI;
using UnityEngine;

public class _FleetAction_BattleType
{
    [SerializeField]
    private _D_FleetAction_war _mainDialog;
    [SerializeField]
    private _FleetAction_BattleTypeItem[] _typeItem;
    [SerializeField]
    private Text _txtTarget;
    [SerializeField]
    private Text _txtPosition;
    [SerializeField]
    private Text _txtTime;

    [SerializeField]
    private Button _btnConfirm;

    P_WorldUnitInfo _targetInfo;
    ObjectGroup UI;

    public void Init(_D_FleetAction_war a, ObjectGroup obj)
    {
        _mainDialog = a;
        UI = obj;
        _typeItem = new _FleetAction_BattleTypeItem[3];
        for (int i = 0; i < 3; i++)
        {
            _typeItem[i] = new _FleetAction_BattleTypeItem();
            // Item i gets action number i + 1 and child group "_typeItem" + i, so i = 0 gives 1
            // and "_typeItem0".
            _typeItem[i].Init(this, (i + 1),obj.Get<ObjectGroup>("_typeItem" + i));
        }

        _txtTarget = UI.Get<Text>("_txtTarget");
        _txtPosition = UI.Get<Text>("_txtPosition");
        _txtTime = UI.Get<Text>("_txtTime");
        _btnConfirm = UI.Get<Button>("_btnConfirm");

        // Confirming hides this panel and closes the whole main dialog.
        _btnConfirm.onClick.AddListener(() =>
        {
            UI.gameObject.SetActive(false);
            _mainDialog.Close();
        });
    }

    public void Show(P_WorldUnitInfo targetInfo)
    {
        _targetInfo = targetInfo;
        _txtTarget.text = targetInfo.GetPlanetLvName();
        _txtPosition.text = string.Format("{0}{1}", Lang.Get("坐标:"), WorldPositionCul.PlanetId_to_WorldPos_String(targetInfo.planet_id));
        _txtTime.text = string.Format("{0} {1}", Lang.Get("基础航行时间"), WorldUtils.CountTime(WorldUtils.Inst.GetReachTimeFromBase(_targetInfo.planet_id)));
        GiveMeActionBasicInfo();
        UI.gameObject.SetActive(true);
        // Sends the parameters of the item GiveMeActionBasicInfo chose just before this.
        _mainDialog.SetActionType(_typeItem[_chosenIndex].GetActionParams());
    }

    int _chosenIndex;
    void GiveMeActionBasicInfo()
    {
        // Reset so that only the first attack-enabled item is chosen, while every item still
        // receives the target.
        _chosenIndex = -1;
        for (int i = 0; i < 3; i++)
        {
            _typeItem[i].SetTarget(_targetInfo);
            if (_chosenIndex < 0 && _typeItem[i].EnableAttack())
            {
                _chosenIndex = i;
            }
        }
    }

    public void ChoseActionType(int actionIndex)
    {
        SetActionType(actionIndex);
        _mainDialog.SetShowFLeetManager();
        UI.gameObject.SetActive(false);
    }

    void SetActionType(int actionIndex)
    {
        _chosenIndex = actionIndex;
        for (int i = 0; i < _typeItem.Length; i++)
        {
            // Exactly one item, the one at the chosen index, is marked as chosen.
            _typeItem[i].SetChosen(i == _chosenIndex);
        }
        _mainDialog.SetActionType(_typeItem[_chosenIndex].GetActionParams());
    }
}
