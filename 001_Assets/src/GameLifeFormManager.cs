/*
 * Shows up to three sliding status bars for the current user's fleet actions, cloned from a
 * template inside a host UI group. _QuickButtonFleetAction polls WorldFleetInfo each update; when
 * the version rises it keeps the user's actions, lets showing bars claim matching ones, shuts down
 * bars left on an older version, and opens free bars for the rest, queueing any that find none.
 * _QuickFleetActionMod drives one bar: it fades and slides in on DoActive, slides out and fades on
 * ShutDown, stacks at fixed Y slots, and refreshes its text and progress each update. InitUI must
 * run first on each, as it wires the UI and calls Awake.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class _QuickButtonFleetAction:IUpdate
{

    private ObjectGroup UI;
    public GameObject gameObject { get { return UI.gameObject; } }
    public Transform transform { get{ return UI.transform; } }
    /// <summary>
    /// Must be called before any other member, because it fetches the template and then runs Awake,
    /// which clones it.
    /// </summary>
    public void InitUI(ObjectGroup a)
    {
        this.UI = a;
        this._fleetMod0 = UI.Get<Transform>("Fleet0").gameObject;
        this.Awake();
    }
    [SerializeField]
    private GameObject _fleetMod0;
    /// <summary>
    /// Last fleet version read from WorldFleetInfo; -1 makes the first Update pull and refresh once
    /// the source reports any version of 0 or more.
    /// </summary>
    private int _ver = -1;
    private List<P_FleetAction_common> _actionList;
    private List<P_FleetAction_common> _actionWaiting;
    private List<P_FleetAction_common> _myActions;
    public List<_QuickFleetActionMod> _fleetMods = new List<_QuickFleetActionMod>();
    /// <summary>
    /// Showing bars in display order; a bar's index here is its Y slot, and it stays here while
    /// closing until the end callback of ShutDown removes it.
    /// </summary>
    public List<_QuickFleetActionMod> _activedFleetMods = new List<_QuickFleetActionMod>();
    /// <summary>
    /// Bars whose ShutDown is in progress; Refresh skips them so one bar is not shut down twice.
    /// </summary>
    private List<_QuickFleetActionMod> _closingMods = new List<_QuickFleetActionMod>();
    private bool _active;

    /// <summary>
    /// Logout stops polling in Update and empties the action list; the three clones match the three
    /// Y slots in _QuickFleetActionMod.posY.
    /// </summary>
    private void Awake()
    {
        _active = true;
        EventCenter.Instance.Logout.AddListener(() => {
            _active = false;
            if (_actionList != null){
               _actionList.Clear();
            }
        });
        for (int i = 0; i < 3; i++) 
        {
            _QuickFleetActionMod mod = new _QuickFleetActionMod();
            GameObject obj = GameObject.Instantiate(_fleetMod0) as GameObject;
            obj.transform.SetParent(transform, false);
            mod.InitUI(obj.GetComponent<ObjectGroup>());
            _fleetMods.Add(mod);
        }
        JDBehaviourManager.RegisterUpdateBehaviour(this);
    }

    /// <summary>
    /// Returns true only when the id 33 is among the unlocked icon ids; otherwise Refresh does
    /// nothing.
    /// </summary>
    private bool CheckFleetButtonEnable()
    {
        List<int> idList = Cfg.IconOpen.CheckAllUnlockIcons ();
        for (int i = 0; i < idList.Count; i++) 
        {
            if (idList [i] == 33) {
                return true;
            }
        }
        return false;
    }


    private void Refresh()
    {
        if (!CheckFleetButtonEnable()) {
            return;
        }
        // Both lists are rebuilt on each refresh, so actions still waiting from an earlier version
        // are dropped unless they are in the new list.
        _myActions = new List<P_FleetAction_common>();
        _actionWaiting = new List<P_FleetAction_common>();
        for (int i = 0; i < _actionList.Count; i++) {
            if (_actionList [i].uid_atk == User.Uid) {
                _myActions.Add (_actionList [i]);
            }
        }
        int b = _myActions.Count;
        // Walks backwards so RemoveAt does not shift unvisited entries; an action a showing bar
        // accepts is removed, and that bar's version is set to _ver.
        for(int i=b-1;i>=0;i--)
        {
            for (int j = 0; j < _fleetMods.Count; j++) {
                if (_fleetMods [j].IsShow () && _fleetMods [j].CheckActionUpdate (_myActions [i], _ver)) {
                    _myActions.RemoveAt (i);
                    break;
                }
            }
        }
        // Runs after matching, so only showing bars that no current action claimed still carry an
        // older version and get shut down.
        for (int j = 0; j < _fleetMods.Count; j++)
        {
            if(_fleetMods[j].IsShow() && !_closingMods.Contains(_fleetMods[j]) && _fleetMods[j].GetDataVersion() < _ver)
            {
                ShutDownMod (_fleetMods [j]);
            }
        }
        // What is left are actions no bar holds; those with no free bar wait for Update to retry.
        for(int i=0;i<_myActions.Count;i++)
        {
            if(_myActions[i]!=null)
            {
                bool result = ActiveMod (_myActions [i]);
                if (!result) {
                    _actionWaiting.Add (_myActions [i]);
                }
            }
        }
    }
    /// <summary>
    /// Takes the first bar that is not showing, puts it at the next slot with no tween, and returns
    /// false when all three are showing, including ones still closing.
    /// </summary>
    public bool ActiveMod(P_FleetAction_common action)
    {
        for (int i = 0; i < _fleetMods.Count; i++) 
        {
            if (!_fleetMods [i].IsShow ()) 
            {
                _fleetMods[i].SetAction (_ver, action);
                _fleetMods [i].DoActive ();
                _fleetMods[i].MoveToPosition (_activedFleetMods.Count, 0f);
                _activedFleetMods.Add (_fleetMods [i]);
                return true;
            }
        }
        return false;
    }
        
    public void ShutDownMod(_QuickFleetActionMod mod)
    {
        // The index is taken before ShutDown starts; the middle callback places entries by the
        // list as it is when it runs.
        int index = -1;
        for (int i = 0; i < _activedFleetMods.Count; i++) {
            if (_activedFleetMods [i] == mod) {
                index = i;
                break;
            }
        }
        _closingMods.Add(mod);
        mod.ShutDown (() => {
            _activedFleetMods.Remove(mod);
            _closingMods.Remove(mod);
            
        }, ()=>{
            // Runs after the slide-out and before the fade. Closing entries are still in the
            // list, so every entry not closing moves to its order among those, e.g. closing slot 0
            // moves slots 1 and 2 to 0 and 1.
            int slot = 0;
            for (int i = 0; i < _activedFleetMods.Count; i++) {
                if (!_closingMods.Contains (_activedFleetMods [i])) {
                    _activedFleetMods [i].MoveToPosition (slot, 1f);
                    slot++;
                }
            }
        });

    }

    /// <summary>
    /// Refresh runs only when the fleet version grows; waiting actions are retried every frame,
    /// backwards so RemoveAt keeps indexes valid.
    /// </summary>
    public void Update()
    {
        if (_active && _ver < WorldFleetInfo.Inst.GetFleetUpdVer ()) {
            _ver = WorldFleetInfo.Inst.GetFleetUpdVer ();
            _actionList = WorldFleetInfo.Inst.GetFleetsInfo ();
            Refresh ();
        }
        if (_actionWaiting != null && _actionWaiting.Count > 0) {
            for (int i = _actionWaiting.Count - 1; i >= 0; i--) {
                if (_actionWaiting [i] != null) {
                    bool result = ActiveMod (_actionWaiting [i]);
                    if (result) {
                        _actionWaiting.RemoveAt (i);
                    }
                }
            }
        }
    }
}

public class _QuickFleetActionMod:IUpdate
{

    private ObjectGroup UI;
    /// <summary>
    /// This field is not read or assigned in this class.
    /// </summary>
    private _QuickButtonFleetAction _mainMod;
    public GameObject gameObject { get { return UI.gameObject; } }
    public Transform transform { get{ return UI.transform; } }


	/// <summary>
	/// Binds the bar's parts by child name, then runs Awake; _fadeImg reuses the location button
	/// image and the progress image as the two faded graphics.
	/// </summary>
	public void InitUI(ObjectGroup a)
    {
        this.UI = a;
        this._modRoot = UI.Get<Transform>("_modRoot").gameObject;
        this._infoBarHorizon = UI.Get<Transform>("_mod").gameObject;
        this._touchBlock = UI.Get<Transform>("_touchBlock").gameObject;
        this._processImg = UI.Get<Image>("_processImg");
        this._txtName = UI.Get<Text>("_txtName");
        this._txtTime = UI.Get<Text>("_txtTime");
        this._btnCallback = UI.Get<Button>("_btnCallback");
        this._btnCallback2 = UI.Get<Button>("_btnCallback2");
        this._btnSpeedup = UI.Get<Button>("_btnSpeedup");
        this._btnLocation = UI.Get<Button>("_btnLocation");
        this._bg = UI.Get<RectTransform>("_bg");
        _mask = new GameObject[2];
        _fadeImg = new Image[2];
        _mask [0] = UI.Get<Transform> ("Mask1").gameObject;
        _mask [1] = UI.Get<Transform> ("Mask2").gameObject;
        _fadeImg [0] = UI.Get<Image> ("_btnLocation");
        _fadeImg [1] = UI.Get<Image> ("_processImg");
        this.Awake();
    }

    [SerializeField]
    private Image _processImg;
    [SerializeField]
    private Text _txtName;
    [SerializeField]
    private Text _txtTime;
    [SerializeField]
    private Button _btnCallback;
    [SerializeField]
    private Button _btnCallback2;
    [SerializeField]
    private Button _btnSpeedup;
    [SerializeField]
    private Button _btnLocation;
    [SerializeField]
    private GameObject[] _mask;
    [SerializeField]
    private RectTransform _bg;
    [SerializeField]
    private GameObject _modRoot;
    [SerializeField]
    private GameObject _infoBarHorizon;
    [SerializeField]
    private GameObject _touchBlock;
    [SerializeField]
    private Image[] _fadeImg;
    /// <summary>
    /// Seconds for each slide of the info bar in DoActive and ShutDown.
    /// </summary>
    private static float DUR_TIME = 0.6f;
    /// <summary>
    /// Local Y of slots 0, 1 and 2, 100 units apart from the top down.
    /// </summary>
    private static float[] posY = new float[]{296,196,96};
    private int _ver = -1;
    /// <summary>
    /// Start and reach timestamps copied from the action in SetAction and used for the progress
    /// fill.
    /// </summary>
    private int _startTs;
    private int _reachTs;
    /// <summary>
    /// Local Time.time matching the action's start timestamp, kept in step by ResetTimeValue.
    /// </summary>
    private float _startTime;
    private P_FleetAction_common _action;
    private bool _isShow;
    private bool _enableActive;
    private List<Transform> _activeButtonTransform =new List<Transform>();

    /// <summary>
    /// Returns true when this bar keeps the action: a result of 1 only stores the new version, 0
    /// reloads the bar with the new action, and any other result leaves the bar unchanged.
    /// </summary>
    public bool CheckActionUpdate(P_FleetAction_common _newAction,int newver)
    {
        switch(WorldFleetInfo.IsSameFleet(this._action,_newAction))
        {
        case 1:
            _ver = newver;
            return true;
        case 0:
            SetAction(newver,_newAction);
            return true;
        default:
            return false;
        }
    }
    /// <summary>
    /// Each button acts on whatever _action holds when clicked; after logout Update stops changing
    /// the bar.
    /// </summary>
    private void Awake()
    {
        JDBehaviourManager.RegisterUpdateBehaviour (this);

        _btnCallback2.onClick.AddListener(()=>{
            WorldFleetInfo.Return(_action,null);
        });
        _btnCallback.onClick.AddListener(()=>{
            WorldFleetInfo.Return(_action,null);
        });
        _btnSpeedup.onClick.AddListener(()=>{
            WorldFleetInfo.SpeedUp(_action,null);
        });
        _btnLocation.onClick.AddListener(()=>{
            WorldFleetInfo.GotoLocation(_action,null);
        });
        EventCenter.Instance.Logout.AddListener(() => {
            _enableActive = false;
        });
        _enableActive = true;
    }
    /// <summary>
    /// Hides the optional buttons and masks and sets the fill to its 0.08 floor before SetAction
    /// lays out the buttons again.
    /// </summary>
    public void RefreshButton()
    {
        _activeButtonTransform.Clear ();
        _btnSpeedup.gameObject.SetActive (false);
        _btnCallback.gameObject.SetActive (false);
        _btnCallback2.gameObject.SetActive (false);
        _processImg.fillAmount = 0.08f;
        foreach (GameObject i in _mask) {
            i.SetActive (false);
        }
    }
    private void SetButtonActive(Button btn)
    {
        btn.gameObject.SetActive (true);
        _activeButtonTransform.Add (btn.transform);
    }
    /// <summary>
    /// GetActionName runs before the speedup check, so a callback button, when added, takes the
    /// first place and speedup the second.
    /// </summary>
    public void SetAction(int newver,P_FleetAction_common action=null)
    {
        _ver = newver;
        _action = null;
        RefreshButton ();
        if (action!=null) {
            this._action = action;
            _reachTs = _action.GetReachTs ();
            _startTs = _action.GetStartTs ();
            _startTime = Time.time;
            ResetTimeValue ();
            _txtName.text = string.Format ("{0}",GetActionName (_action));
            _txtTime.text = WorldUtils.getLastTime_HMS (_action.GetEndTs ());
            // Speedup is offered only for battle types of 90 or below.
            if (_action.GetBattleType () <= 90) {
                SetButtonActive (_btnSpeedup);
            }
            // Each pass widens the background and places one button, so the last pass decides the
            // width: with two buttons they sit at x 187 and 273 and the background is 312 wide.
            for (int i = 0; i < _activeButtonTransform.Count; i++) 
            {
                _bg.sizeDelta = new Vector2 (230 + i * 82, 70);
                _activeButtonTransform [i].localPosition = new Vector3 (187 + 86 * i, 0);
                // Mask 0 shows for the first button and mask 1 for any later one.
                _mask [Mathf.Min (i, 1)].SetActive (true);
                // The two callback buttons share the same spot, so whichever of them was added
                // hands its position to the other.
                if (_activeButtonTransform [i] == _btnCallback.transform) {
                    _btnCallback2.transform.localPosition = _btnCallback.transform.localPosition;
                } else if (_activeButtonTransform [i] == _btnCallback2.transform) {
                    _btnCallback.transform.localPosition = _btnCallback2.transform.localPosition;
                }
            }
        }
    }
    /// <summary>
    /// Besides building the label, this shows the callback or callback2 button, chosen by whether
    /// server time is before the reach time, and hides both once the action's status value is 1 or
    /// more.
    /// </summary>
    private string GetActionName(P_FleetAction_common actionInfo)
    {
        string sTeamName = "";
        string sType = "";
        switch(WorldFleetInfo.Inst.GetActionTeamID (actionInfo))
        {
        case 1:
            sTeamName = Lang.Get ("第一舰队");
            break;
        case 2:
            sTeamName = Lang.Get ("第二舰队");
            break;
        case 10:
            sTeamName = Lang.Get ("联合舰队");
            break;
        default:
            sTeamName = Lang.Get ("第三舰队");
            break;
        }
        if (actionInfo.GetStu () >= 1) {
            _btnCallback.gameObject.SetActive (false);
            _btnCallback2.gameObject.SetActive (false);
            sType = Lang.Get ("返航");
        } else {
            long serverTs = TimeManager.ServerTimestamp;
            if (serverTs < actionInfo.GetReachTs ()) 
            {
                SetButtonActive (_btnCallback);
                sType = Lang.Get ("出征");
            } else {
                SetButtonActive (_btnCallback2);
                sType = Lang.Get ("就位");
            }
        }
        return sTeamName + " " + sType;
    }
    /// <summary>
    /// Sets _startTime so Time.time minus it equals the server seconds since start; e.g. a start 30
    /// seconds ago at Time.time 100 gives 70.
    /// </summary>
    private void ResetTimeValue()
    {
        _startTime = Time.time - ( TimeManager.ServerTimestamp- _action.GetStartTs());
    }
    /// <summary>
    /// Earlier tweens are killed first; both images fade in over one second and, once the first
    /// finishes, the bar slides 312 to the right, from x -468 to -156.
    /// </summary>
    public void DoActive()
    {
        this.gameObject.SetActive (true);
        _touchBlock.SetActive (false);
        this._isShow = true;
        this._modRoot.SetActive (true);
        _infoBarHorizon.transform.DOKill (false);
        this._infoBarHorizon.transform.localPosition = new Vector3 (-468, 0);
        for (int i = 0; i < this._fadeImg.Length; i++) {
            _fadeImg [i].color = new Color (1, 1, 1, 0);
            _fadeImg [i].DOKill (false);
            if (i > 0) {
                _fadeImg [i].DOFade (1, 1);
            } else {
                Tweener tw = _fadeImg [i].DOFade (1, 1);
                tw.OnComplete (() => {
                    this._infoBarHorizon.transform.DOLocalMoveX (312, DUR_TIME).SetEase (Ease.InOutQuad).SetRelative();
                    
                });
            }
        }
    }
    /// <summary>
    /// Reverses DoActive: the touch blocker stays on while the bar slides from -156 back to -468,
    /// callbackMiddle runs, both images fade out in 0.3 seconds, and only then is the bar hidden
    /// and callback run.
    /// </summary>
    public void ShutDown(Action callback, Action callbackMiddle)
    {
        _touchBlock.SetActive (true);
        _infoBarHorizon.transform.DOKill (false);
        this._infoBarHorizon.transform.localPosition = new Vector3 (-156, 0);
        this._infoBarHorizon.transform.DOLocalMoveX (-312, DUR_TIME).SetEase (Ease.InOutQuad).SetRelative().OnComplete(()=>{
            callbackMiddle();
            for (int i = 0; i < this._fadeImg.Length; i++) {
                _fadeImg [i].color = new Color (1, 1, 1, 1);
                _fadeImg [i].DOKill (false);
                if (i > 0) {
                    _fadeImg [i].DOFade (0, 0.3f);
                } else {
                    Tweener tw=_fadeImg [i].DOFade (0, 0.3f);
                    tw.OnComplete (() => {
                        this._isShow = false;
                        this._touchBlock.SetActive (false);
                        _modRoot.SetActive (false);
                        this.gameObject.SetActive (false);
                        callback ();
                    });
                }
            }
        });
    }
    public bool IsShow()
    {
        return this._isShow;
    }
    /// <summary>
    /// A zero or negative duration jumps at once; index must be 0 to 2 to stay inside posY.
    /// </summary>
    public void MoveToPosition(int index,float dtime)
    {
        transform.DOKill (false);
        if (dtime > 0) {
            this.transform.DOLocalMoveY (posY [index], dtime);
        } else {
            this.transform.localPosition = new Vector3 (transform.localPosition.x, posY [index], transform.localPosition.z);
        }
    }
    public int GetDataVersion()
    {
        return _ver;
    }
    public void Update()
    {
        if (_enableActive && _action != null) {
            _txtTime.text = WorldUtils.getLastTime_HMS (_action.GetEndTs ());
            _txtName.text = string.Format ("{0}",GetActionName (_action));
            // The fill stays within 0.08 plus 0.84 times the slider value, e.g. a value of 0.5
            // fills to 0.5.
            _processImg.fillAmount = 0.08f+0.84f*WorldUtils.getTimeValueForSlider_smooth (_reachTs, _startTs, _startTime, 0f);
            float v0 = TimeManager.ServerTimestamp - _startTs;
            float v1 = Time.time - _startTime;
            // When local elapsed time drifts more than two seconds from server elapsed time,
            // _startTime is recomputed.
            if (Mathf.Abs (v0 - v1) > 2) {
                ResetTimeValue ();
            }
        }
    }
}
