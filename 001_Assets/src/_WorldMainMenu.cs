/*
 * Runs the world scene's main HUD: resource, gold and soldier counters, coordinate jump, home,
 * bookmark, map, warp-to-center and world-mission buttons, plus the battle guide. Init binds
 * widgets and registers for per-frame updates; Awake and InitEvents subscribe to EventCenter
 * events, and Start wires the buttons and fills the counters. Several flags connect these paths:
 * _checkBattleGuide, set on level-up, is handled in Update; _initMission, reset on logout, makes
 * the next switch into "World" rebuild the mission button; _checkCloseMaskCamera delays turning
 * off the mask camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class _WorldMainMenu : IUpdate
{
    public void Init(ObjectGroup a, ObjectGroup cameraObj, _World b)
    {
        _cameraScreen = ((Transform)cameraObj.Get<Transform>("Camera_Scene")).gameObject;
        _cameraMask = ((Transform)cameraObj.Get<Transform>("Camera_UItarget")).gameObject;
        UI = a;
        _btnBattleGuide = UI.Get<Button>("_btnBattleGuide");
        _screenMask = UI.Get<Image>("_screenMask");
        _myWorld = b;
        _textMetal = UI.Get<Text>("_textMetal");
        _textCrystal = UI.Get<Text>("_textCrystal");
        _textEnergy = UI.Get<Text>("_textEnergy");
        _textGold = UI.Get<Text>("_textGold");
        _textSoldierNum = UI.Get<Text>("_textSoldierNum");
        _txtArea = UI.Get<Text>("_txtArea");
        _inputX = UI.Get<InputField>("_inputX");
        _inputY = UI.Get<InputField>("_inputY");
        _btnJump = UI.Get<Button>("_btnJump");
        _btnGoHome = UI.Get<Button>("_btnGoHome");
        _btnCollection = UI.Get<Button>("_btnCollection");
        _btnWorldMap = UI.Get<Button>("_btnWorldMap");
        _btnWarpToCenter = UI.Get<Button>("_btnWarpToCenter");
        _btnWorldMission = UI.Get<Button>("_btnWorldMission");
        _tagWorldMission = UI.Get<GameObject>("_tagWorldMission").gameObject;
        _imgWorldMission = UI.Get<Image>("_btnWorldMission");
        _txtWorldMission = UI.Get<Text>("_txtWorldMission");
        JDBehaviourManager.RegisterUpdateBehaviour(this);
    }

    private void JumpTo()
    {
        // The click handler only rejects empty text; int.Parse reads whatever else was typed.
        _posX = int.Parse(_inputX.text);
        _posY = int.Parse(_inputY.text);

        Vector2 pos = new Vector2(_posX, _posY);

        // The coordinates become a planet id that WorldTrigger keeps as its next target.
        WorldTrigger.Inst.SetNextTargetPos(WorldPositionCul.WorldPosToPlanetId(pos));
    }
    //设置默认坐标
    public void SetDefaulPos(Vector2 defaultPos)
    {
        _posX = (int) defaultPos.x;
        _posY = (int) defaultPos.y;

        _inputX.text = _posX.ToString();
        _inputY.text = _posY.ToString();

        // The area label follows WorldPosition.Inst.Position(), not defaultPos, and changes only
        // when the area index changes; _area_record starts at -1, so the first call always sets
        // it.
        int areaId = WorldPositionCul.GetAreaIndex(WorldPosition.Inst.Position());
        if(areaId != _area_record)
        {
            _txtArea.text = Cfg.CastleName.GetAreaName(areaId);
            _area_record = areaId;
        }
        
    }

    public void Awake()
    {
        InitEvents();
        //进入世界做的Mission 相关
        EventCenter.Instance.SceneSwitch.AddListener((before, after) =>
        {
            //第一次切换到世界 初始化任务
            if(_initMission && after == "World")
            {
                // Cleared on the first switch into "World" and set again on logout, so
                // InitWorldMission runs once per login.
                _initMission = false;
                InitWorldMission();
            }
        });

        EventCenter.Instance.BaseWarp_CenterArea.AddListener(() =>
        {
            CheckWarpToCenter();

            // Guide page 2 appears on each center-area warp unless the stored value is 10; the
            // value written afterward is 1.
            var onlyOnce = PlayerPrefs.GetInt("DisplayBattleGuide2" + User.Uid, 0);
            if (onlyOnce != 10)
            {
                CheckBattleGuideInit();
                _battleGuide.OnShow(2);
                PlayerPrefs.SetInt("DisplayBattleGuide2" + User.Uid, 1);
            }
        });

        EventCenter.Instance.MovePlanet.AddListener((pos1, pos2) =>
        {
            var areaId1 = WorldPositionCul.GetAreaIndex(pos1);
            var areaId2 = WorldPositionCul.GetAreaIndex(pos2);
            // Only a move between areas can change the warp-to-center button.
            if (areaId1 != areaId2)
            {
                CheckWarpToCenter();
            }
        });

        EventCenter.Instance.Logout.AddListener(() =>
        {
            _initMission = true;
        });
    }

    private void InitEvents()
    {
        EventCenter.Instance.UpdateResInfo.AddListener(RefreshRes);
        EventCenter.Instance.UpdateGold.AddListener(RefreshGold);
        EventCenter.Instance.UpdateSoldierNum.AddListener(RefreshSoldierNum);
        EventCenter.Instance.LoadingFinish.AddListener(InitCheckIconOpen);
        //检查图标开启
        EventCenter.Instance.PlayerLvUp.AddListener(() =>
        {
            // The new level feeds IconOpen, which returns the ids unlocked by it; each one known
            // to FindIconById has its counter's parent shown.
            Cfg.IconOpen.CurrentPlayerLv = Uinfo.Instance.Player.Info.ulevel;
            var list = Cfg.IconOpen.CheckUnlockIconByLv();
            // Update picks this up on the next frame and checks for the guide icon.
            _checkBattleGuide = true;

            for (int i = 0; i < list.Count; i++)
            {
                int iconId = list[i];

                var icon = FindIconById(iconId);
                if (icon != null)
                {
                    icon.transform.parent.gameObject.SetActive(true);
                }
            }
        });
        EventCenter.Instance.MissionGotReward.AddListener((mid) =>
        {
            //只检测主线任务
            if (Cfg.Mission.GetMissionType(mid) == 0)
            {
                // The mission's show sequence drives unlocks by mission progress, handled like the
                // level-up path.
                Cfg.IconOpen.CurrentMissionSeq = Cfg.Mission.GetMissionShowSeq(mid);
                var list = Cfg.IconOpen.CheckUnlockIconByMid();
            
                for (int i = 0; i < list.Count; i++)
                {
                    int iconId = list[i];

                    var icon = FindIconById(iconId);
                    if (icon != null)
                    {
                        icon.transform.parent.gameObject.SetActive(true);
                    }
                }
            }
        });
    }

    private void InitCheckIconOpen()
    {
        Cfg.IconOpen.CheckAllUnlockIcons();
        // Ids 1 to 4 are the four counters in FindIconById; each parent is shown or hidden by its
        // unlock state. Gold has no id and is never hidden here.
        for (int i = 1; i <= 4; i++)
        {
            var icon = FindIconById(i);
            if (icon != null)
            {
                icon.transform.parent.gameObject.SetActive(Cfg.IconOpen.IsUnlock(i));
            }
        }
    }

    /// <summary>
    /// Maps icon ids to counter labels; any other id gives null, which callers skip.
    /// </summary>
    private Text FindIconById(int iconId)
    {
        switch (iconId)
        {
            case 1:
                return _textCrystal;
            case 2:
                return _textMetal;
            case 3:
                return _textEnergy;
            case 4:
                return _textSoldierNum;
        }
        return null;
    }

    private void RefreshSoldierNum()
    {
        _textSoldierNum.text = GLobal.NumFormat(Uinfo.Instance.Soldier.GetAllSoldierNum());
    }

    private void RefreshGold()
    {
        _textGold.text = Uinfo.Instance.Player.Info.ugold.ToString();
    }
    
    void CheckBattleGuideInit()
    {
        // The guide prefab is built once, parented beside this UI, and given CloseSceneMask and
        // OpenSceneMask as callbacks.
        if (_battleGuide == null)
        {
            _battleGuide =
                GameObject.Instantiate(JDResources.Load<GameObject>("SpaceBattle_Guide/PFB_SpaceBattleGuide"))
                    .GetComponent<_SpaceBattleGuide>();
            _battleGuide.transform.SetParent(UI.transform.parent);
            _battleGuide.InitParams(() => { this.CloseSceneMask(); }, () => { this.OpenSceneMask(); },
                Uinfo.Instance.Player.Info.ustate,
                Uinfo.Instance.Player.Info.uname);
        }
    }

    /// <summary>
    /// Set from the "canFreeGotoInner" reply; only a value of 1 lets CheckWarpToCenter change the
    /// button.
    /// </summary>
    private int _enableIntoCenter = 0;
    
    public void CheckWarpToCenter()
    {
        if (_enableIntoCenter == 1)
        {
            // Only the first listed mission with tid of at least 20230 matters. Outside the center
            // area the button shows when the map step is 90 or more; inside it is hidden. Without
            // such a mission the button is left as it is.
            foreach (var m in Uinfo.Instance.Mission.MissionList.mission)
            {
                if (m.tid >= 20230)
                {
                    if (WorldPosition.Inst.GetPlayerAreaIndex() != WorldConfig.CENTER_AREA_INDEX)
                    {
                        WorldUtils.Inst.RefreshMapStep(step =>
                        {
                            _btnWarpToCenter.gameObject.SetActive(step >= 90);
                        });
                    }
                    else
                    {
                        _btnWarpToCenter.gameObject.SetActive(false);
                    }

                    break;
                }
            }
        }
    }

    private void InitButtons()
    {
        _btnWorldMission.onClick.AddListener(() =>
        {
            if (_activedWorldMission != null)
                _activedWorldMission.OnClick();
        });

        _btnWarpToCenter.onClick.AddListener(() => { WorldUtils.MoveBaseToCenterArea(); });

        // The reply comes later, so the button state is settled only after that callback runs.
        Rpc.Send<int>("canFreeGotoInner", null, (v) =>
        {
            _enableIntoCenter = v;
            CheckWarpToCenter();
        });

        _btnBattleGuide.onClick.AddListener(() =>
        {
            ShowBattleGuide();
        });
    
        _btnCollection.onClick.AddListener(() =>
        {
            DialogManager.Show<_D_World_Collection>().OnShow();
        });

        _btnGoHome.onClick.AddListener(() =>
        {
            MessageManager.Show(Lang.Get("跳转至玩家基地"));
            _myWorld.JumpToBase();
        });

        _btnJump.onClick.AddListener(() =>
        {
            if (string.IsNullOrEmpty(_inputX.text) || string.IsNullOrEmpty(_inputY.text))
            {
             
                MessageManager.Show(Lang.Get("请输入X、Y坐标"));
                return;
            }
            JumpTo();
        });

        _btnWorldMap.onClick.AddListener(() => { _GameSceneManager.Instance.SwitchScene("Galaxy"); });
    }
    

    public void Start()
    {
        // Points the canvas at the loading scene's menu camera before anything is drawn.
        Canvas _canvas = gameObject.GetComponent<Canvas>();
        _canvas.worldCamera = GameSceneLoading.Instance._menuCamera;

        InitButtons();

        var res = Uinfo.Instance.Res.Info;
        if (res != null)
        {
            RefreshRes(res);
        }
        RefreshGold();
        RefreshSoldierNum();
        // Only the first switch into "World" checks whether the guide button should appear.
        EventCenter.Instance.SceneSwitch.AddListener((before, after) =>
        {
            if (after == "World" && _firstSwitchWorld)
            {
                _firstSwitchWorld = false;
                CheckBattleGuideNeedDisplay();
            }
        });
    }

    void ShowBattleGuide()
    {
        CheckBattleGuideInit();
        // Guide page 2 in the center area, page 1 elsewhere.
        if (WorldPosition.Inst.GetPlayerAreaIndex() == WorldConfig.CENTER_AREA_INDEX)
        {
            _battleGuide.OnShow(2);
        }
        else
        {
            _battleGuide.OnShow(1);
        }

        // Storing 1 keeps DisPlayBattleGuide from starting the guide flow again for this user.
        PlayerPrefs.SetInt("DisplayBattleGuide" + User.Uid, 1);
    }

    public void OpenSceneMask()
    {
        _cameraMask.SetActive(true);
        _cameraScreen.SetActive(false);
        _screenMask.gameObject.SetActive(true);
        // Update counts this down, 2 to 1 then 1 to 0, and turns off the mask camera on the second
        // frame.
        _checkCloseMaskCamera = 2;
    }

    public void CloseSceneMask()
    {
        _cameraMask.SetActive(false);
        _cameraScreen.SetActive(true);
        _screenMask.gameObject.SetActive(false);
    }

    void DisPlayBattleGuide()
    {
        int onlyOnce;
        onlyOnce = PlayerPrefs.GetInt("DisplayBattleGuide" + User.Uid, 0);

        // Once the guide icon is unlocked, the button always shows; the custom flow runs only
        // while the stored flag is 0.
        _btnBattleGuide.gameObject.SetActive(true);
        if (onlyOnce == 0)
        {
            //指引大图标第一次出现 触发完成4个任务 去引导
            var customFlow = "2|1100,2|1101,2|1102,2|1103";
            MissionUtils.DoCustomFlow(
                customFlow,
                () => { ShowBattleGuide(); }
            );
        }

        // Also cleared here so Update does not run the check again.
        _checkBattleGuide = false;
    }

    void CheckBattleGuideNeedDisplay()
    {
        // The guide button depends on icon id 32 being among the unlocked ids.
        var list = Cfg.IconOpen.CheckAllUnlockIcons();
        for (int i = 0; i < list.Count; i++)
        {
            var id = list[i];
            if (id == 32)
            {
                DisPlayBattleGuide();
                break;
            }
        }
    }

    private void RefreshRes(P_ResInfo res)
    {
        _textMetal.text = GLobal.NumFormat(res.num_metal);
        _textCrystal.text = GLobal.NumFormat(res.num_crystal);
        _textEnergy.text = GLobal.NumFormat(res.num_energy);
    }

    public GameObject gameObject { get { return UI.gameObject; } }

    private void RefreshWorldMission()
    {
        P_Mission mission = null;
        int missionTid = currentTid;

        // A new search runs only with no active mission or when the active one reports finished
        // after a refresh.
        if (_activedWorldMission == null || _activedWorldMission.Refresh().IsFinish())
        {
            do
            {
                //获得当前任id
                foreach (var it in Uinfo.Instance.Mission.MissionList.mission)
                {
                    // The same search is repeated for each candidate tid, so mission keeps the
                    // last match until a new tid is found.
                    if (missionTid == it.tid)
                    {
                        mission = it;
                        break;
                    }
                }

                if (mission != null)
                {
                    //任务只能显示一个 未完成 || 完成 未领取
                    if (!mission.IsFinished() || !mission.HasGetReward())
                    {
                        currentTid = missionTid;
                        _activedWorldMission = _worldMission;
                        _activedWorldMission.SetMissionId(currentTid);
                        _activedWorldMission.Refresh();
                        _btnWorldMission.gameObject.SetActive(true);
                        CheckWarpToCenter();
                        return;
                    }
                }

                // With currentTid 20010: if 20010 is done and rewarded and 20020 is not listed,
                // then an unfinished 20030 becomes currentTid.
                missionTid += deltaTid;
            } while (missionTid <= maxTid);

            // Past maxTid with no match, the button hides; currentTid stays put, so later
            // refreshes search again from it.
            _activedWorldMission = null;
            _btnWorldMission.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Search starts at 20010, stops after 20330 and steps by 10.
    /// </summary>
    private static int limitTid = 20010;
    private static int maxTid = 20330;
    //找不到任务，取下一个任务 规则为 +deltaTid
    private static int deltaTid = 10;
    private int currentTid;

    private void InitWorldMission()
    {
        EventCenter.Instance.MissionRefresh.AddListener(delegate(P_MissionList _list)
        {
            RefreshWorldMission();
        });

        // One WorldMission is reused for every tid; only its id changes in RefreshWorldMission.
        _worldMission = new WorldMission();
        _worldMission.SetItem(_imgWorldMission, _txtWorldMission, _tagWorldMission);
        currentTid = limitTid;
        RefreshWorldMission();
    }


    public void Update()
    {
        if (_checkBattleGuide)
        {
            CheckBattleGuideNeedDisplay();
            _checkBattleGuide = false;
        }

        if (_checkCloseMaskCamera > 0)
        {
            _checkCloseMaskCamera--;
            if (_checkCloseMaskCamera == 0)
            {
                _cameraMask.SetActive(false);
            }
        }

        // The active mission gets a per-frame update only while one is found.
        if (_activedWorldMission != null)
        {
            _activedWorldMission.OnUpdate();
        }
    }

    
    /// <summary>
    /// Last coordinates shown or parsed; JumpTo and SetDefaulPos overwrite them.
    /// </summary>
    private int _posX = 1;
    private int _posY = 1;

    [TooltipAttribute("国战演示按钮")] [SerializeField] private Button _btnBattleGuide;

    [TooltipAttribute("国战演示")] [SerializeField] private _SpaceBattleGuide _battleGuide;

    [SerializeField] private Image _screenMask;

    [SerializeField] private GameObject _cameraScreen;
    [SerializeField] private GameObject _cameraMask;
    [SerializeField] private _World _myWorld;
    [TooltipAttribute("金属资源数量文字")] [SerializeField] private Text _textMetal;

    [TooltipAttribute("晶体资源数量文字")] [SerializeField] private Text _textCrystal;

    [TooltipAttribute("能源资源数量文字")] [SerializeField] private Text _textEnergy;

    [TooltipAttribute("宇宙币资源数量文字")] [SerializeField] private Text _textGold;

    [TooltipAttribute("后备士兵数量文字")] [SerializeField] private Text _textSoldierNum;
    
    [TooltipAttribute("当前星域")][SerializeField]private Text _txtArea;

    [TooltipAttribute("X坐标输入框")] [SerializeField] private InputField _inputX;
    [TooltipAttribute("Y坐标输入框")] [SerializeField] private InputField _inputY;
    [TooltipAttribute("跳转按钮")] [SerializeField] private Button _btnJump;

    [TooltipAttribute("跳转到玩家主城")] [SerializeField] private Button _btnGoHome;

    [TooltipAttribute("收藏坐标")] [SerializeField] private Button _btnCollection;

    [TooltipAttribute("世界地图")] [SerializeField] private Button _btnWorldMap;

    [TooltipAttribute("迁移至中心区域")]
    [SerializeField]private Button _btnWarpToCenter;
    
    [TooltipAttribute("世界任务按钮")]
    [SerializeField]private Button _btnWorldMission;
    [TooltipAttribute("世界任务标签")]
    [SerializeField]private GameObject _tagWorldMission;
    [TooltipAttribute("世界任务按钮图片")]
    [SerializeField]private Image _imgWorldMission;
    [TooltipAttribute("世界任务按钮文本")]
    [SerializeField]private Text _txtWorldMission;
    
    
    private ObjectGroup UI;

    private int _area_record = -1;
    private bool _initMission = true;
    private bool _firstSwitchWorld = true;
    private bool _checkBattleGuide;
    /// <summary>
    /// Frames left before Update turns off the mask camera; 0 means none pending.
    /// </summary>
    private int _checkCloseMaskCamera;
    private Interface_WorldMission _activedWorldMission;
    private WorldMission _worldMission;
}
