/*
 * Shows a building's upgrade panel: its description, the four upgrade conditions (commander level,
 * main building level, metal, crystal), the level-up or speed-up controls, and the two
 * construction team rows. Awake finds every child widget by hierarchy path, OnCreate builds the
 * condition text arrays, wires buttons and EventCenter listeners, and OnShow sets the building
 * position, level and constructing flag before calling UpdateUI. UpdateUI hides the upgrade area
 * at max level; otherwise it refreshes the view state, the condition rows and the buttons, in that
 * order. Construction start, tick, finish, resource and team events re-run these refreshes. A
 * per-second time callback redraws the remaining time of the cached team 1 and team 2 entries that
 * RefeshBuildingTeam collects.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using Debug = UnityEngine.Debug;
using DG.Tweening;


/// <summary>
/// Tooltip: 建筑升级外部框
/// </summary>
public class _BuildingTab : TabViewBase {
    /// <summary>
    /// UpdateState shows one of these two views and hides the other, depending on whether the
    /// building is constructing.
    /// </summary>
    [Tooltip("建筑处于建造状态时的界面")]
    private GameObject _constructingView;
    [Tooltip("建筑处于非建造状态时的界面")]
    private GameObject _normalView;
    /// <summary>
    /// Written by RefreshBuildingDesc only when the composed text differs from _descText.
    /// </summary>
    [Tooltip("建筑描述")]
    private Text _buildingDesc;

    // 非建造界面内容
    #region Normal View

    [Tooltip("建筑升级所需时间")]
    private Text _construtingTime;
    /// <summary>
    /// Shown by SetButton when this building has no team entry; its click handler in InitButtons
    /// checks the upgrade conditions in order.
    /// </summary>
    [Tooltip("建筑升级按钮")]
    private Button _btnLvUp;

    #endregion

    // 建造界面内容
    #region ConstructingView

    [Tooltip("建筑升级剩余时间")]
    private Text _construtingLeftTime;
    /// <summary>
    /// Holds the elapsed fraction 1 - left / total; with a total of 600 and 150 left the value is
    /// 0.75.
    /// </summary>
    [Tooltip("建筑升级剩余时间进度条")]
    private Slider _constructingBar;
    [Tooltip("加速建造按钮")]
    private Button _btnSpeedUp;

    /// <summary>
    /// SetButton shows exactly one of these two labels, chosen by _isFree.
    /// </summary>
    private Text _speedText;
    private Text _freeSpeedText;

    #endregion

    /// <summary>
    /// Filled in Awake in condition order: 0 commander level, 1 main building level, 2 metal, 3
    /// crystal. UpdateLvUpInfo and SetTextColor use the same indices.
    /// </summary>
    [Tooltip("建筑升级所需资源")]
    private Transform[] _textRes;


    /// <summary>
    /// _buildingType is derived from the position in OnShow and feeds every config lookup;
    /// _buildingPos is the key compared against event data.
    /// </summary>
    protected int _buildingType;
    protected int _buildingPos;

    /// <summary>
    /// Root of the whole upgrade area; UpdateUI and UpdateLvUpInfo hide it once the building is at
    /// max level.
    /// </summary>
    private GameObject _canUpLevel;

    #region 等级升级信息

    /// <summary>
    /// Built by InitUpgradeCondition from children 1, 2 and 3 of each _textRes row; child 0 is not
    /// read.
    /// </summary>
    private Text[] _textResName;
    private Text[] _textResNeed;
    private Text[] _textResCurrent;

    /// <summary>
    /// Enabled and drawn only while the player has less metal than the next level needs.
    /// </summary>
    [Tooltip("快速获取金属")]
    private Button _btnGetMetal;
    [Tooltip("快速获取晶体")]
    private Button _btnGetCrystal;
    /// <summary>
    /// Its visibility is decided by RefeshBuildingTeam; its click opens the team purchase dialog
    /// unless a commercial team already exists.
    /// </summary>
    private Button _btnGetConstrucTeam;
    #endregion
    #region 建筑队列信息
    /// <summary>
    /// Row 0 shows team_id 1 and row 1 shows team_id 2; SetTeamInfo and OnTimePass map a team id to
    /// a row by subtracting 1.
    /// </summary>
    [Tooltip("队列信息")]
    private Transform[] _BuildTeam;
	[Tooltip("队列名")]
    private Text[] _textConstrucTeamName;
    [Tooltip("队列动态")]
    private Text[] _textConstrucTeamBehaviour;
    [Tooltip("建造剩余时间")]
    private Text[] _textConstrucLeftTime;
    [Tooltip("付费加速")]
    private Button[] _btnSpeedup;
    [Tooltip("免费加速")]
    private Button[] _btnFreeSpeedup;
    [Tooltip("队列状态信息")]
    private Text _textConstrucTeamState;
    #endregion
    #region 资源可用颜色
    /// <summary>
    /// Red. Besides short conditions, it also colours busy team rows in SetTeamInfo.
    /// </summary>
    [Tooltip("资源不足时字体颜色")]
    private Color _resLackColor;
    /// <summary>
    /// Green. It also colours idle team rows.
    /// </summary>
    [Tooltip("资源充足时字体颜色")]
    private Color _resOkColor;

    /// <summary>
    /// _userIcom is the player head icon in condition row 0, set by RefreshPhoto; SetButton toggles
    /// the two speed-up backgrounds.
    /// </summary>
    private Image _userIcom;
    private Image _btnbg;
    private Image _freeBtnBg;
    #endregion
    /// <summary>
    /// OnShow copies the pose and projection settings of the building's own render camera onto this
    /// camera.
    /// </summary>
    private Camera _RtCamera;

    /// <summary>
    /// total_time of this building's team entry, set in UpdateState; it is the divisor for bar
    /// progress and is reset to 0 when not constructing.
    /// </summary>
    private int _constructingNeedTime;

    // 建筑是否处于生成状态
    public bool _isConstructing { get; private set; }

    /// <summary>
    /// Caches the last description written, so an identical text is not reassigned.
    /// </summary>
    private string _descText;

    /// <summary>
    /// Cached in OnCreate; the ConstructingStart handler ignores events while this object is
    /// inactive.
    /// </summary>
    GameObject _gameObject;

    /// <summary>
    /// Level currently shown; config lookups for the upgrade use _buildingLv + 1.
    /// </summary>
    private int _buildingLv;

    /// <summary>
    /// Set by SetButton when the team entry has do_free and the tech lookup for id 5000 returns an
    /// entry; OnClickSpeedUp reads it.
    /// </summary>
    private bool _isFree;
    /// <summary>
    /// Once set, the main speed-up button stays hidden and SetFreeEffect does nothing; it is
    /// cleared on finish or when a tick reports a time at or above _limitTime.
    /// </summary>
    private bool _closeSpeedUp;
    /// <summary>
    /// Threshold, in the units GetLeftTime returns, below which the speed-up buttons are hidden.
    /// </summary>
    private const int _limitTime = 5;   //限制时间

    /// <summary>
    /// Remaining time from the latest start or tick event for this building.
    /// </summary>
    private int _leftTime;
    // 队列数
    private int teamCount;
    /// <summary>
    /// teamInfos gathers every busy entry; freeTeam holds the one with team_id 1 and cctTeam the
    /// one with team_id 2. All three are rebuilt from scratch by RefeshBuildingTeam.
    /// </summary>
    private List<P_BuildingTeamInfo> teamInfos;
    private P_BuildingTeamInfo freeTeam;
    private P_BuildingTeamInfo cctTeam;

    /// <summary>
    /// Runs before OnCreate, which needs _textRes from here to build the condition text arrays;
    /// renaming a child in the prefab changes what these path lookups resolve.
    /// </summary>
    public override void Awake() {
        _constructingView = transform.Find("CanUpLevel/ConstructingView").gameObject;
        _normalView = transform.Find("CanUpLevel/NormalView").gameObject;
        _buildingDesc = transform.Find<Text>("BuildingInfo/TextBuildingDesc", true);

        _construtingTime = transform.Find<Text>("CanUpLevel/NormalView/TextNeedTime", true);
        _btnLvUp = transform.Find<Button>("CanUpLevel/NormalView/BtnLvUp", true);

        _construtingLeftTime = transform.Find<Text>("CanUpLevel/ConstructingView/TextLeftTime", true);
        _constructingBar = transform.Find<Slider>("CanUpLevel/ConstructingView/Slider", true);
        _btnSpeedUp = transform.Find<Button>("CanUpLevel/ConstructingView/BtnSpeedup", true);

        _speedText = transform.Find<Text>("CanUpLevel/ConstructingView/BtnSpeedup/Text", true);
        _freeSpeedText = transform.Find<Text>("CanUpLevel/ConstructingView/BtnSpeedup/freeText", true);

        // This order fixes the condition indices 0–3 used everywhere else in the class.
        _textRes = new Transform[] {
            transform.Find("CanUpLevel/Condition_01/List_01"),
            transform.Find("CanUpLevel/Condition_01/List_02"),
            transform.Find("CanUpLevel/Condition_01/List_03"),
            transform.Find("CanUpLevel/Condition_01/List_04"),
        };

        // Hidden as a whole when the building is at max level.
        _canUpLevel = transform.Find("CanUpLevel").gameObject;
 
        _btnGetMetal = transform.Find<Button>("CanUpLevel/Condition_01/List_03/BtnGetMetal", true);
        _btnGetCrystal = transform.Find<Button>("CanUpLevel/Condition_01/List_04/BtnGetCrystal", true);
        _btnGetConstrucTeam = transform.Find<Button>("CanUpLevel/Condition_02/ButtonAdd", true);

        // 建筑队列信息
        _BuildTeam = new Transform[] {
            transform.Find("CanUpLevel/Condition_02/List_01"),
            transform.Find("CanUpLevel/Condition_02/List_02")
        };
        _textConstrucTeamName = new Text[] {
            transform.Find<Text>("CanUpLevel/Condition_02/List_01/Text_01", true),
            transform.Find<Text>("CanUpLevel/Condition_02/List_02/Text_01", true)
        };
        _textConstrucTeamBehaviour = new Text[] {
            transform.Find<Text>("CanUpLevel/Condition_02/List_01/Text_02", true),
            transform.Find<Text>("CanUpLevel/Condition_02/List_02/Text_02", true)
        };

        _textConstrucLeftTime = new Text[] {
            transform.Find<Text>("CanUpLevel/Condition_02/List_01/Text_03", true),
            transform.Find<Text>("CanUpLevel/Condition_02/List_02/Text_03", true)
        };

        _btnSpeedup = new Button[] {
            transform.Find<Button>("CanUpLevel/Condition_02/List_01/Button/ButtonSpeedup", true),
            transform.Find<Button>("CanUpLevel/Condition_02/List_02/Button/ButtonSpeedup", true),
        };

        _btnFreeSpeedup = new Button[] {
            transform.Find<Button>("CanUpLevel/Condition_02/List_01/Button/ButtonFreeSpeedup", true),
            transform.Find<Button>("CanUpLevel/Condition_02/List_02/Button/ButtonFreeSpeedup", true),
        };
        _textConstrucTeamState = transform.Find<Text>("CanUpLevel/Condition_02/Text", true);

        // Pure red for short conditions and busy teams; a slightly blue-tinted green for met
        // conditions and idle teams.
        _resLackColor = new Color(1, 0, 0);
        _resOkColor = new Color(0, 1, 0.2f);


        _userIcom = transform.Find<Image>("CanUpLevel/Condition_01/List_01/Icon/Icon_01", true);
        _btnbg = transform.Find<Image>("CanUpLevel/ConstructingView/BtnSpeedup/Bg", true);
        _freeBtnBg = transform.Find<Image>("CanUpLevel/ConstructingView/BtnSpeedup/FreeBg", true);
        _RtCamera = transform.Find<Camera>("BuildingInfo/ImageBuildingRt/RtCamera", true);
    }

    /// <summary>
    /// The list must exist before RefeshBuildingTeam clears it, and InitUi must run first so the
    /// condition text arrays exist before any event handler can use them.
    /// </summary>
    public override void OnCreate() {
        teamInfos = new List<P_BuildingTeamInfo>();
        _gameObject = gameObject;
        teamCount = 0;
        InitUi();
        InitButtons();
        InitEvents();
        RefeshBuildingTeam();
    }

    private void InitEvents() {
        EventCenter.Instance.UpdateResInfo.AddListener(UpdateResInfo);
        EventCenter.Instance.UpdatePlayerPhoto.AddListener(RefreshPhoto);

        // Ignores other buildings and an inactive tab. The event carries the target level, so the
        // shown level is building_level - 1; for example, building_level 5 displays level 4 while
        // under construction.
        EventCenter.Instance.ConstructingStart.AddListener(data => {
            if (data.building_pos != _buildingPos)
                return;

            if (!_gameObject.activeSelf)
                return;

            _buildingLv = data.building_level - 1;

            _isConstructing = true;

            // Set before UpdateUI because SetButton reads it, so a nearly finished construction
            // opens with the speed-up button hidden.
            _closeSpeedUp = (data.GetLeftTime() < _limitTime);

            UpdateUI();
            _leftTime = data.GetLeftTime();
            // The bar jumps back to 0 for the new construction; the next tick then sets it to the
            // real elapsed fraction.
            _constructingBar.GetComponent<ContinuousSlider>().JumpToValue(0);
        });

        // Every tick redraws the team rows; only a tick for this building updates the left-time
        // text and the progress bar.
        EventCenter.Instance.ConstructingTimeUpdate.AddListener(data => {
            RefeshBuildingTeam();

            if (data.building_pos == _buildingPos) {
                if (!_beginSpeedup) {
                    _leftTime = data.GetLeftTime();
                    _construtingLeftTime.text = GLobal.TimeFormat(_leftTime);
                    // With _constructingNeedTime 600 and _leftTime 150 this gives 1 - 0.25 = 0.75.
                    _startSpeedValue = 1 - (float)_leftTime / (float)_constructingNeedTime;
                    _constructingBar.normalizedValue = _startSpeedValue;
                    _beginSpeedup = false;
                }

                // Hides the button once, on the first tick below the limit; a later tick at or
                // above the limit clears the flag so SetButton can show it again.
                if (_leftTime < _limitTime && !_closeSpeedUp) {
                    _btnSpeedUp.gameObject.SetActive(false);
                    _closeSpeedUp = true;
                } else if (_leftTime >= _limitTime) {
                    _closeSpeedUp = false;
                }
                // Redraws the team rows again after this building's tick has been handled.
                OnEventConstructingTimeUpdate(data);
            }
        });

        EventCenter.Instance.ConstructingFinish.AddListener(OnConstructingFinish);

        EventCenter.Instance.BuyUseConstructTeam.AddListener(OnBuyUseConstructTeam);
        EventCenter.Instance.BuildingTeamUpdate.AddListener(RefeshBuildingTeam);
        EventCenter.Instance.ChangeFreeState.AddListener(OnChangeFreeState);
        EventCenter.Instance.UpdateAutoBuilding.AddListener(RefeshBuildingTeam);
        // Called once per second with the current time; see OnTimePass.
        TimeManager.Instance.TimePassSecond += OnTimePass;

        EventCenter.Instance.Harvest.AddListener((type, data) => {
            // Free speed-up depends on the tech found by id 5000, so finishing a tech of that type
            // re-evaluates the speed-up button.
            if (type == ProduceType.Tech && Cfg.Tech.GetTechType(data.pid) == 5000) {
                SetButton();
            }
            RefeshBuildingTeam();
        });
        EventCenter.Instance.UpdatePlayerItem.AddListener(RefeshBuildingTeam);
    }

    /// <summary>
    /// Redraws the team rows for any tick.
    /// </summary>
    private void OnEventConstructingTimeUpdate(P_BuildingTeamInfo info) {
        RefeshBuildingTeam();
    }

    /// <summary>
    /// Reads left_time from the cached team entries, clamps it at 0, and writes it into row team_id
    /// - 1. While a time stays at 0, a BuildingTeam refresh is requested every second until the
    /// reloaded data no longer marks the team busy and RefeshBuildingTeam drops the cached entry.
    /// </summary>
    public void OnTimePass(long curTime) {
        if (freeTeam != null) {
            long leftTime1 = freeTeam.left_time;
            leftTime1 = (long)Mathf.Max(0, leftTime1);
            // Only team ids 1 and 2 are cached, so the index here is 0 or 1.
            _textConstrucLeftTime[freeTeam.team_id - 1].text = GLobal.TimeFormat(leftTime1, true);
            if (leftTime1 == 0) {
                Uinfo.Instance.BuildingTeam.Refresh(() => {
                    RefeshBuildingTeam();
                });
            }
        }

        // Same handling for the team 2 entry.
        if (cctTeam != null) {
            long leftTime2 = cctTeam.left_time;
            leftTime2 = (long)Mathf.Max(0, leftTime2);
            _textConstrucLeftTime[cctTeam.team_id - 1].text = GLobal.TimeFormat(leftTime2, true);
            if (leftTime2 == 0) {
                Uinfo.Instance.BuildingTeam.Refresh(() => {
                    RefeshBuildingTeam();
                });
            }
        }
    }

    // 刷新人物头像
    private void RefreshPhoto() {
        // The sprite comes from the player's uphoto value through the role config.
        _userIcom.sprite = Cfg.Role.GetHeadIcon(Uinfo.Instance.Player.Info.uphoto);
    }

    /// <summary>
    /// Wires all click handlers; the level-up flags and requirement values they read come from
    /// UpdateLvUpInfo.
    /// </summary>
    private void InitButtons() {
        // Checks run in order: commander level, main building level, metal, then crystal, then a
        // free team. The first failing check shows its prompt and returns without starting
        // construction.
        _btnLvUp.onClick.AddListener(() => {
            if (!_userLvGet) {
                var yesNo = Alert.YesNo(string.Format(Lang.Get("指挥官等级不足{0}级，请先升级指挥官等级"), _needUserLv));
                yesNo.SetYesButonText(string.Format(Lang.Get("前往升级")));
                yesNo.SetNoCallback(() => {
                    yesNo.Close();
                });
                yesNo.SetYesCallback(() => {
                    // Closes the parent dialog before opening the stage dialog.
                    transform.parent.gameObject.GetBehaviour<Dialog>().Close();
                    DialogManager.Show<_D_Stages>().OnShow(-1);
                    yesNo.Close();
                });
                return;
            }

            if (!_buildingLvGet) {
                var yesNo = Alert.YesNo(string.Format(Lang.Get("指挥中心等级不足{0}级，请先升级指挥中心等级"), _needMainLv));
                yesNo.SetYesButonText(string.Format(Lang.Get("前往升级")));
                yesNo.SetNoCallback(() => {
                    yesNo.Close();
                });
                yesNo.SetYesCallback(() => {
                    // Falls back to a dialog on this object when the parent has none.
                    var parent = transform.parent.gameObject.GetBehaviour<Dialog>();
                    if (parent == null) {
                        this.gameObject.GetBehaviour<Dialog>().Close();
                    } else {
                        parent.Close();
                    }

                    MissionUtils.DoCustomFlow("1|" + 10);
                    yesNo.Close();
                });
                return;
            }

            var resData = Uinfo.Instance.Res.Info;

            // Metal is checked first, so when both resources are short only the metal prompt
            // opens; crystal is reported only when metal is enough.
            ResType resType = ResType.Metal;
            bool canbuild = true;
            if (resData.num_metal < _needMetal) {
                resType = ResType.Metal;
                canbuild = false;
            } else if (resData.num_crystal < _needCrystal) {
                resType = ResType.Crystal;
                canbuild = false;
            }

            if (!canbuild) {
                var parent = DialogManager.Show<_D_JumpConfirm>();
                parent.DoRes(resType);
                return;
            }

            // With no free team, a player who owns a commercial team is offered an instant finish
            // of the busy entry with the least time left; otherwise the team purchase dialog
            // opens.
            if (Uinfo.Instance.BuildingTeam.GetFreeTeamNum() < 1) {
                if (Uinfo.Instance.BuildingTeam.HasCommercialTeam()) {
                    var buildInfo = GetBuildPos();
                    // The price is computed from that entry's left_time; the alert shows its level
                    // change as building_level - 1 → building_level.
                    int price = DataItem.GetGoldConsumeBuyTime(buildInfo.left_time, ProduceType.Building);
                    var alert = Alert.YesNo(Lang.Get("建筑队列繁忙，消耗{0}氪晶即可直接完成 {1}Lv{2}→{3}建造"),
                             price, Cfg.Building.GetBuildingName(buildInfo.building_pos), buildInfo.building_level - 1, buildInfo.building_level);
                    alert.SetYesButonText(Lang.Get("直接完成"));
                    alert.SetYesCallback(() => {
                        SpeedBuild(buildInfo, price);
                        alert.Close();
                    });
                } else {
                    var alert = Alert.YesNo(Lang.Get("建筑队列不足,是否前去开启新的队列"));
                    alert.SetYesCallback(() => {
                        DialogManager.Show<_D_BuyProp>().OnShow(PropType.Building);
                        alert.Close();
                    });
                }
                return;
            }

            // The callback only redraws the team rows.
            Uinfo.Instance.BuildingTeam.StartConstructing(_buildingPos, (P_BuildingTeamInfo data) => {
                RefeshBuildingTeam();
            });
        });

        _btnGetMetal.onClick.AddListener(() => {
            DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Metal); 
        });

        _btnGetCrystal.onClick.AddListener(() => {
            DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Crystal);
        });

        // Only one commercial team can be added; otherwise the purchase dialog opens.
        _btnGetConstrucTeam.onClick.AddListener(() => {
            if (Uinfo.Instance.BuildingTeam.HasCommercialTeam()) {
                Alert.Ok(Lang.Get("您已开启商用建造队，无法增加更多了。"));
                return;
            }
            DialogManager.Show<_D_BuyProp>().OnShow(PropType.Building);
        });

        _btnSpeedUp.onClick.AddListener(OnClickSpeedUp);
    }

    private void InitUi() {
        InitUpgradeCondition();
    }

    /// <summary>
    /// Copies position, rotation, clip planes, field of view and culling mask from the building's
    /// render camera, so the preview shows that building. It then stores the state that every later
    /// event handler filters on.
    /// </summary>
    public virtual void OnShow(int buildingPos, int lv, bool isConstructing) {
        Camera cmr = _BuildingManager.Instance.FindBuildingRtCamera(buildingPos);
        _RtCamera.transform.position = cmr.transform.position;
        _RtCamera.transform.rotation = cmr.transform.rotation;
        _RtCamera.nearClipPlane = cmr.nearClipPlane;
        _RtCamera.farClipPlane = cmr.farClipPlane;
        _RtCamera.fieldOfView = cmr.fieldOfView;
        _RtCamera.cullingMask = cmr.cullingMask;

        this._buildingLv = lv;
        this._buildingPos = buildingPos;
        this._isConstructing = isConstructing;
        // The type is derived from the position and keys every config lookup below.
        _buildingType = Cfg.Building.GetBuildingTypeByPos(buildingPos);

        RefreshPhoto();
        UpdateUI();
    }

    /// <summary>
    /// The order matters: UpdateState picks the view and sets _constructingNeedTime, UpdateLvUpInfo
    /// sets the condition flags and requirements, and SetButton reads _closeSpeedUp.
    /// </summary>
    private void UpdateUI() {
        RefreshBuildingDesc(_buildingLv);

        int maxBuildingLv = Cfg.Building.GetMaxBuildingLv(_buildingType);
        // At max level the area is hidden and none of the refreshes below run.
        if (_buildingLv >= maxBuildingLv) {
            _canUpLevel.gameObject.SetActive(false);
        } else {
            _canUpLevel.gameObject.SetActive(true);
            UpdateState(_buildingLv, _isConstructing);
            UpdateLvUpInfo();
            SetButton();
        }
    }

    /// <summary>
    /// Each of the four condition rows gives its name, need and current text from child indices 1,
    /// 2 and 3.
    /// </summary>
    private void InitUpgradeCondition() {
        _textResName = new Text[4];
        _textResNeed = new Text[4];
        _textResCurrent = new Text[4];
        for (int i = 0; i < 4; i++) {
            _textResName[i] = _textRes[i].GetChild(1).GetComponent<Text>();
            _textResNeed[i] = _textRes[i].GetChild(2).GetComponent<Text>();
            _textResCurrent[i] = _textRes[i].GetChild(3).GetComponent<Text>();
        }
    }
    /// <summary>
    /// Rebuilds the cached team entries from BuildingTeam.Infos and redraws both rows. Busy entries
    /// with an id other than 1 or 2 go into teamInfos but get no row.
    /// </summary>
    private void RefeshBuildingTeam() {
        
        _textConstrucTeamName[0].text = Lang.Get("普通队列");
        _textConstrucTeamName[1].text = Lang.Get("商用队列");
        teamInfos.Clear();
        freeTeam = null;
        cctTeam = null;
        // 获取当前开通队列数
        teamCount = Uinfo.Instance.BuildingTeam.IsSecondTeamEnable() ? 2 : 1;
        // 获取当前队列中所有正在使用队列信息
        List<P_BuildingTeamInfo> TeamIds = Uinfo.Instance.BuildingTeam.Infos;
        // Each entry is looked up again by its building_pos, and only entries marked Busy are
        // kept.
        for (int i = 0; i < TeamIds.Count; i++) {
            P_BuildingTeamInfo info = Uinfo.Instance.BuildingTeam.GetInfo(TeamIds[i].building_pos);
            if (info != null && info.used == ProduceState.Busy) {
                teamInfos.Add(info);
                if (info.team_id == 1) {
                    freeTeam = info;
                } else if (info.team_id == 2) {
                    cctTeam = info;
                }
            }
        }
            
            // The second row stays visible while the second team is enabled or a commercial entry
            // is still busy. The add button shows only when the second team is not enabled and
            // fewer than two entries are busy; for example, with the team disabled and only
            // cctTeam busy, it shows.
            if(Uinfo.Instance.BuildingTeam.IsSecondTeamEnable() || cctTeam != null) {
                _BuildTeam[1].gameObject.SetActive(true);
                _textConstrucTeamState.gameObject.SetActive(false);
                // Placeholder text; SetTeamInfo in RefeshTeamInfo overwrites it.
                _textConstrucTeamBehaviour[1].text = Lang.Get("暂未开启");
                _textConstrucLeftTime[1].text = "";
               _btnGetConstrucTeam.gameObject.SetActive(!Uinfo.Instance.BuildingTeam.IsSecondTeamEnable() && teamInfos.Count != 2);
            } else if (teamCount < 2) {
                _BuildTeam[1].gameObject.SetActive(false);
                _textConstrucTeamState.gameObject.SetActive(true);
                if (Uinfo.Instance.BuildingTeam.HasSecondTeamUnlock()) {
                    _textConstrucTeamState.text = Lang.Get("商用建筑队列未开启");
                    _btnGetConstrucTeam.gameObject.SetActive(true);
                } else {
                    _textConstrucTeamState.text = Lang.Get("商用队列未解锁");
                    _btnGetConstrucTeam.gameObject.SetActive(false);
                }                
            }
            
            // This runs after the loop, so the rows and labels set above are updated even with no
            // team entries.
            RefeshTeamInfo(teamInfos);
    }

    // 刷新队列信息
    private void RefeshTeamInfo(List<P_BuildingTeamInfo> infos) {
        // 先设置为空闲信息
        SetTeamInfo(1, null);
        // Both rows are reset to idle first, so a team that is no longer busy does not keep its
        // old text.
        SetTeamInfo(2, null);
        // 如果免费队列不为空
        if (freeTeam != null) {
            SetTeamInfo(1, freeTeam);
        }
        // 如果商业队列不为空
        if (cctTeam != null) {
            SetTeamInfo(2, cctTeam);
        }
    }
    // 设置队列信息
    private void SetTeamInfo(int index,P_BuildingTeamInfo info) {
        // Converts the 1-based team index to the row index.
        int i = index - 1;
        // Idle rows are green, show no time and hide both speed-up buttons.
        if(info == null) {
            _textConstrucTeamBehaviour[i].text = Lang.Get("空闲队列");
            _textConstrucLeftTime[i].text = "";
            _textConstrucTeamName[i].color = _resOkColor;
            _textConstrucTeamBehaviour[i].color = _resOkColor;
            _btnSpeedup[i].gameObject.SetActive(false);
            _btnFreeSpeedup[i].gameObject.SetActive(false);
        } else {
            // Busy rows are red and show the building name and remaining time.
            _BuildTeam[i].gameObject.SetActive(true);
            _textConstrucTeamBehaviour[i].text = Cfg.Building.GetBuildingName(info.building_type);
            _textConstrucLeftTime[i].text = GLobal.TimeFormat(info.GetLeftTime(), true);
            _textConstrucTeamName[i].color = _resLackColor;
            _textConstrucTeamBehaviour[i].color = _resLackColor;
            // A speed-up button shows only while more than _limitTime remains; do_free selects the
            // free button over the paid one.
            if (info.GetLeftTime() > _limitTime) {
                _btnSpeedup[i].gameObject.SetActive(!info.do_free);
                _btnFreeSpeedup[i].gameObject.SetActive(info.do_free);
            } else {
                _btnSpeedup[i].gameObject.SetActive(false);
                _btnFreeSpeedup[i].gameObject.SetActive(false);
            }
        }
        // The handler keeps this call's info. For the tab's own building it passes
        // StartSpeedUpEfeect, so the main speed-up button is re-evaluated afterwards.
        _btnSpeedup[i].onClick.SetListener(() => {
            if (info.building_pos == _buildingPos) {
                DialogManager.Show<_D_SelectSpeedUp>().OnShowBuilding(info.building_pos, StartSpeedUpEfeect);
            } else {
                DialogManager.Show<_D_SelectSpeedUp>().OnShowBuilding(info.building_pos);
            } 
        });
        // Uses the two-argument free request, which does not check do_free itself.
        _btnFreeSpeedup[i].onClick.SetListener(() => {
            if(info.building_pos == _buildingPos) {
                RequestFreeSpeedUp(info.building_pos, StartSpeedUpEfeect);
            } else {
                RequestFreeSpeedUp(info.building_pos, null);
            }
        });
    }

    /// <summary>
    /// Any change to a team's free state redraws the rows.
    /// </summary>
    private void OnChangeFreeState(P_BuildingTeamInfo info) {
        RefeshBuildingTeam();
    }

    /// <summary>
    /// Builds the base description plus a blank line. It then appends either the max-level notice
    /// or a type-specific line describing the next level, filled from config for lv + 1.
    /// </summary>
    public void RefreshBuildingDesc(int lv) {
        string text = GameText.GetBuildingDesc((int)_buildingType, lv) + "\n\n";
        int maxLv = Cfg.Building.GetMaxBuildingLv(_buildingType);

        if (_buildingLv >= maxLv) {
            string buildengName = Cfg.Building.GetBuildingName((int)_buildingType);
            text += string.Format(Lang.Get("{0}已达到最高等级{1}级"), buildengName, (int)lv);
        } else {
            int resValue;
#pragma warning disable 162
            // Types in the first group add no extra line.
            switch (_buildingType) {
                case (int)BuildingType.OreMaker:
                case (int)BuildingType.CrysMaker:
                case (int)BuildingType.CentralProcessor:
                case (int)BuildingType.TechProgram:
                case (int)BuildingType.WarpGate_24:
                case (int)BuildingType.WarpGate_25:
                case (int)BuildingType.WarpGate_26:
                case (int)BuildingType.WarpGate_27:
                case (int)BuildingType.AncientSite:
                case (int)BuildingType.BattleMatrix:
                    break;
                case (int)BuildingType.Laboratory:
                    // The extra line's format string receives the next level number.
                    text += string.Format(Cfg.Building.GetBuildingDesc2((int)_buildingType, lv), lv + 1);
                    break;
                case (int)BuildingType.TechLv:
                    text += Cfg.Building.GetBuildingDesc2((int)_buildingType, lv);
                    break;
                case (int)BuildingType.ShipYard:
                    // Takes the shipyard data for the next level; the star level indexes the Roman
                    // numeral table.
                    cfg_lv_yard shipyardData = Cfg.ShipYard.GetData(lv + 1);
                    text += string.Format(Cfg.Building.GetBuildingDesc2((int)_buildingType, lv), shipyardData.ship_lv,
                        Constans.RomaNum[shipyardData.star_lv]);
                    break;
                case (int)BuildingType.PlugMat:
                    text += string.Format(Cfg.Building.GetBuildingDesc2((int)_buildingType, lv), Constans.MatColorName[Cfg.Mat.GetTeamTypeByNeedLv(lv + 1)]);
                    break;
                case (int)BuildingType.Factory1:
                case (int)BuildingType.Factory2:
                case (int)BuildingType.Factory3:
                    // Shows the gain in robot cap; a cap of 10 now and 14 next gives 4.
                    int capNow = Cfg.RobotFactory.GetRobotCap(lv);
                    int capAfter = Cfg.RobotFactory.GetRobotCap(lv + 1);
                    int addValue = capAfter - capNow;
                    text += string.Format(Cfg.Building.GetBuildingDesc2((int)_buildingType, lv), addValue);
                    break;
                case (int)BuildingType.StoreCrystal:
                    // Shows next-level storage and fight values, formatted, with the resource
                    // name.
                    text += string.Format(Cfg.Building.GetBuildingDesc2((int)_buildingType, lv), GLobal.NumFormat(Cfg.Warehouse.GetStorage((int)_buildingType, (int)lv + 1)),
                        Lang.Get("晶体"), GLobal.NumFormat(Cfg.Warehouse.GetFightNum((int)_buildingType, (int)lv + 1)));
                    break;
                case (int)BuildingType.StorePower:
                    text += string.Format(Cfg.Building.GetBuildingDesc2((int)_buildingType, lv), GLobal.NumFormat(Cfg.Warehouse.GetStorage((int)_buildingType, (int)lv + 1)),
                        Lang.Get("能源"), GLobal.NumFormat(Cfg.Warehouse.GetFightNum((int)_buildingType, (int)lv + 1)));
                    break;
                case (int)BuildingType.StoreOre:
                    text += string.Format(Cfg.Building.GetBuildingDesc2((int)_buildingType, lv), GLobal.NumFormat(Cfg.Warehouse.GetStorage((int)_buildingType, (int)lv + 1)),
                        Lang.Get("金属"), GLobal.NumFormat(Cfg.Warehouse.GetFightNum((int)_buildingType, (int)lv + 1)));
                    break;
                case (int)BuildingType.CoinMaker:
                    // The building type is cast to ResType to look up next-level output.
                    resValue = Cfg.ResBuilding.GetResOutput((ResType)_buildingType, lv + 1);
                    text += string.Format(Cfg.Building.GetBuildingDesc2((int)_buildingType, lv), resValue,
                        Lang.Get("晶体"));
                    break;
                case (int)BuildingType.PowerMaker:
                    resValue = Cfg.ResBuilding.GetResOutput((ResType)_buildingType, lv + 1);
                    text += string.Format(Cfg.Building.GetBuildingDesc2((int)_buildingType, lv), resValue,
                        Lang.Get("能源"));
                    break;
                case (int)BuildingType.OreMacker:
                    resValue = Cfg.ResBuilding.GetResOutput((ResType)_buildingType, lv + 1);
                    text += string.Format(Cfg.Building.GetBuildingDesc2((int)_buildingType, lv), resValue,
                        Lang.Get("金属"));
                    break;

            }
#pragma warning restore 162
        }
        // Skips the text assignment when nothing changed.
        if (_descText != text) {
            _buildingDesc.text = text;
            _descText = text;
        }
    }

    /// <summary>
    /// Cached by UpdateLvUpInfo for the level-up click handler.
    /// </summary>
    private int _needMainLv;
    private int _needUserLv;
    private long _needMetal;
    private long _needCrystal;

    private bool _userLvGet, _buildingLvGet;

    /// <summary>
    /// Fills the four condition rows for the next level and sets the level flags, colouring each
    /// row by have &gt;= need. For example, needing 3000 metal with 2500 on hand turns row 2 red
    /// and shows the get-metal button.
    /// </summary>
    private void UpdateLvUpInfo() {
        int maxBuildingLvl = Cfg.Building.GetMaxBuildingLv(_buildingType);
        if (_buildingLv >= maxBuildingLvl) {
            _canUpLevel.gameObject.SetActive(false);
            return;
        }

        var uInfo = Uinfo.Instance;
        // If the next-level config is missing, an alert shows and the flags and requirements keep
        // their previous values.
        var buildingData = Cfg.Building.GetData(_buildingType, _buildingLv + 1);
        if (buildingData == null) {
            string errInfo = string.Format("Can't find the cfg_lv_building info, buildingType = {0}, buildingLv = {1}",
                    _buildingType, _buildingLv);
            Alert.Ok(errInfo);
            return;
        }

        // 玩家等级条件
        _needUserLv = buildingData.need_user_lv;
        int userLv = uInfo.Player.Info.ulevel;
        _textResNeed[0].text = "Lv." + _needUserLv;
        _textResCurrent[0].text = "Lv." + userLv;
        _userLvGet = userLv >= _needUserLv;
        var textColor = _userLvGet ? _resOkColor : _resLackColor;
        SetTextColor(0, textColor);

        // 主基地等级条件
        _needMainLv = buildingData.need_main_lv;
        int bdLv1 = Uinfo.Instance.Building.GetMainLv();
        _textResNeed[1].text = "Lv." + _needMainLv;
        _textResCurrent[1].text = "Lv." + (int)bdLv1;
        _buildingLvGet = bdLv1 >= _needMainLv;
        textColor = _buildingLvGet ? _resOkColor : _resLackColor;
        SetTextColor(1, textColor);

        // 金属消耗
        _needMetal = buildingData.need_metal;
        var bdLv2 = uInfo.Res.Info.num_metal;
        _textResNeed[2].text = GLobal.NumFormat(_needMetal);
        _textResCurrent[2].text = GLobal.NumFormat(bdLv2);
        if (bdLv2 >= _needMetal) {
            textColor = _resOkColor;
            // Both the Button component and its image are turned off, so the button cannot be
            // clicked and is not drawn.
            _btnGetMetal.enabled = false;
            _btnGetMetal.image.enabled = false;
        } else {
            textColor = _resLackColor;
            _btnGetMetal.enabled = true;
            _btnGetMetal.image.enabled = true;
        }
        SetTextColor(2, textColor);

        // 晶体消耗
        _needCrystal = buildingData.need_crystal;
        var bdLv3 = uInfo.Res.Info.num_crystal;
        _textResNeed[3].text = GLobal.NumFormat(_needCrystal);
        _textResCurrent[3].text = GLobal.NumFormat(bdLv3);
        if (bdLv3 >= _needCrystal) {
            textColor = _resOkColor;
            _btnGetCrystal.enabled = false;
            _btnGetCrystal.image.enabled = false;
        } else {
            textColor = _resLackColor;
            _btnGetCrystal.enabled = true;
            _btnGetCrystal.image.enabled = true;
        }
        SetTextColor(3, textColor);
        // Every condition refresh also redraws the team rows.
        RefeshBuildingTeam();
    }

    /// <summary>
    /// Colours the name, need and current texts of one condition row together.
    /// </summary>
    private void SetTextColor(int index, Color color) {
        _textResNeed[index].color = color;
        _textResName[index].color = color;
        _textResCurrent[index].color = color;
    }

    /// <summary>
    /// Chooses the constructing or normal view. When constructing, it sets the total time,
    /// left-time text and bar from BuildingTeam; otherwise it shows the next level's build time
    /// from config.
    /// </summary>
    private void UpdateState(int buildingLv, bool isConstructing) {
        var buildingData = Cfg.Building.GetData(_buildingType, buildingLv + 1);
        if (buildingData == null) {
            string errInfo = string.Format("Can't find the cfg_lv_building info, buildingType = {0}, buildingLv = {1}",
                    _buildingType, buildingLv);
            Alert.Ok(errInfo);
            return;
        }

        _constructingNeedTime = 0;
        if (isConstructing) {
            var data = Uinfo.Instance.BuildingTeam.GetInfo(_buildingPos);
            _constructingNeedTime = data.total_time;
            _constructingView.SetActive(true);
            _normalView.SetActive(false);

            int leftTime = Uinfo.Instance.BuildingTeam.GetConstructingLeftTime(_buildingPos);
            _construtingLeftTime.text = GLobal.TimeFormat(leftTime);
            // A total of 600 with 150 left gives a bar value of 0.75.
            _startSpeedValue = 1 - (float)leftTime / (float)_constructingNeedTime;
            _constructingBar.normalizedValue = _startSpeedValue;
        } else {
            _constructingView.SetActive(false);
            _normalView.SetActive(true);
            // need_time comes from the next-level config row.
            _construtingTime.text = GLobal.TimeFormat(buildingData.need_time);
        }

    }

    /// <summary>
    /// Any resource change re-runs the condition rows, which also refreshes the team rows.
    /// </summary>
    private void UpdateResInfo(P_ResInfo obj) {
        UpdateLvUpInfo();
    }

    #region speed up events

    /// <summary>
    /// _beginSpeedup gates the recomputation in the tick handler and is cleared on finish;
    /// _startSpeedValue holds the last bar value computed.
    /// </summary>
    private bool _beginSpeedup;
    private float _startSpeedValue;
    /// <summary>
    /// For other buildings this only redraws the rows. For this building, the finished
    /// building_level becomes the shown level, the speed-up flags reset, and the panel is rebuilt.
    /// </summary>
    protected virtual void OnConstructingFinish(P_BuildingTeamInfo data) {
        if (data.building_pos != _buildingPos) {
            RefeshBuildingTeam();
            return;
        }

        _buildingLv = data.building_level;

        _isConstructing = false;
        _closeSpeedUp = false;
        _beginSpeedup = false;

        UpdateUI();
        RefeshBuildingTeam();
    }

    /// <summary>
    /// No entry, or an entry for another position, shows the level-up button. An entry for this
    /// building shows the speed-up button unless it is closed or time is under _limitTime; in that
    /// case neither button shows.
    /// </summary>
    private void SetButton() {
        var teamInfo = Uinfo.Instance.BuildingTeam.GetInfo(_buildingPos);
        if (teamInfo == null) {
            _btnLvUp.gameObject.SetActive(true);
            ExposedUI.Expose(new S_BuildingUpgradeButton(_btnLvUp, _buildingPos, _buildingLv));
            _btnSpeedUp.gameObject.SetActive(false);
            return;
        }

        if (teamInfo.building_pos != _buildingPos) {
            _btnLvUp.gameObject.SetActive(true);
            ExposedUI.Expose(new S_BuildingUpgradeButton(_btnLvUp, _buildingPos, _buildingLv));
            _btnSpeedUp.gameObject.SetActive(false);
            return;
        }

        _btnLvUp.gameObject.SetActive(false);
        _btnSpeedUp.gameObject.SetActive(true);

        // Hidden near the end even though the level-up button was already hidden above.
        if (_closeSpeedUp || teamInfo.GetLeftTime() < _limitTime) {
            _btnSpeedUp.gameObject.SetActive(false);
            return;
        }

        ExposedUI.Expose(new S_BuildingSpeedUpButton(_btnSpeedUp, _buildingPos));
        // Free speed-up needs both the entry's do_free flag and a current tech for id 5000.
        var tech = Uinfo.Instance.Tech.GetCurrentTech(5000);
        bool buildingUseFreeSpeedUp = (tech != null);
        _isFree = (teamInfo.do_free && buildingUseFreeSpeedUp);
        
        // The label and background pairs swap together, so exactly one of each shows.
        _freeSpeedText.gameObject.SetActive(_isFree);
        _speedText.gameObject.SetActive(!_isFree);
        _btnbg.gameObject.SetActive(!_isFree);
        _freeBtnBg.gameObject.SetActive(_isFree);
        
        SetFreeEffect();
    }

    /// <summary>
    /// Finds the effect with id 1015 under the free button background. It shows or creates the
    /// effect when free and hides it otherwise; while speed-up is closed it changes nothing.
    /// </summary>
    private void SetFreeEffect() {
        // activate free effect
        if (_closeSpeedUp)
            return;

        var effect = EffectManager.FindEffect<RectBarBtnEffect>(_freeBtnBg.transform, 1015);
        if (_isFree) {
            if (effect != null) {
                effect.ShowEffect();
            } else {
                new RectBarBtnEffect(_freeBtnBg.transform, 12, 1015);
            }
        } else {
            if (effect != null)
                effect.HideEffect();
        }
    }

    /// <summary>
    /// A free speed-up is requested directly; otherwise the selection dialog opens for this
    /// building.
    /// </summary>
    private void OnClickSpeedUp() {
        if (_isFree)
            RequestFreeSpeedUp(StartSpeedUpEfeect);
        else
            DialogManager.Show<_D_SelectSpeedUp>().OnShowBuilding(_buildingPos, StartSpeedUpEfeect);
    }

    /// <summary>
    /// Requests a free speed-up for this building's team only when the entry allows it. The
    /// response shows the granted amount, calls back, hands the new data to BuildingTeam.OnRefresh,
    /// broadcasts ChangeFreeState (which redraws the rows), re-runs SetButton and plays a sound.
    /// </summary>
    private void RequestFreeSpeedUp(Action<int> callback) {
        var btinfo = Uinfo.Instance.BuildingTeam.GetInfo(_buildingPos);
        if (btinfo == null) {
            return;
        }

        if (btinfo.do_free) {
            string url = "BuildingLvUpNowFree";

            string param = Json.ToJsonString(new object[] { btinfo.team_id });
            Rpc.SendWithTouchBlocking<List<P_BuildingTeamInfo>>(url, param, (data) => {

                var tech = Uinfo.Instance.Tech.GetCurrentTech(5000);
                // The tech's tvalue is the amount reported in the message and passed to the
                // callback.
                int freeSpeedTime = Cfg.Tech.GetTechData(tech.tid).tvalue;
                MessageManager.Show(Lang.Get("免费加速{0}秒完毕"), freeSpeedTime);

                if(callback!=null)
                    callback(freeSpeedTime);

                Uinfo.Instance.BuildingTeam.OnRefresh(data);

                EventCenter.Instance.ChangeFreeState.Broadcast(btinfo);
                SetButton();
                Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 29);
            });
        }
    }

    /// <summary>
    /// Row variant for any building's team. It sends the request without checking do_free, and
    /// shows the message and callback only when the tech lookup returns an entry.
    /// </summary>
    private void RequestFreeSpeedUp(int buildingPos, Action<int> callback) {
        var btinfo = Uinfo.Instance.BuildingTeam.GetInfo(buildingPos);
        if (btinfo == null) {
            return;
        }
        string url = "BuildingLvUpNowFree";

        string param = Json.ToJsonString(new object[] { btinfo.team_id });
        Rpc.SendWithTouchBlocking<List<P_BuildingTeamInfo>>(url, param, (data) => {

            var tech = Uinfo.Instance.Tech.GetCurrentTech(5000);
            if (tech != null) {
                int freeSpeedTime = Cfg.Tech.GetTechData(tech.tid).tvalue;
                MessageManager.Show(Lang.Get("免费加速{0}秒完毕"), freeSpeedTime);

                if (callback != null)
                    callback(freeSpeedTime);
            }

            Uinfo.Instance.BuildingTeam.OnRefresh(data);

            EventCenter.Instance.ChangeFreeState.Broadcast(btinfo);
            SetButton();
            Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 29);
        });
    }

    /// <summary>
    /// The amount is ignored; only the button state is re-evaluated.
    /// </summary>
    private void StartSpeedUpEfeect(int speedUpTime) {
        SetButton();
    }
    #endregion

    /// <summary>
    /// When the auto-building team is open, team data is reloaded before redrawing; otherwise the
    /// rows are redrawn at once.
    /// </summary>
    private void OnBuyUseConstructTeam() {
        if(Uinfo.Instance.AutoBuildingTeam.IsOpen()) {
            Uinfo.Instance.BuildingTeam.Refresh(() => {
                RefeshBuildingTeam();
            });
        } else {
            RefeshBuildingTeam();
        }
        
    }

    /// <summary>
    /// Returns null when a free team exists. Otherwise it returns the entry with the smallest
    /// left_time; with times 300 and 120 it returns the 120 entry, and on a tie the first one is
    /// kept.
    /// </summary>
    private P_BuildingTeamInfo GetBuildPos() {
        P_BuildingTeamInfo info = null;
        var teams = Uinfo.Instance.BuildingTeam.Infos;
        if (Uinfo.Instance.BuildingTeam.GetFreeTeamNum() < 1) {
            int min = teams[0].left_time;
            info = teams[0];
            foreach (var item in Uinfo.Instance.BuildingTeam.Infos) {
                if (item.left_time < min) {
                    min = item.left_time;
                    info = item;
                }
            }               
        }
        return info;
    }

    /// <summary>
    /// Does nothing for a null entry, and speeds up only when the gold check for the price passes;
    /// on success it plays a sound and shows a message.
    /// </summary>
    private void SpeedBuild(P_BuildingTeamInfo buildInfo,int price) {
        if (buildInfo != null) {
            if (new ItemGold(price).CheckWithFalseHandle()) {
                Uinfo.Instance.BuildingTeam.SpeedUp(buildInfo.building_pos, () => {
                    Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 23);
                    MessageManager.Show(Lang.Get("完成加速"));
                });
            }
        }
    }
}
