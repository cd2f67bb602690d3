/*
 * Manages the mission panel shown in City and World: a main entry for the current mission, a count
 * button that opens a fuller list held by _ShipPreUnlockList, and several effects. Awake builds
 * references, subscribes to mission refresh and reward events, and hooks up both buttons. UpdateUI
 * and RefreshMissionList push the mission list into the list component and recompute the count
 * text and open button. The Root button catches clicks outside the list: OpenTip enables its
 * raycast and CloseTip disables it again.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class _ShipPreUnlock : JDBehaviour
{
    public static _ShipPreUnlock Instance;
    public Button _closeTip { get; private set; }
    [HideInInspector]
    public bool _hasUnlockShip = false;
    [HideInInspector]
    public bool _hasReward = false;
    [HideInInspector]
    public P_Mission _mission = null;
    public override void Awake()
    {
        Instance = this;
        InitRef();
        BelowDialogVisibility.Create(this.gameObject, "City", "World");
        _hasUnlockShip = false;
        InitEvent();
        // Deactivates after InitEvent, whose UpdateUI call activates the object, so the panel
        // starts hidden until UpdateUI runs again.
        this.gameObject.SetActive(false);
        effect = EffectManager.FindEffectByTag<EffectCityMenuClickableWithoutArrow>(1011);

        _btnOpen.onClick.AddListener(() =>
        {
            // The open button stays visible unless there is exactly one mission. The list only
            // opens when it is not already open, with _root1 shown first.
            _btnOpen.gameObject.SetActive(Uinfo.Instance.Mission.MissionList.mission.Count != 1);
            if (!_ShipPreUnlockList.IsOpen)
            {
                _root1.SetActive(true);
                OpenTip();
            }
        });

        _mainBtn.onClick.AddListener(() =>
        {
            // Nothing happens while _mission is null. A finished mission opens the accomplished
            // dialog and refreshes; an unfinished one runs its click action and closes the list if
            // open. The click effect is hidden in both cases.
            if (_mission == null)
                return;
            if (_mission.IsFinished())
            {
                DialogManager.Show<_D_MissionAccomplished>().OnShow(_mission);
                UpdateUI();
            }
            else
            {
                MissionUtils.OnClickMission(_mission.tid);
                if (_ShipPreUnlockList.IsOpen)
                {
                    CloseTip(null);
                }
            }
            HideClickEffect();
        });
    }
	private void InitRef()
	{
        _root1 = transform.Find("Root/Root_01").gameObject;
        _main = transform.Find("Root/Mask/Main").gameObject;
        _textTaskNum = transform.Find<Text>("Root/Mask/Main/Button/Text");
        _btnOpen = transform.Find<Button>("Root/Mask/Main/Button");
        _mainBtn = transform.Find<Button>("Root/Mask/Main/Image");
        _shipPreUnlockList = transform.Find("Root").gameObject.AddBehaviour<_ShipPreUnlockList>();
        _effectObj = JDResources.Load<GameObject>("PFB_re_mission_fin");

        _closeTip = transform.Find<Button>("Root");
        // Root starts ignoring raycasts, so it only catches outside clicks while OpenTip has them
        // enabled.
        _closeTip.targetGraphic.raycastTarget = false;	
	}
    private GameObject _root1;
    private GameObject _main;
    private Text _textTaskNum;
    public Button _btnOpen;
    private Button _mainBtn;
    private _ShipPreUnlockList _shipPreUnlockList;
    [Tooltip("完成任务效果")]
    private GameObject _effectObj;
    private GameObject _finishEffect;


    private void InitEvent()
    {

        // Fills the panel once with the current list before subscribing, so it is populated before
        // the first refresh event.
        RefreshMissionList(Uinfo.Instance.Mission.MissionList);
        EventCenter.Instance.MissionRefresh.AddListener(RefreshMissionList);
        UpdateUI();
        EventCenter.Instance.MissionGotReward.AddListener(OnMissionGotReward);
        _closeTip.onClick.AddListener(() =>
        {
            CloseTip();
        });
    }
   
    
    private void RefreshMissionList(P_MissionList pMissionList)
    {
        _shipPreUnlockList.RefreshList(pMissionList);
        // Count text is read from the list component after RefreshList, and is shown only when
        // there is more than one mission.
        _textTaskNum.text = _shipPreUnlockList._missionList.mission.Count.ToString();
        _textTaskNum.gameObject.SetActive(pMissionList.mission.Count > 1);
        _btnOpen.gameObject.SetActive(Uinfo.Instance.Mission.MissionList.mission.Count != 1);
    }

    /// <summary>
    /// Same refresh as RefreshMissionList, but reads the current list from Uinfo and also activates
    /// the panel.
    /// </summary>
    public void UpdateUI()
    {
        this.gameObject.SetActive(true);
        P_MissionList pMissionList = Uinfo.Instance.Mission.MissionList;
        _shipPreUnlockList.RefreshList(pMissionList);
        _textTaskNum.text = _shipPreUnlockList._missionList.mission.Count.ToString();
        _textTaskNum.gameObject.SetActive(pMissionList.mission.Count > 1);
        _btnOpen.gameObject.SetActive(Uinfo.Instance.Mission.MissionList.mission.Count != 1);
    }



    private void OnMissionGotReward(int task_id)
    {
        var task = Cfg.Mission.GetData(task_id);
        // Only rewards of mission type 0 refresh the panel.
        if (task.gtype != 0)
            return;
        UpdateUI();
    }
    public void ShowMain(Action ac)
    {
        // Starts _main 750 units to the left and slides it to x 0 over 0.8 seconds, then calls ac
        // if given.
        _main.transform.localPosition = new Vector3(-750, 0, 0);
        this._main.transform.DOLocalMoveX(0, 0.8f).OnComplete(() =>
        {
            if (ac != null)
                ac();
        });
    }

    private EffectCityMenuClickableWithoutArrow effect;
    private EffectCityMenuClickableWithoutArrow clickEffect;
    public void ShowClickEffect(Action callback = null)
    {
        // The first call only creates the effect and does not invoke callback; later calls show
        // the existing effect and then invoke it.
        if (clickEffect != null)
        {
            clickEffect.ShowEffect();
            if (callback != null)
            {
                callback();
            }
        }
        else
        {
            clickEffect = new EffectCityMenuClickableWithoutArrow(_mainBtn.transform, 1011);
        }
    }
    public void HideClickEffect()
    {
        if (clickEffect != null)
        {
            clickEffect.HideEffect();
        }
    }

    public void HideGetShipEffect()
    {
        if(effect != null)
        {
            effect.HideEffect();
        }
    }

    public void OpenTip()
    {
        // A fully open quick menu (MenuOpened 1) is closed before the list opens.
        if (_QuickButtons._instance != null && _QuickButtons._instance.MenuOpened == 1)
        {
            _QuickButtons._instance.CloseMenu();
        }
        _closeTip.targetGraphic.raycastTarget = true;
        _shipPreUnlockList.OpenTip();


    }
    public void CloseTip(Action ac = null)
    {
        _closeTip.targetGraphic.raycastTarget = false;
        _shipPreUnlockList.CloseTip(ac);
    }

    public void SetEffect(bool show)
    {
        // The finish effect is instantiated once under _main at local (0, -33, 0) and afterwards
        // only toggled.
        if(_finishEffect == null)
        {
            _finishEffect = GameObject.Instantiate(_effectObj, _main.transform, false);
            _finishEffect.transform.localPosition = new Vector3(0, -33, 0);
        }

        _finishEffect.SetActive(show);
    }

    public void OnTipClose()
    {
        // Re-applies the exactly-one-mission rule for the open button after the list closes.
        _btnOpen.gameObject.SetActive(Uinfo.Instance.Mission.MissionList.mission.Count != 1);
    }
}
