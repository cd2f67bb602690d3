/*
 * Runs a city summary panel that slides in and out from the left and groups status rows into four
 * titled sections. Awake finds the panel, both buttons and ten rows by fixed child paths, then
 * sorts the rows into four section lists. Start registers the singleton, loads the speed-up
 * sprites, parks the panel hidden and off-screen, wires the buttons and initialises each row.
 * ShowItem and HideItem toggle single rows and then re-check which section titles should show.
 * CurrentTargetBuilding holds a building id whose clickable effect is removed, and the id reset to
 * 0, when the panel opens, any dialog shows or the City scene is left.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 建筑列表
/// </summary>
public class _CityOutline : JDBehaviour
{
    /// <summary>
    /// Filled in Start from the ObjectGroup on this same object; the two speed-up sprites are read
    /// from it.
    /// </summary>
    public ObjectGroup _objGroup;


    /// <summary>
    /// 加速按钮
    /// </summary>
    public static Sprite[] _btnSpeedUp;


    /// <summary>
    /// 当前的目标建筑
    /// </summary>
    public int CurrentTargetBuilding = 0;


    Button _btnOpen;
    Button _btnClose;

    /// <summary>
    /// Panel root moved by the tweens; it is kept inactive whenever it is fully hidden.
    /// </summary>
    Transform _main;


    _CityOutlineItem _normalBuildingTeam;           //普通建造队列
    _CityOutlineItem _bussinessBuildingTeam;        //商业建造队列
    _CityOutlineItem _autoBuildingTeam;             //自动建造队列
    _CityOutlineItem _taxResource;                  //税收资源总数

    _CityOutlineItem _techTeam;                     //工作效率研究队列

    _CityOutlineItem _soldierTeam1;                 //军营1生产队列
    _CityOutlineItem _soldierTeam2;                 //军营2生产队列
    _CityOutlineItem _soldierTeam3;                 //军营3生产队列
    _CityOutlineItem _defendShip;                   //要塞工厂防御舰船生产

    _CityOutlineItem _matProduce;                   //材料工厂生产

    Transform _partTitle1;                          //内政建筑
    Transform _partTitle2;                          //科研机构
    Transform _partTitle3;                          //军事设施
    Transform _partTitle4;                          //其它功能


    /// <summary>
    /// 0: 关闭    1: 打开
    /// </summary>
    int _openState = 0;

    /// <summary>
    /// Last slide tween; a running one is killed before a new one starts so two tweens never drive
    /// x at once.
    /// </summary>
    Tweener _tween;


    /// <summary>
    /// Set in Start, not Awake, so it stays null until this object's Start has run.
    /// </summary>
    public static _CityOutline Instance;


    /// <summary>
    /// Rows of each section, matched by index to _partTitle1 to _partTitle4 in CheckPartVisible.
    /// </summary>
    Transform[] _list1;
    Transform[] _list2;
    Transform[] _list3;
    Transform[] _list4;

    /// <summary>
    /// Local x positions; a full slide covers 645 units in 0.3 seconds.
    /// </summary>
    readonly int _openPosX = -75;
    readonly int _hidePosX = -720;
    readonly float _moveTime = 0.3f;


    /// <summary>
    /// Row paths carry a section digit first: 1xx internal affairs, 2xx research, 3xx military, 4xx
    /// other.
    /// </summary>
    public override void Awake()
    {
        _main = transform.Find("Main");
        _btnOpen = transform.FindButton("Button");
        _btnClose = transform.FindButton("Main/Button");

        _normalBuildingTeam = new _CityOutlineItem(transform.Find("Main/Layout/101"));
        _bussinessBuildingTeam = new _CityOutlineItem(transform.Find("Main/Layout/102"));
        _autoBuildingTeam = new _CityOutlineItem(transform.Find("Main/Layout/103"));
        _taxResource = new _CityOutlineItem(transform.Find("Main/Layout/104"));

        _techTeam = new _CityOutlineItem(transform.Find("Main/Layout/201"));

        _soldierTeam1 = new _CityOutlineItem(transform.Find("Main/Layout/301"));
        _soldierTeam2 = new _CityOutlineItem(transform.Find("Main/Layout/302"));
        _soldierTeam3 = new _CityOutlineItem(transform.Find("Main/Layout/303"));
        _defendShip = new _CityOutlineItem(transform.Find("Main/Layout/304"));

        _matProduce = new _CityOutlineItem(transform.Find("Main/Layout/401"));

        _partTitle1 = transform.Find("Main/Layout/List_01");
        _partTitle2 = transform.Find("Main/Layout/List_02");
        _partTitle3 = transform.Find("Main/Layout/List_03");
        _partTitle4 = transform.Find("Main/Layout/List_04");

        _list1 = new Transform[]
        {
         _normalBuildingTeam.transform,
         _bussinessBuildingTeam.transform,
         _autoBuildingTeam.transform,
         _taxResource.transform,
        };

        _list2 = new Transform[]
        {
         _techTeam.transform,
        };

        _list3 = new Transform[]
        {
         _soldierTeam1.transform,
         _soldierTeam2.transform,
         _soldierTeam3.transform,
         _defendShip.transform,
        };

        _list4 = new Transform[]
        {
         _matProduce.transform,
        };
    }


    /// <summary>
    /// Depends on Awake having already built every row item.
    /// </summary>
    public void Start()
    {
        Instance = this;
        _objGroup = transform.GetComponent<ObjectGroup>();

        _btnSpeedUp = new Sprite[]
        {
            _objGroup.Sprite("FreeSpeedUp"),
            _objGroup.Sprite("SpeedUp"),
        };

        // Starts hidden to match _openState 0, so the first OpenOutline plays a full slide.
        _main.localPosition = new Vector3(_hidePosX, 0, 0);
        _main.gameObject.SetActive(false);

        _btnOpen.onClick.AddListener(OpenOutline);
        _btnClose.onClick.AddListener(HideOutline);


        _normalBuildingTeam.InitBuildingTeam(0);
        _bussinessBuildingTeam.InitBuildingTeam(1);
        _autoBuildingTeam.InitAutoBuild();
        _taxResource.InitTaxCount();
        _techTeam.InitTechTime();
        _soldierTeam1.InitSoldierTime(1);
        _soldierTeam2.InitSoldierTime(2);
        _soldierTeam3.InitSoldierTime(3);
        _defendShip.InitShipyardState();
        _matProduce.InitMatTime();


        // Any dialog opening clears the highlighted target building.
        EventCenter.Instance.DialogShow.AddListener((Dialog dialog) =>
        {
            if (CurrentTargetBuilding != 0)
            {
                _BuildingManager.Instance.RemoveClickableEffect(CurrentTargetBuilding);
                CurrentTargetBuilding = 0;
            }
        });


        // Only leaving the City scene clears the target; other scene changes are ignored.
        EventCenter.Instance.SceneSwitch.AddListener((string oldScene, string newScene) =>
        {
            if (oldScene != "City")
            {
                return;
            }

            if (CurrentTargetBuilding != 0)
            {
                _BuildingManager.Instance.RemoveClickableEffect(CurrentTargetBuilding);
                CurrentTargetBuilding = 0;
            }
        });
    }


    /// <summary>
    /// Returns early when already open, so repeated clicks do not restart the slide.
    /// </summary>
    public void OpenOutline()
    {
        if (_openState == 1)
        {
            return;
        }

        _openState = 1;

        if (CurrentTargetBuilding != 0)
        {
            _BuildingManager.Instance.RemoveClickableEffect(CurrentTargetBuilding);
            CurrentTargetBuilding = 0;
        }

        if (_tween != null && _tween.IsPlaying())
        {
            _tween.Kill();
        }

        // Activated before the tween so the panel is visible for the whole slide.
        _main.gameObject.SetActive(true);
        // Duration scales with the distance left, e.g. from -720 it is 645/645*0.3 = 0.3s, and
        // from -397.5 after an interrupted hide it is 322.5/645*0.3 = 0.15s.
        float t = (_openPosX - _main.localPosition.x) / (_openPosX - _hidePosX) * _moveTime;
        _tween = _main.DOLocalMoveX(_openPosX, t);
    }


    public void HideOutline()
    {
        if (_openState == 0)
        {
            return;
        }

        _openState = 0;

        if (_tween != null && _tween.IsPlaying())
        {
            _tween.Kill();
        }

        // Mirror of the open timing, e.g. from -75 it is 645/645*0.3 = 0.3s.
        float t = (_main.localPosition.x - _hidePosX) / (_openPosX - _hidePosX) * _moveTime;
        // Deactivation waits for the slide to end; if OpenOutline kills this tween first, the
        // callback does not run and the panel stays active.
        _tween = _main.DOLocalMoveX(_hidePosX, t).OnComplete(() =>
        {
            _main.gameObject.SetActive(false);
        });
    }


    /// <summary>
    /// Hides one row, then refreshes the section titles so an emptied section loses its heading.
    /// </summary>
    public void HideItem(Transform t)
    {
        t.gameObject.SetActive(false);
        CheckPartVisible();
    }


    public void ShowItem(Transform t)
    {
        t.gameObject.SetActive(true);
        CheckPartVisible();
    }


    /// <summary>
    /// Each section title is shown only when at least one of its rows is active by its own flag
    /// (activeSelf). The nested blocks only scope the variables, and each section is checked on its
    /// own.
    /// </summary>
    void CheckPartVisible()
    {
        bool _isActive = false;

        foreach (var v in _list1)
        {
            if (v.gameObject.activeSelf)
            {
                _isActive = true;
                break;
            }
        }

        _partTitle1.gameObject.SetActive(_isActive);

        {
            bool _isActive2 = false;

            foreach (var v in _list2)
            {
                if (v.gameObject.activeSelf)
                {
                    _isActive2 = true;
                    break;
                }
            }

            _partTitle2.gameObject.SetActive(_isActive2);

            {
                bool _isActive3 = false;

                foreach (var v in _list3)
                {
                    if (v.gameObject.activeSelf)
                    {
                        _isActive3 = true;
                        break;
                    }
                }

                _partTitle3.gameObject.SetActive(_isActive3);

                {
                    bool _isActive4 = false;

                    foreach (var v in _list4)
                    {
                        if (v.gameObject.activeSelf)
                        {
                            _isActive4 = true;
                            break;
                        }
                    }

                    _partTitle4.gameObject.SetActive(_isActive4);
                }
            }
        }
    }



}
