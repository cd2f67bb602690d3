/*
 * Drives one fleet panel in the fleet-action dialog. It builds six ship slots, places the fleet's
 * ships into front and back rows, and animates the panel between a ready state and an in-action
 * state. Init must run first to look up the UI elements and wire the buttons. CreateShipItemList
 * then binds the owning _Action_FleetGroup and the slot index, and after that Refresh supplies the
 * ship list and team id. Button clicks change no state here directly; they call into the group,
 * which later calls SetInAction, SetBusy and HealDone on this panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class _Action_Fleet
{
    public void Init(ObjectGroup a)
    {
        UI = a;
        // Two world X positions for the ship row. Index 0 is the ready position, used by Reset and
        // when leaving action; index 1 is where the row slides when the fleet enters action.
        this._localX = new float[]
        {
            -6.3f,
            -0.5f
        };
        this._shipItemRoot = this.UI.Get<RectTransform>("_shipItemRoot");
        // Marker transforms position0..position5; their local positions decide where
        // CreateShipItemList places each ship slot.
        this._shipRoots = new Transform[6];
        for (int i = 0; i < 6; i++)
        {
            this._shipRoots[i] = this.UI.Get<Transform>("position" + i);
        }

        this._effetRoot = this.UI.Get<Transform>("_effetRoot").gameObject;
        this._tagInAction = this.UI.Get<Transform>("_tagInAction").gameObject;
        this._tagReady = this.UI.Get<Transform>("_tagReady").gameObject;
        this._tagBusy = this.UI.Get<Transform>("_tagBusy").gameObject;
        this._shipItem0 = this.UI.Get<Transform>("_shipItem0").gameObject;
        this._txtIndexTitle = this.UI.Get<Text>("_txtIndexTitle");
        this._txtIndexInAction = this.UI.Get<Text>("_tagEN3");
        this._tagCN = new Text[4];
        for (int j = 0; j < 4; j++)
        {
            this._tagCN[j] = this.UI.Get<Text>("_tagCN" + j);
        }

        this._tagEN = new Text[4];
        for (int k = 0; k < 4; k++)
        {
            this._tagEN[k] = this.UI.Get<Text>("_tagEN" + k);
        }

        this._btnInAction = this.UI.Get<Button>("_btnInAction");
        this._btnMoveForward = this.UI.Get<Button>("_btnMoveForward");
        this._btnAddSoldier = this.UI.Get<Button>("_btnAddSoldier");
        this._btnIndex = this.UI.Get<Button>("_btnIndex");
        // Only en_us shows the English tag texts and every other language shows the Chinese set,
        // so one text of each pair is active.
        bool flag = _LangManager.GetCurrentLang() == "en_us";
        if (flag)
        {
            for (int l = 0; l < this._tagEN.Length; l++)
            {
                this._tagEN[l].gameObject.SetActive(true);
                this._tagCN[l].gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < this._tagCN.Length; i++)
            {
                this._tagCN[i].gameObject.SetActive(true);
                this._tagEN[i].gameObject.SetActive(false);
            }
        }

        // Both state tags stay active; TagFade controls which one is visible through alpha.
        this._tagInAction.SetActive(true);
        this._tagReady.SetActive(true);
        // Toggles through the group instead of locally, so the group can apply its mode, clearing
        // other fleets in single mode, and push the result back through SetInAction.
        this._btnInAction.onClick.AddListener(delegate ()
        {
            bool flag2 = this.GetInAction() == 0;
            bool flag3 = flag2;
            if (flag3)
            {
                this._fleetGroup.SetFleetInAction(this._teamId, true);
            }
            else
            {
                this._fleetGroup.SetFleetInAction(this._teamId, false);
            }
        });
        this._btnAddSoldier.onClick.AddListener(delegate ()
        {
            this.CallHealShip();
        });
        this._btnMoveForward.onClick.AddListener(delegate ()
        {
            // Asks the group to swap this team one slot toward the front; the group then rebuilds
            // every panel.
            this._fleetGroup.TeamIndexChange(this._teamId);
        });
    }

    public int GetTeamId()
    {
        return this._teamId;
    }

    public int GetInAction()
    {
        return this._inAction;
    }

    /// <summary>
    /// Snaps to the ready look with no animation: in-action tag hidden, ready tag shown, running
    /// row tweens stopped and the row placed at _localX[0].
    /// </summary>
    public void Reset()
    {
        this._inAction = 0;
        this.TagFade(this._tagInAction, 0, 0f);
        this.TagFade(this._tagReady, 1, 0f);
        this._shipItemRoot.DOKill();
        this._shipItemRoot.position = new Vector3(this._localX[0], this._shipItemRoot.position.y, this._shipItemRoot.position.z);
    }

    /// <summary>
    /// Takes 1 for in action and 0 for ready. The effect object is hidden on every call, even when
    /// the state is unchanged, and is shown again only after its tween finishes when entering
    /// action. Passing the current state does nothing else, so repeated refreshes don't restart the
    /// animations.
    /// </summary>
    public void SetInAction(int x)
    {
        this._effetRoot.SetActive(false);
        bool flag = this._inAction == x;
        if (!flag)
        {
            this._inAction = x;
            // Stops any unfinished slide so the new tween starts from the row's current position.
            this._shipItemRoot.DOKill();
            bool flag2 = this._inAction == 1;
            if (flag2)
            {
                this.TagFade(this._tagReady, 0, _Action_Fleet._durTime);
                this.TagFade(this._tagInAction, 1, _Action_Fleet._durTime);
                this._shipItemRoot.DOMoveX(this._localX[1], _Action_Fleet._durTime, false);
                this._effetRoot.transform.DOKill();
                // The effect tween lasts 0.9 of the duration (0.54 s with 0.6), so the effect
                // appears just before the row reaches _localX[1].
                this._effetRoot.transform.DOMoveX(0f, _Action_Fleet._durTime * 0.9f, false).OnComplete(delegate ()
                {
                    this._effetRoot.SetActive(true);
                });
            }
            else
            {
                this.TagFade(this._tagInAction, 0, _Action_Fleet._durTime);
                this.TagFade(this._tagReady, 1, _Action_Fleet._durTime);
                this._shipItemRoot.DOMoveX(this._localX[0], _Action_Fleet._durTime, false);
            }
        }
    }

    /// <summary>
    /// fadein is 1 to show and 0 to hide. With a positive duration, each graphic under the tag is
    /// first set to the opposite alpha and then tweened, so a fade always covers the full range
    /// (fadein 1 goes from alpha 0 to 1). With duration 0 the alpha is set at once. RGB is kept.
    /// </summary>
    private void TagFade(GameObject tag, int fadein, float durTime)
    {
        foreach (MaskableGraphic current2 in tag.GetComponentsInChildren<MaskableGraphic>())
        {
            current2.DOKill();
            if (durTime > 0f)
            {
                current2.color = new Color(current2.color.r, current2.color.g, current2.color.b, (float)(1 - fadein));
                current2.DOFade((float)fadein, durTime);
            }
            else
            {
                current2.color = new Color(current2.color.r, current2.color.g, current2.color.b, (float)fadein);
            }
        }
    }

    /// <summary>
    /// Clones the template _shipItem0 six times under _shipItemRoot at the marker positions, so
    /// moving the root moves the whole row. index is this panel's slot in the group, not a team id.
    /// </summary>
    public void CreateShipItemList(_Action_FleetGroup fleetGroup, int index)
    {
        this._fleetGroup = fleetGroup;
        this._teamIndex = index;
        Vector2 vector = default(Vector2);
        for (int i = 0; i < 6; i++)
        {
            GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this._shipItem0);
            gameObject.SetActive(true);
            vector.x = this._shipRoots[i].transform.localPosition.x;
            vector.y = this._shipRoots[i].transform.localPosition.y;
            RectTransform component = gameObject.gameObject.GetComponent<RectTransform>();
            component.SetParent(this._shipItemRoot);
            component.anchoredPosition3D = new Vector3(vector.x, vector.y, 0f);
            component.localScale = new Vector3(1f, 1f, 1f);
            var fleetAction_ShipItem = new _FleetAction_ShipItem();
            fleetAction_ShipItem.Init(gameObject.GetComponent<ObjectGroup>());
            this._shipItems[i] = fleetAction_ShipItem;
            this._shipItems[i].gameObject.name = "SHIP" + i;
            fleetAction_ShipItem.SetInfo();
        }
    }

    /// <summary>
    /// Sums soldiers over all six slots; the group adds these sums across in-action fleets to get
    /// the action cost.
    /// </summary>
    public int GetActionSoldierNumber()
    {
        int num = 0;
        for (int i = 0; i < this._shipItems.Length; i++)
        {
            num += this._shipItems[i].GetSoldierNum();
        }
        return num;
    }

    /// <summary>
    /// Completion handler for a group heal batch. It refreshes HP on slots that needed healing and
    /// recomputes the heal button. Only while in action does it ask the group to recompute the
    /// cost, since soldier counts changed. _NeedHeal is cleared last, so NeedHeal() then returns
    /// false whatever RefreshShipHpState found.
    /// </summary>
    public void HealDone()
    {
        for (int i = 0; i < this._shipItems.Length; i++)
        {
            bool flag = this._shipItems[i].NeedHeal();
            if (flag)
            {
                this._shipItems[i].RefreshShipHP();
            }
        }
        this.RefreshShipHpState();
        bool flag2 = this._inAction == 1;
        if (flag2)
        {
            this._fleetGroup.RefreshActionCost();
        }
        this._NeedHeal = false;
    }

    /// <summary>
    /// Only queues this team in the group; the group's Update sends the request on a later frame
    /// and calls HealDone when it completes.
    /// </summary>
    private void CallHealShip()
    {
        this._fleetGroup.AddHealFleet(this._teamId, null);
    }

    /// <summary>
    /// Orders the filtered ships by battle weight, clears every slot with a data-less SetInfo, then
    /// places each ship. Ships whose weight is not 1, 2 or 3 are never placed.
    /// </summary>
    private void RefreshFleetInfo()
    {
        bool flag = false;
        int num = 0;
        int num2 = 0;
        int num3 = 0;
        List<P_ShipInfo> list = new List<P_ShipInfo>();
        JDDebug.Dump(this._fleetInfo, "");
        // Collection order is weight 1, then 3, then 2, so weights 1 and 3 take their preferred
        // rows before weight 2 fills the gaps.
        int[] array = new int[]
        {
            1,
            3,
            2
        };
        foreach (int num4 in array)
        {
            using (List<P_ShipInfo>.Enumerator enumerator = this._fleetInfo.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    P_ShipInfo current = enumerator.Current;
                    var playerShipData = Cfg.Ship.GetPlayerShipData(current.ship_id);
                    bool flag2 = playerShipData.battle_weight == num4;
                    if (flag2)
                    {
                        list.Add(current);
                    }
                }
            }
        }
        for (int j = 0; j < this._shipItems.Length; j++)
        {
            this._shipItems[j].SetInfo();
        }
        for (int k = 0; k < list.Count; k++)
        {
            bool flag3 = k < list.Count && list[k] != null;
            if (flag3)
            {
                int num5 = Cfg.Ship.GetPlayerShipData(list[k].ship_id).battle_weight;
                // num counts used front slots (frontPos 1,0,2) and num2 counts used back slots
                // (secondPos 3,4,5). Weight 1 prefers the front and weight 3 the back. Weight 2
                // goes to the front unless the front already holds more ships than the back or is
                // full. Example with weights 1,3,2,2: the 1 goes to slot 1, the 3 to slot 3, the
                // first 2 to slot 0 (1 > 1 is false) and the second 2 to slot 4 (2 > 1).
                switch (num5)
                {
                    case 1:
                        bool flag4 = num <= 2;
                        if (flag4)
                        {
                            num3 = _Action_Fleet.frontPos[num];
                            num++;
                        }
                        else
                        {
                            num3 = _Action_Fleet.secondPos[num2];
                            num2++;
                        }
                        break;
                    case 3:
                        bool flag5 = num2 <= 2;
                        if (flag5)
                        {
                            num3 = _Action_Fleet.secondPos[num2];
                            num2++;
                        }
                        else
                        {
                            num3 = _Action_Fleet.frontPos[num];
                            num++;
                        }
                        break;
                    case 2:
                    default:
                        bool flag6 = num > num2 || num > 2;
                        if (flag6)
                        {
                            num3 = _Action_Fleet.secondPos[num2];
                            num2++;
                        }
                        else
                        {
                            num3 = _Action_Fleet.frontPos[num];
                            num++;
                        }
                        break;
                }
                this._shipItems[num3].SetInfo(list[k]);
                bool flag7 = this._shipItems[num3].NeedHeal();
                if (flag7)
                {
                    flag = true;
                }
            }
        }
        // The add-soldier button shows while any placed ship needs healing. With auto-supply on
        // and soldiers available, a heal is queued right away.
        this._NeedHeal = flag;
        bool flag8 = flag;
        if (flag8)
        {
            this._btnAddSoldier.gameObject.SetActive(true);
            bool flag9 = WorldTrigger.Inst.AutoShipSoldier() && Uinfo.Instance.Soldier.GetAllSoldierNum() > 0;
            if (flag9)
            {
                this.CallHealShip();
            }
        }
        else
        {
            this._btnAddSoldier.gameObject.SetActive(false);
        }
        // The title follows the team id; any id other than 1 or 2 gets the third-fleet text.
        switch (this._teamId)
        {
            case 1:
                this._txtIndexTitle.text = Lang.Get("第一舰队");
                break;
            case 2:
                this._txtIndexTitle.text = Lang.Get("第二舰队");
                break;
            default:
                this._txtIndexTitle.text = Lang.Get("第三舰队");
                break;
        }
        // Buttons follow the slot, not the team. Slot 0 shows the index button and its label;
        // later slots show the move-forward button.
        int teamIndex = this._teamIndex;
        switch (teamIndex)
        {
            case 0:
                this._btnIndex.gameObject.SetActive(true);
                this._txtIndexInAction.text = Lang.Get("首发出战");
                break;
            case 1:
                this._btnMoveForward.gameObject.SetActive(true);
                break;
            default:
                this._btnMoveForward.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Recomputes _NeedHeal from all six slots and shows the add-soldier button only when some slot
    /// needs healing.
    /// </summary>
    private void RefreshShipHpState()
    {
        bool needHeal = false;
        for (int i = 0; i < this._shipItems.Length; i++)
        {
            bool flag = this._shipItems[i].NeedHeal();
            if (flag)
            {
                needHeal = true;
            }
        }
        this._NeedHeal = needHeal;
        bool flag2 = needHeal;
        if (flag2)
        {
            this._btnAddSoldier.gameObject.SetActive(true);
        }
        else
        {
            this._btnAddSoldier.gameObject.SetActive(false);
        }
    }

    public bool NeedHeal()
    {
        return this._NeedHeal;
    }

    public void CloseMod()
    {
        
        this.UI.gameObject.SetActive(false);
    }

    /// <summary>
    /// Keeps only ships with status 1, copying them into _fleetInfo, so the caller's list is only
    /// read.
    /// </summary>
    public void Refresh(List<P_ShipInfo> fleetInfo, int teamId)
    {
        this._teamId = teamId;
        this.UI.gameObject.SetActive(true);
        this._fleetInfo.Clear();
        List<P_ShipInfo> list = fleetInfo;
        for (int i = 0; i < list.Count; i++)
        {
            P_ShipInfo p_ShipInfo = list[i];
            bool flag = p_ShipInfo.status == 1;
            if (flag)
            {
                this._fleetInfo.Add(p_ShipInfo);
            }
        }
        this.RefreshFleetInfo();
    }

    public bool CheckBusy()
    {
        return this._busy;
    }

    /// <summary>
    /// While busy, the in-action button and ready tag are hidden and the busy tag is shown at full
    /// alpha. Clearing busy brings back the button and the ready tag.
    /// </summary>
    public void SetBusy(bool x)
    {
        this._busy = x;
        this._tagBusy.gameObject.SetActive(this._busy);
        bool busy = this._busy;
        if (busy)
        {
            this._btnInAction.gameObject.SetActive(false);
            this.TagFade(this._tagBusy, 1, 0f);
            this._tagReady.gameObject.SetActive(false);
        }
        else
        {
            this._btnInAction.gameObject.SetActive(true);
            this._tagBusy.gameObject.SetActive(false);
            this._tagReady.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Seconds used for state fades and for the row slide.
    /// </summary>
    private static float _durTime = 0.6f;

    private int _teamId;

    private int _teamIndex;

    private _Action_FleetGroup _fleetGroup;

    /// <summary>
    /// 0 means ready and 1 means in action; only SetInAction and Reset change it.
    /// </summary>
    private int _inAction;

    private bool _busy;

    private float[] _localX;

    private RectTransform _shipItemRoot;

    private Transform[] _shipRoots;

    private GameObject _effetRoot;

    private GameObject _tagInAction;

    private GameObject _tagReady;

    private GameObject _tagBusy;

    private GameObject _shipItem0;

    private Text _txtIndexTitle;

    private Text _txtIndexInAction;

    private Text[] _tagCN;

    private Text[] _tagEN;

    private Button _btnInAction;

    private Button _btnMoveForward;

    private Button _btnAddSoldier;

    private Button _btnIndex;

    /// <summary>
    /// Indexed by slot 0-5. frontPos holds slots 0-2 and secondPos holds slots 3-5.
    /// </summary>
    private _FleetAction_ShipItem[] _shipItems = new _FleetAction_ShipItem[6];

    private List<P_ShipInfo> _fleetInfo = new List<P_ShipInfo>();

    private ObjectGroup UI;

    private bool _NeedHeal;

    /// <summary>
    /// Order in which front slots are filled: slot 1 first, then 0, then 2.
    /// </summary>
    private static int[] frontPos = new int[]
    {
        1,
        0,
        2
    };

    private static int[] secondPos = new int[]
    {
        3,
        4,
        5
    };

}
