/*
 * Owns the three fleet panels of the fleet-action dialog and decides which fleets take part. Init
 * looks up the roots and registers for per-frame updates, and InitFleets creates the panels.
 * Refresh then groups the player's used ships by team and passes them to the panels in the order
 * held in _fleetIdIndex. In-action choices are stored per team id, applied back to the panels, and
 * summed into a soldier cost for the dialog. Heal requests from panels or from GetReadyForBattle
 * are queued and sent in batches by Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class _Action_FleetGroup : IUpdate
{
    public void Init(Dialog a, DialogFleetAction b, ObjectGroup c)
    {
        this._mainDialog = a;
        this._mainPage = b;
        this.UI = c;
        this._fleetRoots = new Transform[3];
        this._txtLvLock = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            this._fleetRoots[i] = this.UI.Get<Transform>("FleetRoot" + i);
            this._txtLvLock[i] = this.UI.Get<Text>("_txtLvLock" + i);
        }
        JDBehaviourManager.RegisterUpdateBehaviour(this);
    }

    /// <summary>
    /// Comma-separated team ids of in-action panels, in slot order. For example, slots holding
    /// teams 3 and 1, both in action, give "3,1"; the result is empty when none are in action.
    /// </summary>
    public string GetAtkList()
    {
        string text = "";
        for (int i = 0; i < this._fleets.Length; i++)
        {
            bool flag = this._fleets[i].GetInAction() == 1;
            if (flag)
            {
                bool flag2 = text == "";
                if (flag2)
                {
                    string text2 = this._fleets[i].GetTeamId().ToString();
                    text = text2;
                }
                else
                {
                    text = text + "," + this._fleets[i].GetTeamId().ToString();
                }
            }
        }
        return text;
    }

    /// <summary>
    /// Swaps teamId with the team one slot before it, so [1,2,3] with teamId 3 becomes [1,3,2]. The
    /// search starts at slot 1, so the team already in front never moves, and the rebuild runs only
    /// after a swap.
    /// </summary>
    public void TeamIndexChange(int teamId)
    {
        for (int i = 1; i < this._fleetIdIndex.Length; i++)
        {
            bool flag = this._fleetIdIndex[i] == teamId;
            if (flag)
            {
                this._fleetIdIndex[i] = this._fleetIdIndex[i - 1];
                this._fleetIdIndex[i - 1] = teamId;
                this.RefreshFleetInfo();
                return;
            }
        }
    }

    /// <summary>
    /// Rebuilds _fleetGroup from the used ships. Each ship with a positive team_id goes to the slot
    /// whose _fleetIdIndex entry matches that id; team_id 0 is skipped.
    /// </summary>
    private void RefreshFleetInfo()
    {
        this._fleetGroup = new List<List<P_ShipInfo>>();
        List<P_ShipInfo> usedShips = Uinfo.Instance.ShipYard.UsedShips;
        Dictionary<int, P_FleetAction_common> playerFleetActionS = WorldFleetInfo.Inst.GetPlayerFleetActionS();
        int num = 0;
        int num2 = 0;
        JDDebug.Dump(this._fleetIdIndex, "");
        for (int i = 0; i < usedShips.Count; i++)
        {
            num = (int)usedShips[i].team_id;
            bool flag = num > 0;
            if (flag)
            {
                for (int j = 0; j < 3; j++)
                {
                    bool flag2 = this._fleetIdIndex[j] == num;
                    if (flag2)
                    {
                        num2 = j;
                        // Pads with empty lists so the slot exists. With only team 2 ships and
                        // order [1,2,3], _fleetGroup gets two lists, and slot 0 is empty but still
                        // shown.
                        bool flag3 = this._fleetGroup.Count <= num2;
                        if (flag3)
                        {
                            for (int k = this._fleetGroup.Count; k <= num2; k++)
                            {
                                this._fleetGroup.Add(new List<P_ShipInfo>());
                            }
                        }
                        this._fleetGroup[num2].Add(usedShips[i]);
                        break;
                    }
                }
            }
        }
        // Team id of the first shown slot that is not busy, or -1 if there is none.
        int num3 = -1;
        for (int l = 0; l < this._fleets.Length; l++)
        {
            bool flag4 = l < this._fleetGroup.Count;
            if (flag4)
            {
                this._fleets[l].Refresh(this._fleetGroup[l], this._fleetIdIndex[l]);
                // A team is busy when the world's current player fleet actions contain its id.
                bool busy = playerFleetActionS != null && playerFleetActionS.ContainsKey(this._fleets[l].GetTeamId());
                this._fleets[l].SetBusy(busy);
                // Every shown panel starts in the ready state before the mode decides which ones
                // to select.
                this._fleets[l].SetInAction(0);
                bool flag5 = !this._fleets[l].CheckBusy() && num3 < 0;
                if (flag5)
                {
                    num3 = this._fleets[l].GetTeamId();
                }
            }
            else
            {
                // Slots beyond the needed count are hidden.
                this._fleets[l].CloseMod();
            }
        }
        // Single mode selects only the first free fleet; every other mode selects all free shown
        // fleets.
        switch (this._fleet_mode)
        {
            case FLEET_MODE.SINGLE:
                bool flag6 = num3 > 0;
                if (flag6)
                {
                    this.SetFleetInAction(num3, true);
                }
                break;
            default:
                for (int m = 0; m < this._fleets.Length; m++)
                {
                    bool flag7 = m < this._fleetGroup.Count && !this._fleets[m].CheckBusy();
                    if (flag7)
                    {
                        this.SetFleetInAction(this._fleets[m].GetTeamId(), true);
                    }
                }
                break;
        }
        this.RefreshActionCost();
    }

    /// <summary>
    /// Clears all in-action choices and snaps every panel to ready before rebuilding. The mode
    /// defaults to AT_WILL.
    /// </summary>
    public void Refresh(FLEET_MODE mode = FLEET_MODE.AT_WILL)
    {
        this._fleet_mode = mode;
        this._fleetInActionStates = new Dictionary<int, bool>
        {
            {
                1,
                false
            },
            {
                2,
                false
            },
            {
                3,
                false
            }
        };
        for (int i = 0; i < this._fleets.Length; i++)
        {
            this._fleets[i].Reset();
        }
        this.RefreshFleetInfo();
    }

    /// <summary>
    /// Needs Init first, because it uses _fleetRoots and _txtLvLock. Creates one panel per root
    /// from the pfb_Action_Fleet prefab and passes the root's index as the panel's slot.
    /// </summary>
    public void InitFleets(DialogFleetAction f, Dialog f2)
    {
        this._mainPage = f;
        this._mainDialog = f2;
        GameObject gameObject = JDResources.Load<GameObject>("pfb_Action_Fleet");
        this._fleets = new _Action_Fleet[3];
        string[] ary = new string[]
        {
            Lang.Get("第一舰队"),
            Lang.Get("第二舰队"),
            Lang.Get("第三舰队")
        };
        for (int i = 0; i < this._fleetRoots.Length; i++)
        {
            GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(gameObject);
            gameObject2.transform.SetParent(this._fleetRoots[i], false);
            this._fleets[i] = new _Action_Fleet();
            this._fleets[i].Init(gameObject2.GetComponent<ObjectGroup>());
            this._fleets[i].CreateShipItemList(this, i);
            // The lock text for slot i names tech level i as what unlocks that fleet.
            this._txtLvLock[i].text = string.Format(Lang.Get("研发科技 {0} 解锁{1}"), string.Format("{0}Lv.{1}", Lang.Get("舰队指挥"), i), ary[i]);
        }
    }

    /// <summary>
    /// In single mode every team is cleared first, so at most one stays in action.
    /// </summary>
    public void SetFleetInAction(int teamId, bool inAction)
    {
        bool flag = this._fleet_mode == FLEET_MODE.SINGLE;
        if (flag)
        {
            for (int i = 1; i <= 3; i++)
            {
                this._fleetInActionStates[i] = false;
            }
        }
        this._fleetInActionStates[teamId] = inAction;
        this.RefreshFleetsInActionStates();
    }

    public void RefreshFleetsInActionStates()
    {
        // Only shown slots are updated; hidden panels keep their state.
        for (int i = 0; i < this._fleetGroup.Count; i++)
        {
            bool flag = this._fleetInActionStates[this._fleets[i].GetTeamId()];
            if (flag)
            {
                this._fleets[i].SetInAction(1);
            }
            else
            {
                this._fleets[i].SetInAction(0);
            }
        }
        this.RefreshActionCost();
    }

    /// <summary>
    /// Adds up the soldier counts of in-action panels and passes the total to the dialog.
    /// </summary>
    public void RefreshActionCost()
    {
        int num = 0;
        for (int i = 0; i < this._fleets.Length; i++)
        {
           bool flag = this._fleets[i].GetInAction() == 1;
           if (flag)
            {
               num += this._fleets[i].GetActionSoldierNumber();
            }
        }
        this._mainPage.RefreshActionCost(num);
    }

    public GameObject gameObject
    {
        get
        {
            return this.UI.gameObject;
        }
    }

    /// <summary>
    /// Queues the team for the next Update batch. A null callback is not stored, and duplicate ids
    /// are not filtered.
    /// </summary>
    public void AddHealFleet(int teamId, Action callback = null)
    {
        this.healFleetId.Add(teamId);
        bool flag = callback != null;
        if (flag)
        {
            this.callbackHeal.Add(callback);
        }
    }

    public void AddHealFleet(List<int> teamId, Action callback = null)
    {
        for (int i = 0; i < teamId.Count; i++)
        {
            this.healFleetId.Add(teamId[i]);
        }
        bool flag = callback != null;
        if (flag)
        {
            this.callbackHeal.Add(callback);
        }
        JDDebug.Dump(this.healFleetId, "AddHealFleet");
    }

    /// <summary>
    /// Auto-supply is a per-user PlayerPrefs flag that defaults to on. The callback runs at once
    /// when there are no soldiers, the flag is off, or no in-action fleet needs healing; otherwise
    /// it runs after the heal batch completes.
    /// </summary>
    public void GetReadyForBattle(Action callback = null)
    {
        bool flag = PlayerPrefs.GetInt(User.Uid + "_autoAddSoldier", 1) == 1;
        bool flag2 = Uinfo.Instance.Soldier.GetAllSoldierNum() <= 0 || !flag;
        if (flag2)
        {
            if (callback != null)
            {
                callback();
            }
        }
        else
        {
            List<int> list = new List<int>();
            for (int i = 0; i < this._fleets.Length; i++)
            {
                bool flag3 = this._fleets[i].GetInAction() == 1 && this._fleets[i].NeedHeal();
                if (flag3)
                {
                    list.Add(this._fleets[i].GetTeamId());
                }
            }
            JDDebug.Dump(list, "");
            bool flag4 = list.Count > 0;
            if (flag4)
            {
                this.AddHealFleet(list, callback);
            }
            else if (callback != null)
            {
                callback();
            }
        }
    }

    public void Update()
    {
        bool flag = this.healFleetId.Count > 0;
        if (flag)
        {
            JDDebug.Dump("CallHealFleet", "");

            // The queued list goes to the network call and a fresh list replaces it, so requests
            // added in the meantime form the next batch.
            var tempFleetIDs = this.healFleetId;

            // On completion every panel rechecks its HP, then the stored callbacks each run once
            // and are cleared. The callback list is not swapped, so callbacks added after sending
            // also run at this completion.
            WorldNetwork.Inst.HealFleetOneByOne(tempFleetIDs, delegate ()
            {
                foreach (_Action_Fleet item in this._fleets)
                {
                    item.HealDone();
                }
                foreach (Action current in this.callbackHeal)
                {
                    current();
                }
                this.callbackHeal.Clear();
            }, null);
            this.healFleetId = new List<int>();
        }
    }

    /// <summary>
    /// Slot-to-team order: entry i is the team id shown in slot i.
    /// </summary>
    private int[] _fleetIdIndex = new int[]
    {
        1,
        2,
        3
    };

    [SerializeField]
    private Transform[] _fleetRoots;

    private _Action_Fleet[] _fleets;

    [SerializeField]
    private Text[] _txtLvLock;

    public Dialog _mainDialog;

    private DialogFleetAction _mainPage;

    private FLEET_MODE _fleet_mode;

    /// <summary>
    /// Keyed by team id 1-3: whether that fleet is chosen for action.
    /// </summary>
    private Dictionary<int, bool> _fleetInActionStates = new Dictionary<int, bool>
    {
        {
            1,
            false
        },
        {
            2,
            false
        },
        {
            3,
            false
        }
    };

    private ObjectGroup UI;

    /// <summary>
    /// Ship lists per slot, built by RefreshFleetInfo; its Count is the number of shown slots.
    /// </summary>
    private List<List<P_ShipInfo>> _fleetGroup = new List<List<P_ShipInfo>>();

    private List<int> healFleetId = new List<int>();

    private List<Action> callbackHeal = new List<Action>();

}
