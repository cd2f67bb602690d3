/*
 * Drives the world-map quick menu: a main toggle button slides a horizontal bar and a vertical bar
 * of shortcut buttons in and out with DOTween, and the menu also handles numeric badges and unlock
 * gating for those shortcuts. Awake resolves every reference from fixed child paths. Start runs
 * Init, which registers click, level-up, mission-reward and push listeners and records the bars'
 * open positions. OnShow resets the menu to closed and re-applies the unlock flags. CheckBtnUnlock
 * is where the Unlock flags become button visibility. Badge counts flow from Uinfo's quick-button
 * data through FreshNubBattle into FreshNubTotal.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;


public class _QuickButtonsWorld : JDBehaviour
{
    /// <summary>
    /// Assigned in Init during Start, not in Awake, so it stays null until this component's Start
    /// has run.
    /// </summary>
    public static _QuickButtonsWorld Instance { get; private set; }
    private const string _effectName = "QuickEffect";
    /// <summary>
    /// Before OnShow(true) first sets -1, the int default of 0 reads as animating, so OpenMenu and
    /// CloseMenu both return early.
    /// </summary>
    public int MenuOpened { get; private set; }               //菜单开启状态 -1关 0动画中 1开

    /// <summary>
    /// Duration in seconds shared by the open and close slides; because both bars use it, the
    /// horizontal bar's completion callback can stand for both.
    /// </summary>
    private readonly float DUR_TIME = 0.3f;
    private readonly Ease EASE_MODE = Ease.InOutQuad;

    [Tooltip("世界导航按钮")][SerializeField]Button _btnWorldGuide;
    [Tooltip("星图按钮")][SerializeField]Button _btnStarMap;         
    [Tooltip("叛军按钮")][SerializeField]private Button _btnRebel;
    [Tooltip("战斗按钮")][SerializeField]private Button _btnBattle;
    [Tooltip("海盗按钮")][SerializeField]private Button _btnPirate; 
    [Tooltip("陨星按钮")][SerializeField]Button _btnMeteorite;
    [Tooltip("快捷菜单按钮")][SerializeField]private Button _btnQuick_Busy;
    [SerializeField]private Button _btnQuick_Free;
    
    [SerializeField]GameObject _barH;
    [SerializeField]GameObject _barV;
    [SerializeField]GameObject[] _nubH;
    [SerializeField]private GameObject[] _nubV;
    [SerializeField]private GameObject _nubTotal;
    private Text _textNubTotal;
    private Text _textNubBattle;

    private bool BoolWorldGuide;
    private bool BoolStarMap;
    private int NumTotal;
    private int NumBattle;
    /// <summary>
    /// Bar sizes read once in Init; they are the distances each bar slides, so a bar resized later
    /// would no longer end exactly on its recorded position.
    /// </summary>
    private float HWidth;
    private float VHeight;
    /// <summary>
    /// Open positions of the two bars captured in Init; OnShow derives the closed positions from
    /// them.
    /// </summary>
    private Vector3 Hpos;
    private Vector3 Vpos;
    private bool UnlockPirate;
    private bool UnlockBattle;
    private bool UnlockMeteorite;
    private bool UnlockMainBtn;

    public override void Awake()
    {
        // The fleet shortcut UI under FleetMods is set up by a separate _QuickButtonFleetAction
        // instance that this class keeps no reference to.
        new _QuickButtonFleetAction().InitUI(transform.Find<ObjectGroup>("FleetMods"));
        // These child-path lookups replace any Inspector-assigned values, so renaming a child in
        // the prefab breaks the field at Awake.
        _btnWorldGuide = transform.Find<Button>("Button01_Busy/Bar_H/Image/Btn_WorldGuide");
        _btnStarMap = transform.Find<Button>("Button02_Busy/Bar_V/Image/Btn_StarMap");
        _btnRebel = transform.Find<Button>("Button01_Busy/Bar_H/Image/Btn_Rebel");
        _btnBattle = transform.Find<Button>("Button01_Busy/Bar_H/Image/Btn_Battle");
        _btnPirate = transform.Find<Button>("Button01_Busy/Bar_H/Image/Btn_Pirate");
        _btnMeteorite = transform.Find<Button>("Button01_Busy/Bar_H/Image/Btn_Meteorite");

        _btnQuick_Busy = transform.Find<Button>("MainButton_Busy/Btn_QuickBusy");
        _btnQuick_Free = transform.Find<Button>("MainButton_Free/Btn_QuickFree");

        _barH = transform.Find("Button01_Busy/Bar_H").gameObject;
        _barV = transform.Find("Button02_Busy/Bar_V").gameObject;

        // _nubH order is Rebel, Battle, Pirate, Meteorite, and later code reaches badges by index
        // (1 for Battle, 2 and 3 hidden in Init), so this order must be kept; _nubV is StarMap
        // then the vertical bar's second button.
        _nubH = new[] { transform.Find("Button01_Busy/Bar_H/Image/Btn_Rebel/Nub").gameObject, transform.Find("Button01_Busy/Bar_H/Image/Btn_Battle/Nub").gameObject, transform.Find("Button01_Busy/Bar_H/Image/Btn_Pirate/Nub").gameObject, transform.Find("Button01_Busy/Bar_H/Image/Btn_Meteorite/Nub").gameObject };
        _nubV = new[] { transform.Find("Button02_Busy/Bar_V/Image/Btn_StarMap/Nub").gameObject, transform.Find("Button02_Busy/Bar_V/Image/Button/Nub").gameObject };
        _nubTotal = transform.Find("MainButton_Free/Btn_QuickFree/Nub").gameObject;

        _textNubTotal = _nubTotal.GetComponentInChildren<Text>();
        _textNubBattle = _nubH[1].GetComponentInChildren<Text>();
    }

    public void Start()
    {
        Init();
    }

    private void Init()
    {
        Instance = this;
        HWidth = _barH.GetComponent<RectTransform>().rect.width;
        VHeight = _barV.GetComponent<RectTransform>().rect.height;

        // Pirate and Meteorite badges are switched off here and nothing in this class turns them
        // back on.
        _nubH[2].SetActive(false);
        _nubH[3].SetActive(false);

        // On level-up the config gets the new level and returns the icon ids it unlocks; only ids
        // CheckBtnUnlock recognizes (11, 12, 13, 27) get the unlock effect, which also keeps
        // FindBtnById from throwing for other ids.
        EventCenter.Instance.PlayerLvUp.AddListener(() =>
        {
            Cfg.IconOpen.CurrentPlayerLv = Uinfo.Instance.Player.Info.ulevel;
            var idList = Cfg.IconOpen.CheckUnlockIconByLv();
            for (int i = 0; i < idList.Count; i++)
            {
                int id = idList[i];
                if (CheckBtnUnlock(id))
                {
                    new QuickBtnUnlockEffect(FindBtnById(id).transform, _QuickButtonSwitch.Instance.QuickBtnCanvas);
                }
            }
        });
        EventCenter.Instance.MissionGotReward.AddListener(mid =>
        {
            // Only missions of type 0 advance icon unlocking; the mission's show sequence is what
            // the config compares against.
            if (Cfg.Mission.GetMissionType(mid) != 0) { return; }
            Cfg.IconOpen.CurrentMissionSeq = Cfg.Mission.GetMissionShowSeq(mid);
            var idList = Cfg.IconOpen.CheckUnlockIconByMid();
            for (int i = 0; i < idList.Count; i++)
            {
                var id = idList[i];
                if (CheckBtnUnlock(id))
                { new QuickBtnUnlockEffect(FindBtnById(id).transform, _QuickButtonSwitch.Instance.QuickBtnCanvas); }
            }
        });

        _btnBattle.onClick.AddListener(() =>
        {
            RemoveEffect(_btnBattle);
            // A pid of 0 means there is no joinable battle nearby, so the map scrolls only for a
            // nonzero pid.
            var battlePid = Uinfo.Instance.QuickButtons.GetPid();
            if(battlePid != 0){
                WorldTrigger.Inst.SetNextTargetPos_scroll(battlePid);
            }else{
                Alert.Ok(Lang.Get("附近没有可加入的战斗"));
            }
        });
        _btnPirate.onClick.AddListener(() =>
        {
            RemoveEffect(_btnPirate);
            Uinfo.Instance.MapSearch.GetNextPiratePos(
            (data) =>
            {
                // A null result means no pirate was found; when a target level above 0 is set the
                // message names it (level 5 formats the level-specific text with 5). A result with
                // planet_id 0 does nothing.
                if (data == null) 
                {
                    var level = Uinfo.Instance.MapSearch.TargetPariteLevel;
                    if (level > 0)
                        Alert.Ok(Lang.Get("当前区域没有{0}级海盗"), level);
                    else
                        Alert.Ok(Lang.Get("附近没有海盗"));
                }
                else
                {
                    if (data.planet_id != 0)
                    {
                        WorldTrigger.Inst.SetNextTargetPos_scroll(data.planet_id);
                    }
                }
            });
        });
        _btnMeteorite.onClick.AddListener(() =>
        {
            RemoveEffect(_btnMeteorite);
            // Same pattern as the pirate search: null shows a message, planet_id 0 is ignored,
            // otherwise the map scrolls to the planet.
            Uinfo.Instance.MapSearch.GetNextResPos((data) =>
            {
                if (data == null)
                    Alert.Ok(Lang.Get("附近没有资源矿可以占领"));
                else
                {
                    if (data.planet_id != 0)
                    {
                        WorldTrigger.Inst.SetNextTargetPos_scroll(data.planet_id);
                    }
                }
            });
        });
        _btnStarMap.onClick.AddListener(() =>
        {
            RemoveEffect(_btnStarMap);
            _GameSceneManager.Instance.SwitchScene("Galaxy");
        });
        _btnWorldGuide.onClick.AddListener(() =>
        {
        });
        RemoveEffect(_btnWorldGuide);

        // Every push goes to the quick-button data; its callback refreshes the battle badge before
        // the total because the total copies NumBattle.
        EventCenter.Instance.Push.AddListener((num, str) =>
        {
            Uinfo.Instance.QuickButtons.OnBattlePush(num, str, () =>
            {
                FreshNubBattle();
                FreshNubTotal();
            });
        });

        _btnQuick_Free.onClick.AddListener(OpenMenu);
        _btnQuick_Busy.onClick.AddListener(CloseMenu);

        // Taken in Start before any slide has run, so these are the bars' positions as laid out in
        // the prefab, treated from here on as the open positions.
        Hpos = _barH.transform.localPosition;
        Vpos = _barV.transform.localPosition;

        // Initial battle query; its callback refreshes the same two badges in the same order as
        // the push handler.
        Uinfo.Instance.QuickButtons.SearchEnableGroupBattle(() =>
        {
            FreshNubBattle();
            FreshNubTotal();
        });
    }

    public void OnShow(bool switchNewScene = true)
    {
        gameObject.SetActive(true);

        // The meteorite flag is first reset from the world state, and then id 13 in UnLockList can
        // set it back to true.
        if (WorldUtils.Inst.CheckUnlockResPlanet())
        { UnlockMeteorite = true; }
        else
        { UnlockMeteorite = false; }

        // Button visibility is applied inside each CheckBtnUnlock call, so it runs once per entry
        // in this list.
        var list = Cfg.IconOpen.UnLockList;
        for (int i = 0; i < list.Count; i++)
        { CheckBtnUnlock(list[i]); }

        // switchNewScene true forces a closed menu. Running tweens are killed first so a
        // half-finished slide cannot move a bar after the reset. Each bar is then parked one full
        // size away from its open position (Hpos.x 0 and HWidth 400 put the horizontal bar at x
        // 400), and the free main button replaces the busy one.
        if (switchNewScene)
        {
            Uinfo.Instance.MapSearch.GetPirateInfo();
            Uinfo.Instance.MapSearch.GetResourceInfo();

            MenuOpened = -1;
            _barH.transform.DOKill();
            _barH.transform.localPosition = Hpos + Vector3.right * HWidth;
            _barH.SetActive(false);
            _barV.transform.DOKill();
            _barV.transform.localPosition = Vpos - Vector3.up * VHeight;
            _barV.SetActive(false);

            _btnQuick_Busy.transform.parent.gameObject.SetActive(false);
            _btnQuick_Free.transform.parent.gameObject.SetActive(true);
        }

        // FreshNubNum refreshes NumBattle before FreshNubTotal copies it.
        FreshNubNum();
        FreshNubTotal();
    }

    public void OnHide()
    {
        // CloseMenu returns early unless MenuOpened is 1, so a menu still sliding is not closed
        // here.
        CloseMenu();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Unlike OnShow and OnHide, this only toggles the GameObject and leaves menu state and badges
    /// as they are.
    /// </summary>
    public void SetVisible(bool visible)
    {
        gameObject.SetActive(visible);
    }

    public void CloseMenu()
    {
        // Closing is only allowed from the fully open state, so a click during the opening slide
        // is ignored.
        if (MenuOpened != 1) return;
        MenuOpened = 0;

        FreshNubTotal();
        // Both moves are relative and undo OpenMenu's offsets: V goes down by VHeight, H right by
        // HWidth. The state returns to -1, and the main buttons swap back, only when the
        // horizontal slide ends.
        _barV.transform.DOLocalMoveY(-VHeight, DUR_TIME).SetRelative().SetEase(EASE_MODE).OnComplete(() => { _barV.SetActive(false); });
        _barH.transform.DOLocalMoveX(HWidth, DUR_TIME).SetRelative().SetEase(EASE_MODE).OnComplete(() => { _barH.SetActive(false);
            _btnQuick_Busy.transform.parent.gameObject.SetActive(false);
            _btnQuick_Free.transform.parent.gameObject.SetActive(true);
            MenuOpened = -1;
        });
    }

    public void OpenMenu()
    {
        // Opening is only allowed from the fully closed state, which keeps a second relative move
        // from stacking on a running one and leaving a bar offset.
        if (MenuOpened != -1) return;
        MenuOpened = 0;
  
        // Both bars are activated here so that they are visible while they slide in.
        _barH.SetActive(true);
        _barV.SetActive(true);

        _btnQuick_Busy.transform.parent.gameObject.SetActive(true);
        _btnQuick_Free.transform.parent.gameObject.SetActive(false);

        // Relative moves assume each bar starts exactly one size away, as OnShow or CloseMenu
        // leaves it; H at x 400 with HWidth 400 ends at 0. MenuOpened becomes 1 when the
        // horizontal tween completes, which with equal durations is when both are done.
        _barV.transform.DOLocalMoveY(VHeight, DUR_TIME).SetRelative().SetEase(EASE_MODE);
        _barH.transform.DOLocalMoveX(-HWidth, DUR_TIME).SetRelative().SetEase(EASE_MODE).OnComplete(() => { MenuOpened = 1; });
    }

    private void FreshNubNum()
    {
        FreshNubBattle();
        FreshNubStarMap();
        FreshNubWorldGuide();
    }

    public void FreshNubTotal()
    {
        GameObject nub = _nubTotal;
        // The total badge mirrors only the battle count, so FreshNubBattle must run first to leave
        // an up-to-date NumBattle.
        NumTotal = NumBattle;
        if (NumTotal != 0)
        {
            nub.SetActive(true);
            _textNubTotal.text = NumTotal.ToString();
        }
        else
        {
            nub.SetActive(false);
        }
    }

    public void FreshNubBattle()
    {
        GameObject nub = _nubH[1];
        // The count is forced to 0 while battle is locked; unlocked with 3 entries in
        // EnableGroupBattle it shows 3, and 0 hides the badge.
        NumBattle = UnlockBattle ? Uinfo.Instance.QuickButtons.EnableGroupBattle.Count : 0;
        if (NumBattle != 0)
        {
            nub.SetActive(true);
            _textNubBattle.text = NumBattle.ToString();
        }
        else
        {
            nub.SetActive(false);
        }
    }

    /// <summary>
    /// Sets the flag false and hides the badge at _nubV[1] on every call.
    /// </summary>
    private void FreshNubWorldGuide()
    {
        GameObject nub = _nubV[1];

        BoolWorldGuide = false;
        nub.SetActive(BoolWorldGuide);
    }

    /// <summary>
    /// Sets the flag false and hides the badge at _nubV[0] on every call.
    /// </summary>
    private void FreshNubStarMap()
    {
        GameObject nub = _nubV[0];
       
        BoolStarMap = false;
        nub.SetActive(BoolStarMap);
    }

    /// <summary>
    /// Returns true only for ids 11, 12, 13 and 27 after setting their flag; any other id,
    /// including the default -1, returns false but still re-applies visibility below. This method
    /// only ever sets flags to true.
    /// </summary>
    private bool CheckBtnUnlock(int unlockId = -1)
    {
        var result = true;
        switch(unlockId)
        {
            case 11: UnlockPirate = true;break;
            case 12: UnlockBattle = true;break;
            case 13: UnlockMeteorite = true;break;
            case 27: UnlockMainBtn = true;break;
            default: result = false;break;
        }

        if (UnlockMainBtn)
        { _btnQuick_Free.gameObject.SetActive(true); }
        else { _btnQuick_Free.gameObject.SetActive(false); }
        if (!UnlockPirate)
        { _btnPirate.gameObject.SetActive(false); }
        else { _btnPirate.gameObject.SetActive(true); }
        if (!UnlockBattle)
        { _btnBattle.gameObject.SetActive(false); }
        else { _btnBattle.gameObject.SetActive(true); }
        if (!UnlockMeteorite)
        {_btnMeteorite.gameObject.SetActive(false);}
        else {_btnMeteorite.gameObject.SetActive(true);}

        // Hides the horizontal bar's first child, the button container, when every one of its
        // children is inactive; a single active child keeps it shown.
        bool tmp = true;
        var bar = _barH.transform.GetChild(0);
        for(int j = 0;j< bar.childCount;j++)
        {
            if(bar.GetChild(j).gameObject.activeSelf)
            {
                tmp = false;
                break;
            }
        }
        if (tmp) { bar.gameObject.SetActive(false); }
        else { bar.gameObject.SetActive(true); }

        return result;
    }

    /// <summary>
    /// Maps unlock ids to buttons; any id outside these cases throws, so callers must pass known
    /// ids.
    /// </summary>
    private Button FindBtnById(int id)
    {
        switch(id)
        {
            case 10:return _btnRebel;
            case 11:return _btnPirate;
            case 12:return _btnBattle;
            case 13:return _btnMeteorite;
            case 14:return _btnWorldGuide;
            case 27:return _btnQuick_Free;
            default:throw new Exception("can't find button by id: " + id);
        }
    }

    /// <summary>
    /// Reactivates an existing child found by _effectName. Only when none is found does it create a
    /// new QuickBtnEffect, given the same name.
    /// </summary>
    public void AddEffectToBtn(int btnId)
    {
        var btn = FindBtnById(btnId);
        var trans = btn.transform.FindChild(_effectName);
        if (trans != null)
        { 
            trans.gameObject.SetActive(true);
        }
        else
        {
            new QuickBtnEffect(btn.transform, _effectName, _QuickButtonSwitch.Instance.QuickBtnCanvas);
        }
    }

    /// <summary>
    /// Only deactivates the effect, so AddEffectToBtn can find and reactivate it later; a button
    /// without the effect is left alone.
    /// </summary>
    private void RemoveEffect(Button btn)
    {
        var trans = btn.transform.FindChild(_effectName);
        if(trans != null)
        { trans.gameObject.SetActive(false);}
    }
}
