/*
 * A dialog where the player applies to become lord of an NPC planet. OnShow clears the previous
 * state and spawns the planet model under the anchor. It then turns on one of three panels, chosen
 * from the election flags and the conqueror id. The apply button runs CallBeLord, which asks for
 * confirmation when there is a rebuild cost, then CheckRes, then BeLord, which sends the apply
 * RPC. During an election, a successful apply fetches fresh castle info and runs OnShow again.
 * Otherwise it reports success, invokes the caller's callback and closes. The cost string is a
 * comma-separated list of "type|amount" entries.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;

public class _D_Top_BeNpcPlanetLord : Dialog {

    private Button[] _closeBtns;
    /// <summary>
    /// Panels indexed 0 = can apply, 1 = already joined, 2 = cannot apply; CleanAll hides all of
    /// them and each Show method turns on exactly one.
    /// </summary>
    GameObject[] _mods;

    /// <summary>
    /// Replaced on every OnShow, so the refresh after an election apply (which calls OnShow without
    /// a callback) leaves it null; invoked only after a successful non-election apply.
    /// </summary>
    Action doneCallback;
    Text[] _planetName;
    Text[] _resCost;
    Text[] _playerName;
    Text[] _playerOffice;
    Text _txtPlanetName2;
    Transform _planetAnchor;
    Button _btnBelord;
    _TextCountTime _txtDisableTime;
    _TextCountTime _txtJoinedTime;

    /// <summary>
    /// Set by OnShow and read later by the button handlers and RPC callbacks, so the buttons depend
    /// on OnShow having run first.
    /// </summary>
    P_WorldUnitInfo _planet;
    P_NpcPlanetParams _planetDetail;

    /// <summary>
    /// CleanAll turns the anchor back on, so hiding it here only lasts until the next OnShow.
    /// </summary>
    public override void Close() {
        _planetAnchor.gameObject.SetActive(false);
        base.Close();
    }

    /// <summary>
    /// Names are built from a prefix plus an index, so each array size must match how many numbered
    /// objects the prefab has; ShowJoined writes up to five player rows.
    /// </summary>
    protected override void InitRef() {
        _closeBtns = new Button[3];
        _planetName = new Text[2];
        _resCost = new Text[2];
        _playerName = new Text[5];
        _playerOffice = new Text[5];

        for (int i = 0; i < 3; i++) {
            _closeBtns[i] = UI.Get<Button>("_BtnClose" + i);
        }
        for (int i = 0; i < 2; i++) {
            _planetName[i] = UI.Get<Text>("_planetName" + i);
        }
        for (int i = 0; i < 2; i++) {
            _resCost[i] = UI.Get<Text>("_resCost" + i);
        }
        for (int i = 0; i < 5; i++) {
            _playerName[i] = UI.Get<Text>("_playerName" + i);
        }
        for (int i = 0; i < 5; i++) {
            _playerOffice[i] = UI.Get<Text>("_playerOffice" + i);
        }
        _mods = new GameObject[3];
        _mods[0] = UI.Get<Transform>("BePlanetLord_Enable").gameObject;
        _mods[1] = UI.Get<Transform>("BePlanetLord_Join").gameObject;
        _mods[2] = UI.Get<Transform>("BePlanetLord_Disable").gameObject;

        _txtPlanetName2 = UI.Get<Text>("_txtPlanetName2");
        _planetAnchor = UI.Get<Transform>("_planetAnchor");
        _btnBelord = UI.Get<Button>("_btnBelord");
        _txtDisableTime = UI.Get<_TextCountTime>("_txtDisableTime");
        _txtJoinedTime = UI.Get<_TextCountTime>("_txtJoinedTime");
    }

    public override bool IsFullScreen() {
        return false;
    }

    protected override void OnCreate() {
        _btnBelord.onClick.AddListener(CallBeLord);
        foreach (var item in _closeBtns) {
            item.onClick.AddListener(Close);
        }
    }

    /// <summary>
    /// Resets all per-show state so a reused dialog starts blank. It removes the model added by the
    /// previous ShowPlanet, hides every panel, resets costs to "-", clears the player rows and
    /// pauses both countdowns.
    /// </summary>
    void CleanAll() {
        if (_planetAnchor.childCount > 0) {
            UnityEngine.Object.Destroy(_planetAnchor.GetChild(0).gameObject);
        }
        foreach (var go in _mods) {
            go.SetActive(false);
        }
        foreach (var t in _resCost) {
            t.text = "-";
        }
        _txtDisableTime.Pause();
        _txtJoinedTime.Pause();
        _planetAnchor.gameObject.SetActive(true);
        for (int i = 0; i < 5; i++) {
            _playerName[i].text = "";
            _playerOffice[i].text = "";
        }
    }

    /// <summary>
    /// Fills the two cost labels from rebuildItem. An entry whose type equals ResType.Metal goes to
    /// slot 0 and any other type goes to slot 1, so a second non-metal entry overwrites the first.
    /// An amount above the player's current holdings is shown in red. A missing '|' or a
    /// non-numeric part makes the parse throw.
    /// </summary>
    void ShowEnableJoin() {

        if (string.IsNullOrEmpty(_planetDetail.rebuildItem)) {
            _resCost[0].text = "0";
            _resCost[1].text = "0";
        } else {
            string[] splitedItem = _planetDetail.rebuildItem.Split(',');
            string[] tmp;
            int rType, rNum;
            int resTypeIndex;
            foreach (var resItem in splitedItem) {
                tmp = resItem.Split('|');
                rType = int.Parse(tmp[0]);
                rNum = int.Parse(tmp[1]);
                resTypeIndex = rType == (int)ResType.Metal ? 0 : 1;
                if (Uinfo.Instance.Res.GetResNum((ResType)rType) >= rNum) {
                    _resCost[resTypeIndex].text = tmp[1];
                } else {
                    _resCost[resTypeIndex].text = string.Format("<color=red>{0}</color>", tmp[1]);
                }
            }
        }

        _mods[0].SetActive(true);

    }

    /// <summary>
    /// Re-fetches castle info for the current planet and reruns OnShow, so the dialog redraws the
    /// joined panel with the updated election state.
    /// </summary>
    void RefreshBySvc() {
        Rpc.Send<P_NpcPlanetParams>("getCastleInfo", Json.ToJsonString(_planet.planet_id), (data) => {
            OnShow(_planet, data);
        }, true);

    }

    /// <summary>
    /// The model is hidden because this panel shows the candidate list instead. The countdown
    /// targets cqr_ts + 300 and closes the dialog when it ends. elec_list entries go into the five
    /// rows in order, so more than five would index past the arrays.
    /// </summary>
    void ShowJoined() {
        _planetAnchor.gameObject.SetActive(false);
        _txtJoinedTime.Set(_planetDetail.cqr_ts + 300, Lang.Get("{0} 后确认领主人选"), null, () => {
            Close();
        });
        for (int i = 0; i < _planetDetail.elec_list.Length; i++) {
            _playerName[i].text = _planetDetail.elec_list[i].uname;
            _playerOffice[i].text = Cfg.Office.GetOfficeName(_planetDetail.elec_list[i].uoffice_lv);
        }
        _mods[1].SetActive(true);
    }

    /// <summary>
    /// Same deadline (cqr_ts + 300) as the joined panel; when it expires the dialog closes.
    /// </summary>
    void ShowDisableJoin() {
        _txtDisableTime.Set(_planetDetail.cqr_ts + 300, Lang.Get("{0} 后可申请领主"), null, () => {
            Close();
        });
        _mods[2].SetActive(true);
    }

    void ShowPlanet() {
        // The prefab path is "Planets/" plus the type name reported by WorldObjPool for this
        // planet; the instance is placed at the anchor's local origin.
        var go = UnityEngine.Object.Instantiate(JDResources.Load<GameObject>("Planets/" + WorldObjPool.Inst.GetPlanetType_name(_planet)));
        go.transform.SetParent(_planetAnchor);
        go.transform.localPosition = Vector3.zero;
        go.SetActive(true);
    }

    public void OnShow(P_WorldUnitInfo planetInfo, P_NpcPlanetParams planetParams, Action callback = null) {
        doneCallback = callback;
        // Remaining free rebuilds are the chief-level allowance minus today's free uses. For
        // example, an allowance of 3 with 1 used gives 2. Any value above 0 empties the cost on
        // the passed-in params object, so no cost is shown, no confirmation is asked and no cost
        // is applied after success.
        int freeRebuildCount = Cfg.ChiefRights.GetFreeRebuildCount(Uinfo.Instance.Player.Info.uchief) - Uinfo.Instance.DailyAction.Info.day_rebulid_castle_free;
        if (freeRebuildCount > 0) {
            planetParams.rebuildItem = "";
        }
        JDDebug.Dump(planetParams);
        CleanAll();
        _planet = planetInfo;
        _planetDetail = planetParams;
        ShowPlanet();
        foreach (var t in _planetName) {
            t.text = planetInfo.planet_name2;
        }
        _txtPlanetName2.text = string.Format(Lang.Get("{0} 领主候选人"), planetInfo.planet_name2);

        // in_elec, can_elec and is_me_elec all 1 → joined panel. In an election where the player
        // can join but has not → apply panel. In an election where joining is not allowed →
        // disabled panel. With no election, a cqr_uid below 10 shows the apply panel and anything
        // else closes the dialog.
        if (_planetDetail.in_elec == 1) {
            if (_planetDetail.can_elec == 1) {
                if (_planetDetail.is_me_elec == 1) {
                    ShowJoined();
                } else {
                    ShowEnableJoin();
                }
            } else {
                ShowDisableJoin();
            }
        } else {
            if (_planetDetail.cqr_uid < 10) {
                ShowEnableJoin();
            } else {
                Close();
            }
        }

    }

    /// <summary>
    /// Before the request is sent, checks only the resource cost types (DataItem.IsRes). On the
    /// first shortfall it opens the resource-jump dialog, closes this one, and returns false.
    /// </summary>
    bool CheckRes() {
        if (string.IsNullOrEmpty(_planetDetail.rebuildItem)) {
            return true;
        }
        string[] splitedItem = _planetDetail.rebuildItem.Split(',');
        string[] tmp;
        int rType, rNum;

        foreach (var resItem in splitedItem) {
            tmp = resItem.Split('|');
            rType = int.Parse(tmp[0]);
            rNum = int.Parse(tmp[1]);

            if (DataItem.IsRes(rType)) {
                if (Uinfo.Instance.Res.GetResNum((ResType)rType) < rNum) {
                    DialogManager.Show<_D_JumpConfirm>().DoRes((ResType)rType);
                    Close();
                    return false;
                }
            }

        }
        return true;
    }

    void CallBeLord() {
        if (string.IsNullOrEmpty(_planetDetail.rebuildItem)) {
            // The confirmation is closed before CheckRes, because a shortfall opens another dialog
            // and closes this one.
            BeLord();
        } else {
            var yn = Alert.YesNo(Lang.Get("确定花费{0},担任{1}的领主么？"),
               WorldUtils.ItemStrToDesc(_planetDetail.rebuildItem),
               _planet.planet_name2,
               WorldUtils.getLastTime_desc(24 * 3600 * 10));
            yn.SetYesCallback(() => {
                yn.Close();
                if (CheckRes()) {
                    BeLord();
                }
            });
        }

    }

    void BeLord() {
        // data[0] == 1 marks success; on failure, data[1] is converted to a string and passed
        // through Lang.TranslateJsonString for the alert.
        Rpc.SendWithTouchBlocking("applyCityCastlelan", Json.ToJsonString(_planet.planet_id), (data) => {
            if ((int)data[0] == 1) {
                if (!string.IsNullOrEmpty(_planetDetail.rebuildItem)) {
                    // Passes the cost string to the local player data only when a cost was
                    // actually charged, which is never the case after a free rebuild emptied it.
                    Uinfo.Instance.AddItem(_planetDetail.rebuildItem, false, false);
                }
                // In an election the apply only registers a candidacy, so the state is re-fetched;
                // outside one, the lordship is granted at once.
                if (_planetDetail.in_elec == 1) {
                    RefreshBySvc();
                } else {
                    Alert.Ok(string.Format(Lang.Get("恭喜您成为{0}的领主"), _planet.planet_name2));
                    if (doneCallback != null) {
                        doneCallback();
                    }
                    Close();
                }
            } else {

                string dStr = ((object)data[1]).ToString();
                Alert.Ok(Lang.TranslateJsonString(dStr));
            }
        });
    }


    void Update() {

    }

}
