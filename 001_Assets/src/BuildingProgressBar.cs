/*
 * Drives the progress bar shown over a building while it builds or produces materials, tech or
 * soldiers, along with its speed-up buttons. SetProgressTime takes the latest team or produce
 * entry, picks a mode through SetType, hides the building's level label and background, and fills
 * the slider and remaining-time text. SetButton then re-reads player state to decide which of the
 * free, paid and other-free speed-up buttons show, and event-center listeners call it again when
 * speed-up state changes. A button click either sends a free speed-up request or opens the
 * speed-up selection dialog, and SetProgressFinish hides the bar and resets it to no mode.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BuildingProgressBar
{
    public Slider _slider;
    public Button _freeBtn;
    public Button _speedupBtn;
    public Button _otherSpeedupBtn;
    public Image _otherSpeedupIcon;
    public Transform _btnRoot;
    public Text _leftText;
    /// <summary>
    /// The constructor fills this in the order Build, Mat, Tech, Soldier, and SetType relies on
    /// that order to show one icon per mode.
    /// </summary>
    public GameObject[] _typeIcon;
    public Transform _barRoot;
    private ObjectGroup _objGroup;
    /// <summary>
    /// Index 0 holds the "5min" sprite and index 1 the "10min" sprite; SetButton picks one from
    /// other_free divided by 300, minus one.
    /// </summary>
    private Sprite[] _timeIcons;
    /// <summary>
    /// Stays 0 until SetProgressTime or SetButton sets it; the event listeners compare incoming
    /// positions against it, so before then they compare against 0.
    /// </summary>
    private int _buildingPos;
    /// <summary>
    /// Set by SetButton together with _otherFree and read by OnClickSpeedUp, so a click acts on the
    /// state from the last SetButton call.
    /// </summary>
    private bool _oriFree;
    private bool _otherFree;
    /// <summary>
    /// Seconds of remaining time below which speed-up buttons are hidden, checked in SetType,
    /// SetProgressTime and SetButton.
    /// </summary>
    private int _limitTime = 5;

    /// <summary>
    /// While set, SetButton hides all speed-up buttons in Build mode; every non-Build mode sets it,
    /// and SetProgressFinish clears it.
    /// </summary>
    public bool _closeSpeed;
    private Vector3 _buildingBoxPos;
    public Transform transform { get; private set; }
    public ProgressBarType _type = ProgressBarType.None;
    /// <summary>
    /// Last entry accepted by SetProgressTime. SetType reads its left time and position, so it must
    /// be assigned before SetType runs, and the first guard in SetProgressTime reads its
    /// other_free.
    /// </summary>
    private P_BuildingTeamInfo _currentBuildingTeamInfo;
    private readonly Vector3 _basicDiviationPos = new Vector3(-0.5f, -5f, 0f);
    /// <summary>
    /// Bar offsets keyed by building position; positions not listed fall back by range in the
    /// constructor.
    /// </summary>
    private readonly Dictionary<int, Vector3> _progressDiviationPos = new Dictionary<int, Vector3>(){
        {8,new Vector3(1.9f,-5f,0f)},
        {10,new Vector3(-0.5f,-5f,0f)},
        {6,new Vector3(1f,-5f,0f)},
        {28,new Vector3(-1.7f,-5f,0f)},
        {21,new Vector3(-0.5f,-5f,0f)},
        {22,new Vector3(-0.5f,-5f,0f)},
        {23,new Vector3(-0.5f,-5f,0f)},
        {7,new Vector3(-0.5f,-5f,0f)},
        {31,new Vector3(-0.5f,-5f,0f)},
        {32,new Vector3(-0.5f,-5f,0f)},
        {33,new Vector3(-0.5f,-5f,0f)},
        {9,new Vector3(-0.5f,-5f,0f)},
        {1,new Vector3(-1.1f,-5f,0f)},
        {2,new Vector3(-1.1f,-5f,0f)},
        {3,new Vector3(-1.1f,-5f,0f)}
    };
    private _BuildingUI _buildingUi;

    public BuildingProgressBar(Transform t, int buildingPos, _BuildingUI ui)
    {
        transform = t;
        _objGroup = t.GetComponent<ObjectGroup>();
        _slider = t.Find<Slider>("Loading/Slider");
        _freeBtn = t.FindButton("Icon/SpeedUp/FreeBtn");
        _leftText = t.FindText("Loading/Slider/Text");
        _speedupBtn = t.FindButton("Icon/SpeedUp/SpeedUpBtn");
        _typeIcon = new GameObject[]
        {
            t.Find("Loading/TypeIcon/Image_Build").gameObject,
            t.Find("Loading/TypeIcon/Image_Mat").gameObject,
            t.Find("Loading/TypeIcon/Image_Tech").gameObject,
            t.Find("Loading/TypeIcon/Image_Soldier").gameObject,
        };
        _timeIcons = new Sprite[]
        {
            _objGroup.Sprite("5min"),
            _objGroup.Sprite("10min"),
        };
        _otherSpeedupBtn = t.FindButton("Icon/SpeedUp/OtherSpeedBtn");
        _otherSpeedupIcon = _otherSpeedupBtn.GetComponent<Image>();
        _btnRoot = t.Find("Icon/SpeedUp");
        _barRoot = t.Find("Loading");
        // Example: position 8 is a key and gives (1.9, -5, 0); position 205 is not, so it is over
        // 200 and takes the key-2 offset (-1.1, -5, 0); position 50 gets the basic offset (-0.5,
        // -5, 0).
        if (_progressDiviationPos.ContainsKey(buildingPos))
        {
            _barRoot.localPosition = _progressDiviationPos[buildingPos];
        }
        else
        {
            if (buildingPos > 300)
            {
                _barRoot.localPosition = _progressDiviationPos[3];
            }
            else if (buildingPos > 200)
            {
                _barRoot.localPosition = _progressDiviationPos[2];
            }
            else if (buildingPos > 100)
            {
                _barRoot.localPosition = _progressDiviationPos[1];
            }
            else
            {
                _barRoot.localPosition = _basicDiviationPos;
            }
        }
        _buildingUi = ui;
        // Listeners are added once, when the bar is built.
        InitListener();
    }

    /// <summary>
    /// Shows the slider and the one icon for the mode; for any mode but Build the free and paid
    /// buttons are hidden and _closeSpeed is set. For None no case matches and icons keep their
    /// current visibility. Both the Build branch and the final SetButton call read
    /// _currentBuildingTeamInfo, so it must not be null.
    /// </summary>
    public void SetType(ProgressBarType type)
    {
        _type = type;
        switch (type)
        {
            case ProgressBarType.Build:
                _slider.gameObject.SetActive(true);
                _typeIcon[0].SetActive(true);
                _typeIcon[1].SetActive(false);
                _typeIcon[2].SetActive(false);
                _typeIcon[3].SetActive(false);
                break;
            case ProgressBarType.Mat:
                _slider.gameObject.SetActive(true);
                _typeIcon[0].SetActive(false);
                _typeIcon[1].SetActive(true);
                _typeIcon[2].SetActive(false);
                _typeIcon[3].SetActive(false);
                _freeBtn.gameObject.SetActive(false);
                _speedupBtn.gameObject.SetActive(false);
                break;
            case ProgressBarType.Tech:
                _slider.gameObject.SetActive(true);
                _typeIcon[0].SetActive(false);
                _typeIcon[1].SetActive(false);
                _typeIcon[2].SetActive(true);
                _typeIcon[3].SetActive(false);
                _freeBtn.gameObject.SetActive(false);
                _speedupBtn.gameObject.SetActive(false);
                break;
            case ProgressBarType.Soldier:
                _slider.gameObject.SetActive(true);
                _typeIcon[0].SetActive(false);
                _typeIcon[1].SetActive(false);
                _typeIcon[2].SetActive(false);
                _typeIcon[3].SetActive(true);
                _freeBtn.gameObject.SetActive(false);
                _speedupBtn.gameObject.SetActive(false);
                break;
        }
        if (_type != ProgressBarType.Build)
        {
            _closeSpeed = true;
            _speedupBtn.gameObject.SetActive(false);
            _freeBtn.gameObject.SetActive(false);
        }
        else
        {
            //建造进度小于5sec时，加速按钮关闭
            if (_currentBuildingTeamInfo.GetLeftTime() < _limitTime && !_closeSpeed)
            {
                // With under 5 s left, and only if speed-up was not already closed, the paid and
                // free buttons are hidden; otherwise the flag is cleared and SetButton's own
                // left-time check still hides them below 5 s.
                _closeSpeed = true;
                _speedupBtn.gameObject.SetActive(false);
                _freeBtn.gameObject.SetActive(false);
            }
            else
            {
                _closeSpeed = false;
            }
        }
        // Refreshes buttons for the stored entry's position, which also records that position in
        // _buildingPos.
        SetButton(_currentBuildingTeamInfo.building_pos);
    }

    /// <summary>
    /// Moves only the button root, so the buttons can sit apart from the bar that SetPosition
    /// places.
    /// </summary>
    public void SetBuildingBoxPos(Vector3 pos)
    {
        _buildingBoxPos = pos;
        _btnRoot.position = _buildingBoxPos;
    }

    private void InitListener()
    {
        _freeBtn.onClick.AddListener(OnClickSpeedUp);
        _otherSpeedupBtn.onClick.AddListener(OnClickSpeedUp);
        _speedupBtn.onClick.AddListener(OnClickSpeedUp);
        // A Tech harvest whose tech type is ConstructingSpeedup refreshes this bar whatever its
        // position, because the free building speed-up in SetButton depends on that tech.
        EventCenter.Instance.Harvest.AddListener((type, data) =>
        {
            if (type == ProduceType.Tech)
            {
                if (Cfg.Tech.GetTechType(data.pid) == (int)TechType.ConstructingSpeedup)
                {
                    SetButton();
                }
            }
        });
        // These three events carry a building position and refresh only the bar whose _buildingPos
        // matches.
        EventCenter.Instance.BuildOtherSpeedUp.AddListener((pos) =>
        {
            if (pos != _buildingPos)
            {
                return;
            }
            SetButton();
        });
        EventCenter.Instance.ProduceOtherSpeedUp.AddListener((pos) =>
        {
            if (pos != _buildingPos)
            {
                return;
            }
            SetButton();
        });
        EventCenter.Instance.BuildTechSpeedUp.AddListener((pos) =>
        {
            if (pos != _buildingPos)
            {
                return;
            }
            SetButton();
        });
    }

    /// <summary>
    /// Main update entry, called with the latest entry for this building. Two guards decide whether
    /// the update is taken at all. If it is, the mode is switched or the close-speed flag
    /// re-evaluated, the level label and background are hidden, the bar is activated, and the
    /// slider and text are filled.
    /// </summary>
    public void SetProgressTime(P_BuildingTeamInfo info, ProgressBarType type = ProgressBarType.Build)
    {
        // While the stored Build entry carries at least 300 seconds of other-free speed-up, every
        // update is ignored. That entry and its buttons stay until SetProgressFinish, or until a
        // free speed-up callback replaces the stored entry.
        if (_currentBuildingTeamInfo != null && _currentBuildingTeamInfo.other_free >= 300 && _type == ProgressBarType.Build)
        {
            return;
        }
        // A bar already in Mat, Tech or Soldier mode switches to Build only when the new entry
        // offers at least 300 seconds of other-free speed-up; otherwise the produce display stays.
        if (_type != ProgressBarType.None && _type != ProgressBarType.Build && type == ProgressBarType.Build)
        {
            if (info == null || info.other_free < 300)
            {
                return;
            }
        }
        _currentBuildingTeamInfo = info;
        // SetType runs only on a mode change; same-mode updates repeat its close-speed logic here
        // without touching icons or calling SetButton.
        if (_type != type)
        {
            SetType(type);
        }
        else
        {
            if (type != ProgressBarType.Build)
            {
                _closeSpeed = true;
                _speedupBtn.gameObject.SetActive(false);
                _freeBtn.gameObject.SetActive(false);
            }
            else
            {
                //建造进度小于5sec时，加速按钮关闭
                if (info.GetLeftTime() < _limitTime && !_closeSpeed)
                {
                    _closeSpeed = true;
                    _speedupBtn.gameObject.SetActive(false);
                    _freeBtn.gameObject.SetActive(false);
                }
                else
                {
                    _closeSpeed = false;
                }
            }
        }
        _BuildingUI ui = _buildingUi;
        ui.TextLv.gameObject.SetActive(false);
        ui.Bg.gameObject.SetActive(false);
        if (ui.resTip != null) {
            ui.resTip.Hide(true);
        }

        if (!transform.gameObject.activeSelf)
        {
            transform.gameObject.SetActive(true);
        }

        _buildingPos = info.building_pos;
        int leftTime = info.GetLeftTime();
        float totalTime = info.total_time;
        _leftText.text = GLobal.TimeFormat(leftTime, false, true);
        // Fraction done: with 30 s left of 120, the value is 1 - 30/120 = 0.75. total_time is read
        // into a float, so the division is not integer division.
        _slider.normalizedValue = 1 - leftTime / totalTime;
    }

    /// <summary>
    /// Copies the produce item's position and times into a new team-info entry and forwards it with
    /// the given mode; SetProgressTime then works on the bar's own stored UI.
    /// </summary>
    public void SetProgressTime(P_ProduceItem info, _BuildingUI ui, ProgressBarType type = ProgressBarType.Build)
    {
        SetProgressTime(
            new P_BuildingTeamInfo
            {
                building_pos = info.building_pos,
                left_time = info.left_time,
                total_time = info.total_time
            },
            type);
    }

    /// <summary>
    /// Refreshes with the last stored position; the event listeners use this.
    /// </summary>
    public void SetButton()
    {
        SetButton(_buildingPos);
    }

    /// <summary>
    /// In Build mode the team entry for the position is looked up. With no entry, a different
    /// position, closed speed-up or under 5 s left, all three buttons are hidden. Otherwise the
    /// free or paid button shows, and the other-free button shows when other_free is at least 300.
    /// Mat, Tech and Soldier manage only the other-free button from the produce team, and None
    /// hides all three.
    /// </summary>
    public void SetButton(int buildingPos)
    {
        _buildingPos = buildingPos;
        P_BuildingTeamInfo t = Uinfo.Instance.BuildingTeam.GetInfo(buildingPos);
        if (_type == ProgressBarType.Build)
        {
            if (t == null || t.building_pos != _buildingPos)
            {
                _speedupBtn.gameObject.SetActive(false);
                _freeBtn.gameObject.SetActive(false);
                _otherSpeedupBtn.gameObject.SetActive(false);
            }
            else
            {
                if (_closeSpeed || t.GetLeftTime() < _limitTime)
                {
                    _speedupBtn.gameObject.SetActive(false);
                    _freeBtn.gameObject.SetActive(false);
                    _otherSpeedupBtn.gameObject.SetActive(false);
                    return;
                }
                _speedupBtn.gameObject.SetActive(true);
                P_Tech speedUpData = Uinfo.Instance.Tech.GetCurrentTech((int) TechType.ConstructingSpeedup);
                bool isStudyingSpeedUp = speedUpData != null;
                // The free button replaces the paid one only when the team allows it and a
                // construction speed-up tech is current.
                _oriFree = t.do_free && isStudyingSpeedUp;
                _freeBtn.gameObject.SetActive(_oriFree);
                _speedupBtn.gameObject.SetActive(!_oriFree);
                _otherFree = t.other_free >= 300;
                if (_otherFree)
                {
                    // Picks the icon from whole 300-second units: other_free 300 gives index 0
                    // ("5min"), and 600 gives index 1 ("10min").
                    _otherSpeedupIcon.sprite = _timeIcons[t.other_free / 300 - 1];
                    _otherSpeedupBtn.gameObject.SetActive(true);
                }
                else
                {
                    _otherSpeedupBtn.gameObject.SetActive(false);
                }
            }
        }
        else if(_type != ProgressBarType.None)
        {
            // Only the other-free button is managed here; free and paid stay hidden as SetType
            // left them.
            var produce = Uinfo.Instance.Produce.GetProduceTeam(buildingPos).GetOtherSpeedUpTeam();
            _otherFree = produce != null;
            if (_otherFree)
            {
                _otherSpeedupBtn.gameObject.SetActive(true);
                _otherSpeedupIcon.sprite = _timeIcons[produce.other_free / 300 - 1];
            }
            else
            {
                _otherSpeedupBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            _speedupBtn.gameObject.SetActive(false);
            _freeBtn.gameObject.SetActive(false);
            _otherSpeedupBtn.gameObject.SetActive(false);
        }
    }

    public void SetPosition(Transform buildingTrans)
    {
        BoxCollider bc = buildingTrans.GetComponent<BoxCollider>();
        if (bc == null)
        {
            throw (new Exception("buildingItem should have a BoxCollider name = " + buildingTrans.gameObject.name));
        }
        // Centers the bar on the collider's center converted to world space; a building without a
        // BoxCollider throws with its name.
        transform.position = bc.transform.TransformPoint(bc.center);
    }

    /// <summary>
    /// Undoes SetProgressTime: hides the bar, shows the level label and background again, and
    /// resumes the resource tip. Resetting _type to None makes the next SetProgressTime call
    /// SetType afresh.
    /// </summary>
    public void SetProgressFinish(_BuildingUI ui)
    {
        transform.gameObject.SetActive(false);
        _currentBuildingTeamInfo = null;
        _closeSpeed = false;
        _type = ProgressBarType.None;
        ui.TextLv.gameObject.SetActive(true);
        ui.Bg.gameObject.SetActive(true);
        if (ui.resTip != null) {
            ui.resTip.Resume();
        }
    }

    /// <summary>
    /// Shared by all three speed-up buttons. If either free flag from the last SetButton is set, a
    /// free request goes out; otherwise the speed-up selection dialog opens for this position.
    /// </summary>
    private void OnClickSpeedUp()
    {
        if (_oriFree || _otherFree)
        {
            RequestFreeSpeedUp();
        }
        else
        {
            DialogManager.Show<_D_SelectSpeedUp>()
                .OnShowBuilding(_buildingPos, null);
        }
    }

    /// <summary>
    /// Re-reads player state rather than the flags, so a request goes out only when a free speed-up
    /// still applies at click time.
    /// </summary>
    private void RequestFreeSpeedUp()
    {
        switch (_type)
        {
            case ProgressBarType.Build:
                {
                    BuildingInfo bInfo = Uinfo.Instance.Building;
                    P_BuildingTeamInfo btinfo = Uinfo.Instance.BuildingTeam.GetInfo(_buildingPos);
                    if (btinfo == null)
                    {
                        return;
                    }
                    // The construction speed-up tech's free speed-up comes before the other-free one
                    // when both apply.
                    if (btinfo.do_free && Uinfo.Instance.Tech.GetCurrentTech((int)TechType.ConstructingSpeedup) != null)
                    {
                        bInfo.BuildSpeedUpTechFree(btinfo, () =>
                        {
                            P_Tech tech = Uinfo.Instance.Tech.GetCurrentTech((int)TechType.ConstructingSpeedup);
                            int value = Cfg.Tech.GetTechData(tech.tid).tvalue;
                            MessageManager.Show(Lang.Get("免费加速{0}秒完毕"), value);
                        });
                    }
                    else if (btinfo.other_free >= 300)
                    {
                        bInfo.BuildSpeedUpOtherFree(btinfo, () =>
                        {
                            MessageManager.Show(Lang.Get("免费加速{0}秒完毕"), btinfo.other_free);
                            // Stores the refreshed entry so the other-free guard in
                            // SetProgressTime sees the new other_free value.
                            _currentBuildingTeamInfo = Uinfo.Instance.BuildingTeam.GetInfo(_buildingPos);
                        });
                    }
                    break;
                }
            // Mat, Tech and Soldier share the produce free speed-up request.
            case ProgressBarType.Mat:
            case ProgressBarType.Tech:
            case ProgressBarType.Soldier:
                {
                    // All produce types use the produce team's other-speed-up entry, and only
                    // entries with at least 300 seconds of other-free get a request; the message
                    // shows the amount from the captured item.
                    ProduceManager manager = Uinfo.Instance.Produce;
                    P_ProduceItem produceItem =
                        manager.GetProduceTeam(_buildingPos).GetOtherSpeedUpTeam();
                    if (produceItem == null)
                    {
                        return;
                    }
                    if (produceItem.other_free >= 300)
                    {
                        manager.ProduceSpeedUpFree(_buildingPos,
                            () =>
                            {
                                MessageManager.Show(
                                    Lang.Get("免费加速{0}秒完毕"),
                                    produceItem.other_free);
                            });
                    }
                    break;
                }
        }
    }
}
