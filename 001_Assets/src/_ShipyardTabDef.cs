/*
 * Shows the shipyard's defensive copy fleet as up to three team panels and handles copying the
 * main fleet into it. Awake caches the child objects and calls OnShow, which calls ShowInfo;
 * ShowInfo requests the fleet from ShipYard.RefreshDefendFleet and, in the callback, sets the
 * copy-button state and passes the ships to Refresh. Refresh sorts the ships by the team of their
 * source ship and fills the matching panels. The copy button is free when _do_free is 0 and
 * otherwise costs 20 gold, with or without a confirm dialog depending on prompt flag 24; every
 * success path feeds the returned ships back into Refresh.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class _ShipyardTabDef : TabViewBase
{
    [Tooltip("空闲提示")]
    private GameObject _FreePage;

    private GameObject _donNeedCopy;
    /// <summary>
    /// The copy area and the text shown in its place are always switched as a pair, one on and the
    /// other off, wherever the copy need changes.
    /// </summary>
    private GameObject _copy;
    /// <summary>
    /// Index i of _models and _modelsScr is the panel for team i + 1, found by the child name
    /// suffix i + 1.
    /// </summary>
    private GameObject[] _models;
    private _ShipYardDefItemModel[] _modelsScr;

    private Button _btnCopy;

    private P_GetYardCopyShipInfo _yardCopyShipInfo;
    /// <summary>
    /// A value of 0 makes the next copy the free, confirm-first path in InitButton; any other value
    /// takes a 20-gold path.
    /// </summary>
    private int _do_free;

    /// <summary>
    /// True when nothing is copied yet or a copy is damaged; Refresh only ever raises it, and the
    /// copy callbacks clear it.
    /// </summary>
    private bool _needCopy;

    /// <summary>
    /// Reused buffers, cleared at the start of every Refresh so ships from an earlier call never
    /// linger.
    /// </summary>
    private List<P_CopyShip> team1CopyShips;
    private List<P_CopyShip> team2CopyShips;
    private List<P_CopyShip> team3CopyShips;

    public override void Awake()
    {
        _FreePage = transform.Find("Text").gameObject;
        _donNeedCopy = transform.Find("Top/Text").gameObject;
        _copy = transform.Find("Top/Copy").gameObject;

        _models = new GameObject[3];
        for (int i = 0; i < _models.Length; i++)
        {
            _models[i] = transform.Find("Scroll View/Viewport/Content/ListItemModel" + (i + 1)).gameObject;
        }

        _modelsScr = new _ShipYardDefItemModel[3];
        for (int i = 0; i < _models.Length; i++)
        {
            _modelsScr[i] = new _ShipYardDefItemModel(transform.Find("Scroll View/Viewport/Content/ListItemModel" + (i + 1)));
        }

        _btnCopy = transform.Find<Button>("Top/Copy/Button");

        team1CopyShips = new List<P_CopyShip>();
        team2CopyShips = new List<P_CopyShip>();
        team3CopyShips = new List<P_CopyShip>();

        InitButton();
        // Calling OnShow here starts the fleet request as soon as the tab is created, after the
        // button listener is in place.
        OnShow();
    }

    public override void OnShow()
    {
        _copy.SetActive(true);
        _donNeedCopy.SetActive(true);
        _FreePage.SetActive(true);

        ShowInfo();
    }

    public void ShowInfo()
    {
        // Refresh only turns panels on, so all three are hidden first and a team that lost its
        // ships disappears.
        for (int i = 0; i < _models.Length; i++)
        {
            _models[i].SetActive(false);
        }

        Uinfo.Instance.ShipYard.RefreshDefendFleet(delegate(P_GetYardCopyShipInfo data)
        {
            _yardCopyShipInfo = data;
            _do_free = data.do_free;
            // An empty list means no copy exists yet, so copying is offered.
            if (data.copy_ship.Count == 0)
            {
                _copy.SetActive(true);
                _FreePage.SetActive(true);
                _donNeedCopy.SetActive(false);
                _needCopy = true;
            }
            else
            {
                _copy.SetActive(false);
                _FreePage.SetActive(false);
                _donNeedCopy.SetActive(true);
                _needCopy = false;
            }

            Refresh(_yardCopyShipInfo.copy_ship);
        });
    }

    public void Refresh(List<P_CopyShip> ships, bool showEffect = false)
    {
        team1CopyShips.Clear();
        team2CopyShips.Clear();
        team3CopyShips.Clear();

        // With no ships the method returns before grouping, so the panels keep whatever visibility
        // they had.
        if (ships.Count == 0)
        {
            _FreePage.SetActive(true);
            return;
        }

        _FreePage.SetActive(false);

        ShipYardInfo shipyardInfo = Uinfo.Instance.ShipYard;

        foreach (P_CopyShip shipInfo in ships)
        {
            // Any damaged copy offers copying again, e.g. hp 80 of hp_max 100; later ships skip
            // this once the flag is set.
            if (!_needCopy && shipInfo.hp < shipInfo.hp_max)
            {
                _needCopy = true;
                _copy.SetActive(true);
                _donNeedCopy.SetActive(false);
            }

            P_ShipInfo info = shipyardInfo.FindShip(shipInfo.ship_id);
            // Ships whose source has a team_id other than 1, 2 or 3 are dropped and shown in no
            // panel.
            switch (info.team_id)
            {
                case 1:
                    team1CopyShips.Add(shipInfo);
                    break;
                case 2:
                    team2CopyShips.Add(shipInfo);
                    break;
                case 3:
                    team3CopyShips.Add(shipInfo);
                    break;
            }
        }

        if (team1CopyShips.Count > 0)
        {
            _models[0].SetActive(true);
            _modelsScr[0].Refresh(team1CopyShips, showEffect);
        }
        if (team2CopyShips.Count > 0)
        {
            _models[1].SetActive(true);
            _modelsScr[1].Refresh(team2CopyShips, showEffect);
        }
        if (team3CopyShips.Count > 0)
        {
            _models[2].SetActive(true);
            _modelsScr[2].Refresh(team3CopyShips, showEffect);
        }
    }

    private void InitButton()
    {
        _btnCopy.SetListener(delegate()
        {
            // Free path: a confirm dialog comes first, and the request is sent only after Yes.
            if (_do_free == 0)
            {
                var alert = Alert.YesNo(Lang.Get("复制主力战舰，得到防守战舰"));

                alert.SetYesCallback(delegate()
                {
                    alert.Close();
                    Uinfo.Instance.ShipYard.CopyDefendFleet(delegate(List<P_CopyShip> data_ship)
                    {
                        // An empty result leaves the panels as they were, but the copy flags below
                        // are still switched off.
                        if (data_ship.Count > 0)
                        {
                            Refresh(data_ship, true);
                        }

                        _copy.SetActive(false);
                        _donNeedCopy.SetActive(true);
                        _FreePage.SetActive(false);
                        _needCopy = false;
                    });
                });
            }
            else
            {
                // When flag 24 reads false, no dialog is shown and the request goes out once the
                // 20-gold check passes.
                if (!Uinfo.Instance.Prompt.GetValue(24))
                {
                    var goldNeedCheck = new ItemGold(20);
                    if (goldNeedCheck.CheckWithFalseHandle(null))
                    {
                        Uinfo.Instance.ShipYard.CopyDefendFleet(delegate(List<P_CopyShip> data_ship)
                        {
                            if (data_ship.Count > 0)
                            {
                                Refresh(data_ship, true);
                            }

                            _copy.SetActive(false);
                            _donNeedCopy.SetActive(true);
                            _needCopy = false;
                            _FreePage.SetActive(false);
                        });
                    }
                }
                else
                {
                    int opcode = 24;
                    bool isPromptTips = Uinfo.Instance.Prompt.GetValue(opcode);
                    var alert = _AlertWithPrompt.YesNo(Lang.Get("花费20氪金，得到防守战舰"), 20f, isPromptTips);
                    alert.SetYesCallback(delegate()
                    {
                        // The dialog's prompt choice is stored under the same key 24, so it
                        // decides which branch the next click takes.
                        Uinfo.Instance.Prompt.SetPrompt(opcode, alert.setPrompt);
                        alert.Close();
                        Uinfo.Instance.ShipYard.CopyDefendFleet(delegate(List<P_CopyShip> data_ship)
                        {
                            // Local gold is lowered by 20 only once the server callback arrives,
                            // not when Yes is pressed.
                            Uinfo.Instance.Player.AddGold(-20);
                            if (data_ship.Count > 0)
                            {
                                Refresh(data_ship, true);
                            }
                            _copy.SetActive(false);
                            _donNeedCopy.SetActive(true);
                            _needCopy = false;
                            _FreePage.SetActive(false);
                        });
                    });
                }
            }
        });
    }
}
