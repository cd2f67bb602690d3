/*
 * Static hub for the guide system. It holds the list of active marks and the chain of flows
 * started by clicking a mission or by DoCustomFlow. CreateFlowsByString turns a comma-separated
 * config string into GuideFlow objects that run one after another, and the dialog helpers open
 * screens by numeric tag for those flows. The rest of the file holds the city guide ship: a lazily
 * created singleton that places rescue and attack ship models in the City scene. Their behaviours
 * send the rescue or battle request when clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
public static class MissionUtils {

    /// <summary>
    /// Marks can be of any IntermediaData type; TryGetMark returns the first whose runtime type is
    /// exactly T, so a subclass instance does not match a lookup for its base type.
    /// </summary>
    private static List<IntermediaData> _markList = new List<IntermediaData>();
    /// <summary>
    /// The flow chain started by OnClickMission or DoCustomFlow; only one such chain is kept, and
    /// each new one deletes the previous.
    /// </summary>
    private static List<GuideFlow> _curFlows = new List<GuideFlow>();

    public static void AddNewMark<T>(T mark) where T : IntermediaData {
        _markList.Add(mark);
    }

    public static void RemoveMark<T>(T mark) where T : IntermediaData {
        _markList.Remove(mark);
    }

    public static T TryGetMark<T>() where T : IntermediaData {
        var item = _markList.FirstOrDefault(mark => mark.GetType() == typeof(T));
        // Returns null when no mark of that exact type is present.
        return item as T;
    }

    public static void OnMissionFinished(int mid) {
        // Clears the click-started flows only when the first one's Mid equals the finished
        // mission; flows for any other mission keep running.
        if (_curFlows.Count > 0 && _curFlows[0].Mid == mid) {
            ClearCurrentFlows();
        }
    }

    private static void ClearCurrentFlows() {
        // The count is read once before the loop, so the loop assumes Delete does not add or
        // remove items in this list.
        for (int i = 0, count = _curFlows.Count; i < count; i++) {
            _curFlows[i].Delete();
        }

        _curFlows.Clear();
    }

    /// <summary>
    /// Parses entries such as "1|x,2|y": the number before the first '|' in each comma-separated
    /// entry picks the flow class, and the whole entry is passed to that class. Every flow is
    /// created at once and chained so that finishing one executes the next, and the last one calls
    /// finishCall. Callers must execute the first flow themselves.
    /// </summary>
    public static List<GuideFlow> CreateFlowsByString(string str, int tid = -1, Action finishCall = null, string[] parmas = null) {
        List<GuideFlow> flows = new List<GuideFlow>(6);
        string[] items = str.Split(',');
        // An empty string splits into a single empty entry, so an empty or blank config gives no
        // flows; a null string would throw on Split.
        if (items[0] == "") return flows;

        for (int i = 0; i < items.Length; i++) {
            // A non-numeric type prefix throws a FormatException from Convert.ToInt32. A number
            // with no matching branch below, such as 6, 8 or 13, yields null and that entry is
            // skipped.
            int taskType = Convert.ToInt32(items[i].Split('|')[0]);
            GuideFlow guideFlow = null;
            if (taskType == 1) {
                guideFlow = new G_MoveToBuilding(tid, items[i]);
            }
            else if (taskType == 2) {
                // parmas is indexed by the entry's position in the string, not by its position in
                // the finished flow list, so a skipped entry does not shift which parameter a
                // later conversation receives.
                if (parmas != null && parmas.Length > i) {
                    guideFlow = new G_Conversation(tid, items[i], parmas[i]);
                }
                else {
                    guideFlow = new G_Conversation(tid, items[i], "");
                }
            }
            else if (taskType == 4) {
                guideFlow = new G_OpenBuilding(tid, items[i]);
            }
            else if (taskType == 3) {
                guideFlow = new G_TechResearch(tid, items[i]);
            }
            else if (taskType == 5) {
                guideFlow = new G_GoToRebel(tid, items[i]);
            }
            else if (taskType == 7) {
                guideFlow = new G_ShipSetAtk(tid, items[i]);
            }
            else if (taskType == 9) {
                guideFlow = new G_EnabelAutoBuild(tid, items[i]);
            }
            else if (taskType == 10) {
                guideFlow = new G_ChargeSoldiers(tid, items[i]);
            }
            else if (taskType == 11) {
                guideFlow = new G_QuickButton(tid, items[i]);
            }
            else if (taskType == 12) {
                guideFlow = new G_BuildingTeam(tid, items[i]);
            }
            else if (taskType == 14) {
                guideFlow = new G_EnterScene(tid, items[i]);
            }
            else if (taskType == 15) {
                guideFlow = new G_RescueShip(tid, items[i]);
            }
            else if (taskType == 16) {
                guideFlow = new G_SoldierEmploy(tid, items[i]);
            }
            else if (taskType == 17) {
                guideFlow = new G_WaitOpenDialog(tid, items[i]);
            }
            else if (taskType == 18) {
                guideFlow = new G_HighLightMainMenuButton(tid, items[i]);
            }
            else if (taskType == 19) {
                guideFlow = new G_HighLightPlayerIcon(tid, items[i]);
            }
            else if (taskType == 20) {
                guideFlow = new G_WaitOpenTabDialog(tid, items[i]);
            }
            else if (taskType == 21) {
                guideFlow = new G_FakeBattle(tid, items[i]);
            }
            else if (taskType == 22) {
                guideFlow = new G_DoOpenDialog(tid, items[i]);
            }
            else if (taskType == 23) {
                guideFlow = new G_DoOpenTabDialog(tid, items[i]);
            }
            else if (taskType == 24) {
                guideFlow = new G_BlockUnlock(tid, items[i]);
            }
            else if (taskType == 25) {
                guideFlow = new G_UnlockEquip(tid, items[i]);
            }
            else if (taskType == 26) {
                guideFlow = new G_SoldierEmploySpeedUp(tid, items[i]);
            }
            else if (taskType == 27) {
                guideFlow = new G_DoCloseAllDialog(tid, items[i]);
            }
            else if (taskType == 28) {
                guideFlow = new G_SetPirateSearchLv(tid, items[i]);
            }
            else if (taskType == 29) {
                guideFlow = new G_UpgradeBuilding(tid, items[i]);
            }
            else if (taskType == 30) {
                guideFlow = new G_ReadMail(tid, items[i]);
            }
            else if (taskType == 31) {
                guideFlow = new G_CloseDialogManually(tid, items[i]);
            }
            else if (taskType == 32) {
                guideFlow = new G_UpgradeSameBuilding(tid, items[i]);
            }
            else if (taskType == 33) {
                guideFlow = new G_BranchMission(tid, items[i]);
            }
            else if (taskType == 34) {
                guideFlow = new G_UpgradeEquip2(tid, items[i]);
            }
            else if (taskType == 35) {
                guideFlow = new G_CollectResource(tid, items[i]);
            }
            else if (taskType == 36) {
                guideFlow = new G_HarvestTech(tid, items[i]);
            }
            else if (taskType == 37) {
                guideFlow = new G_BuidlingSpeedUp(tid, items[i]);
            }
            else if (taskType == 38) {
                guideFlow = new G_SweepRebel(tid, items[i]);
            }
            else if (taskType == 39) {
                guideFlow = new G_ModifyShip(tid, items[i]);
            }
            else if (taskType == 40) {
                guideFlow = new G_UnlockTaskBar(tid, items[i]);
            }
            else if (taskType == 41) {
                guideFlow = new G_UpgradeShipLevel(tid, items[i]);
            }
            else if (taskType == 42) {
                guideFlow = new G_OpenQuickMissionList(tid, items[i]);
            }
            else if (taskType == 43) {
                guideFlow = new G_EnterScene2(tid, items[i]);
            }
            else if (taskType == 44) {
                guideFlow = new G_OpenActivity(tid, items[i]);
            }
            else if (taskType == 45) {
                guideFlow = new G_RemindTask(tid, items[i]);
            }
            else if (taskType == 46) {
                guideFlow = new G_AnyShipSetAtk(tid, items[i]);
            }

            if (guideFlow != null) {
                // Create runs at parse time for every flow, while Execute runs later and one at a
                // time through the chain.
                guideFlow.Create();
                flows.Add(guideFlow);
            }
        }

        for (int i = 0; i < flows.Count; i++) {
            int tmp_i = i;
            var curFlow = flows[i];
            if (i < flows.Count - 1) {
                // The method-group delegate is bound to the next flow object here, so finishing
                // flow i executes flow i + 1. For "1|a,2|b", finishing the move flow executes the
                // conversation, and finishing that calls finishCall.
                curFlow.SetOnFinish(flows[tmp_i + 1].Execute);
            }
            else {
                // The last flow always gets a callback, even when finishCall is null, so its
                // finish can be raised without a null check.
                curFlow.SetOnFinish(() => {
                    if (finishCall != null) {
                        finishCall();
                    }
                });
            }
        }
        return flows;
    }

    public static void OnClickMission(int tid) {
        // The rebuild waits until the next frame; the old flows are deleted and the new chain from
        // the mission's click config is built and started together inside that deferred call.
        _Scheduler.Instance.PerformInNextFrame(() => {
            ClearCurrentFlows();
            var cfg = Cfg.Mission.GetData(tid);
            _curFlows = CreateFlowsByString(cfg.click, tid);
            if (_curFlows.Count > 0) {
                _curFlows[0].Execute();
            }
        });
    }

    /// <summary>
    /// Unlike OnClickMission this runs immediately, and the flows get the default tid of -1.
    /// </summary>
    public static void DoCustomFlow(string str, Action onFinish = null, string[] parms = null) {
        ClearCurrentFlows();
        var cfgGuideFlows = CreateFlowsByString(str, finishCall: onFinish, parmas: parms);
        _curFlows = cfgGuideFlows;
        if (cfgGuideFlows.Count > 0) {
            cfgGuideFlows[0].Execute();
        }
    }

    public static System.Type GetDialogTypeByTag(int dialogTag) {
        switch (dialogTag) {
            case DialogTag._D_Fleet: {
                    return typeof(_D_Fleet);
                }
            case DialogTag._D_PlayerInfo: {
                    return typeof(_D_PlayerInfo);
                }
            case DialogTag._D_Stages: {
                    return typeof(_D_Stages);
                }
            case DialogTag._D_Airship: {
                    return typeof(_D_Airship);
                }
            case DialogTag._D_Email: {
                    return typeof(_D_Email);
                }
            case DialogTag._D_Mission: {
                    return typeof(_D_Mission);
                }
            case DialogTag._D_Pay: {
                    return typeof(_D_Pay);
                }
            case DialogTag._D_Country: {
                    return typeof(_D_Country);
                }
            case DialogTag._D_World_Collection: {
                    return typeof(_D_World_Collection);
                }
            case DialogTag._D_Mall: {
                    return typeof(_D_Mall);
                }
            // Any tag not listed throws, unlike DoOpenDialogByTag, which ignores unknown tags.
            default: {
                    throw new Exception(string.Format("can't find dialog type which dialogTag = {0}", dialogTag));
                }
        }
    }

    public static void DoOpenDialogByTag(int dialogTag, string diaParam) {
        switch (dialogTag) {
            case DialogTag._D_Fleet: {
                    DialogManager.Show<_D_Fleet>().OnShow();
                    break;
                }
            // This tag and _D_World_Collection are accepted here but open nothing.
            case DialogTag._D_PlayerInfo: {
                    break;
                }
            case DialogTag._D_Stages: {
                    if (string.IsNullOrEmpty(diaParam)) {
                        DialogManager.Show<_D_Stages>().OnShow();
                    }
                    else {
                        // A non-empty parameter must be an integer; anything else throws from
                        // Convert.ToInt32.
                        DialogManager.Show<_D_Stages>().OnShow(Convert.ToInt32(diaParam));
                    }
                    break;
                }
            case DialogTag._D_Airship: {
                    // The parameter is "transform:<id>" or "equip:<tid>:<slot>", e.g. "equip:5:2"
                    // gives tid 5 and slot 2. Any other prefix, or no ship info found, opens
                    // nothing.
                    if (!string.IsNullOrEmpty(diaParam)) {
                        var p = diaParam.Split(':');
                        if (p[0] == "transform") {
                            int wid = Convert.ToInt32(p[1]);
                            var reformShipInfo = Uinfo.Instance.ShipYard.GetGuideReformShipInfo(wid);
                            if (reformShipInfo != null) {
                                DialogManager.Show<_D_Airship>().OnShow(reformShipInfo);
                            }
                        }
                        else if (p[0] == "equip") {
                            int tid = Convert.ToInt32(p[1]);
                            int slot = Convert.ToInt32(p[2]);
                            var reformShipInfo = Uinfo.Instance.ShipYard.GetGuideEquipShipInfo(tid, slot);
                            if (reformShipInfo != null) {
                                DialogManager.Show<_D_Airship>().OnShow(reformShipInfo);
                            }
                        }
                    }
                    break;
                }
            case DialogTag._D_Email: {
                    DialogManager.Show<_D_Email>().OnShow();
                    break;
                }
            case DialogTag._D_Mission: {
                    DialogManager.Show<_D_Mission>().OnShow();
                    break;
                }
            case DialogTag._D_Pay: {
                    // The pay dialog is always opened with 0.
                    DialogManager.Show<_D_Pay>().OnShow(0);
                    break;
                }
            case DialogTag._D_Country: {
                    DialogManager.Show<_D_Country>().OnShow();
                    break;
                }
            case DialogTag._D_World_Collection: {
                    break;
                }
            case DialogTag._D_Mall: {
                    if (string.IsNullOrEmpty(diaParam)) {
                        DialogManager.Show<_D_Mall>().OnShow();
                    }
                    else {
                        DialogManager.Show<_D_Mall>().OnShow(Convert.ToInt32(diaParam));
                    }
                    break;
                }
            default: {
                    break;
                }
        }
    }


    /// <summary>
    /// Only the fleet, player info and world collection dialogs take a tab index here; every other
    /// tag does nothing.
    /// </summary>
    public static void DoOpenTabDialogByTag(int dialogTag, int tabIndex, string diaParam) {
        switch (dialogTag) {
            case DialogTag._D_Fleet: {
                    DialogManager.Show<_D_Fleet>().OnShow(tabIndex);
                    break;
                }
            case DialogTag._D_PlayerInfo: {
                    DialogManager.Show<_D_PlayerInfo>().OnShow(tabIndex);
                    break;
                }
            case DialogTag._D_World_Collection: {
                    DialogManager.Show<_D_World_Collection>().OnShow(tabIndex);
                    break;
                }
            default: {
                    break;
                }
        }
    }


    /// <summary>
    /// Empties both lists without calling Delete on the current flows, unlike ClearCurrentFlows.
    /// </summary>
    public static void Clear() {
        _curFlows.Clear();
        _markList.Clear();
    }
}

public class _CityGuideShip {
    private static _CityGuideShip _instance;

    /// <summary>
    /// The first access instantiates the guide prefab under the City scene, keeping its world
    /// position, so the City scene must be loaded by then. Logout resets the instance, and the next
    /// access builds a fresh one.
    /// </summary>
    public static _CityGuideShip Instance {
        get {
            if (_instance == null) {
                var ob = UnityEngine.GameObject.Instantiate(JDResources.Load<UnityEngine.GameObject>("pfb_CityGuide"));
                UnityEngine.Transform parent = _GameSceneManager.Instance.FindScene("City").transform;
                ob.transform.SetParent(parent, true);
                _instance = new _CityGuideShip(ob);
            }
            return _instance;
        }
    }

    private UnityEngine.Transform _modelRoot;
    private UnityEngine.GameObject gameObject;

    private _CityGuideShip(UnityEngine.GameObject go) {
        gameObject = go;
        _modelRoot = go.transform.Find("guide_action");

        _pfbRescue1 = JDResources.Load<UnityEngine.GameObject>("PFB_city_Rescue01");
        _pfbRescue2 = JDResources.Load<UnityEngine.GameObject>("PFB_city_Rescue02");
        _pfbAttack1 = JDResources.Load<UnityEngine.GameObject>("PFB_city_Attack01");
        _pfbAttack2 = JDResources.Load<UnityEngine.GameObject>("PFB_city_Attack02");

        EventCenter.Instance.Logout.AddListener(() => {
            _instance = null;
        });
    }

    /// <summary>
    /// Static and null-checked so that hiding or showing never forces the guide object to be
    /// created.
    /// </summary>
    public static void SetVisible(bool visible) {
        if (_instance != null) {
            _instance.gameObject.SetActive(visible);
        }
    }

    /// <summary>
    /// Reactivates an existing ship for this type and index, or creates one if it is not found.
    /// </summary>
    public void OnGuideShip(int type, int index) {
        var ob = FindGuideShip(type, index);
        if (ob != null) {
            ob.gameObject.SetActive(true);
        }
        else {
            CreateGuideShip(type, index);
        }
    }

    public void DeleteGuideShip(int type, int index) {
        var ob = FindGuideShip(type, index);
        if (ob != null) {
            JDBehaviourManager.DestroyGameObject(ob.gameObject);
        }
    }

    private UnityEngine.GameObject CreateGuideShip(int type, int index) {
        var pfb = GetPrefab(type, index);
        var ob = UnityEngine.Object.Instantiate(pfb);
        ob.transform.SetParent(_modelRoot, false);
        // The instance is renamed to the prefab name because FindGuideShip looks ships up by that
        // name under the model root.
        ob.name = pfb.name;

        // Type 1 is a rescue ship that gets its index; any other type is a fake battle ship.
        if (type == 1) {
            _RescueShipItem.Create(ob, index);
        }
        else {
            ob.AddBehaviour<_FakeBattleShipItem>();
        }
        return ob;
    }

    public UnityEngine.Transform FindGuideShip(int type, int index) {
        var pfb = GetPrefab(type, index);
        return _modelRoot.FindChild(pfb.name);
    }

    UnityEngine.GameObject _pfbRescue1;
    UnityEngine.GameObject _pfbRescue2;
    UnityEngine.GameObject _pfbAttack1;
    UnityEngine.GameObject _pfbAttack2;

    /// <summary>
    /// Type 1 selects the rescue prefabs and any other type the attack prefabs; index 1 selects the
    /// first prefab, and any other index the second.
    /// </summary>
    private UnityEngine.GameObject GetPrefab(int type, int index) {
        if (type.Equals(1)) {
            if (index.Equals(1)) {
                return _pfbRescue1;
            }
            else {
                return _pfbRescue2;
            }
        }
        else {
            if (index.Equals(1)) {
                return _pfbAttack1;
            }
            else {
                return _pfbAttack2;
            }
        }
    }
}

public class _FakeBattleShipItem : JDBehaviour {
    private _ModelClickable[] _listeners;
    public UnityEngine.GameObject _moveTarget;

    /// <summary>
    /// Every clickable child triggers the same battle request, and the attack warning is shown as
    /// soon as the ship appears.
    /// </summary>
    public override void Awake() {
        _moveTarget = gameObject.GetComponent<ObjectGroup>().GetGO("__MoveTarget");
        _listeners = transform.GetComponentsInChildren<_ModelClickable>();
        for (int i = 0; i < _listeners.Length; i++) {
            _listeners[i].OnClick = OnClick;
        }

        WarningUI.ShowAttackWarning();
    }

    private void OnClick() {
        Game.Instance.AudioManager.PlaySound(AudioType.AS_Role, 10);
        EventCenter.Instance.TryEnterBattle.Broadcast();

        // A first reply element of 1 means success: the report in the second element is converted
        // and shown after the ship yard refresh is requested. Any other value broadcasts
        // CancelEnterBattle to undo TryEnterBattle and shows the translated error.
        Rpc.SendWithTouchBlocking("doMissionBattle", "[]", data => {
            if ((int)data[0] == 1) {
                WarningUI.CloseAttackWarning();
                var reportMiss = data[1]["battle_report"];
                var report = Rpc.ToObject<P_Battle>(reportMiss);
                Uinfo.Instance.ShipYard.Refresh();
                _Battle.Instance.Show(report);
            }
            else {
                EventCenter.Instance.CancelEnterBattle.Broadcast();
                Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
            }
        });
    }
}

public class _RescueShipItem : JDBehaviour, IUpdate {
    /// <summary>
    /// The index is assigned only after AddBehaviour returns, so code that runs during the add sees
    /// the default index of 0.
    /// </summary>
    public static _RescueShipItem Create(UnityEngine.GameObject go, int index) {
        var item = go.AddBehaviour<_RescueShipItem>();
        item._index = index;
        return item;
    }

    private UnityEngine.Animator _animator;
    private UnityEngine.GameObject _effect;
    private _ModelClickable _listener;
    public UnityEngine.GameObject MoveTarget;
    private int _index;

    public override void Awake() {
        var og = transform.GetComponent<ObjectGroup>();
        _animator = og.Get<UnityEngine.Animator>("__RescueTarget");
        _effect = og.GetGO("__Effect");
        _listener = og.Get<_ModelClickable>("__Mesh");
        MoveTarget = og.GetGO("__RescueTarget");

        // The animator and look-at are turned off and the rotation reset, so the ship stays still
        // until it is clicked.
        _animator.enabled = false;
        var lookAt = _animator.gameObject.GetComponent<AlwaysLookAtNextPosition>();
        if (lookAt) lookAt.enabled = false;
        _animator.gameObject.transform.localRotation = UnityEngine.Quaternion.Euler(UnityEngine.Vector3.zero);

        _listener.OnClick = OnClick;
    }

    public void Update() {
        // Once the layer-0 clip has played through once (normalized time at least 1), the ship is
        // removed and the rescue is reported to the server.
        if (_animator.GetCurrentAnimatorClipInfoCount(0) > 0) {
            if (_animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1) {
                _CityGuideShip.Instance.DeleteGuideShip(1, _index);
                Rpc.SendWithTouchBlocking("rescueMissionShip", "[]", data => {

                });
            }
        }
    }

    private void OnClick() {
        Game.Instance.AudioManager.PlaySound(AudioType.AS_Role, 10);
        // Listeners are removed first, so a second click cannot restart the animation or play the
        // sound again.
        _listener.RemoveAllListener();
        _animator.enabled = true;
        var lookAt = _animator.gameObject.GetComponent<AlwaysLookAtNextPosition>();
        if (lookAt) lookAt.enabled = true;

        HideEffect();
    }

    public void OnShowClickableEffect() {
        _effect.SetActive(true);
    }

    public void HideEffect() {
        _effect.SetActive(false);
    }
}
