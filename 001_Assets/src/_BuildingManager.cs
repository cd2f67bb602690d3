/*
 * Builds and drives the city's building layer, one BuildingItem per building position, and keeps
 * each building's UI in step with player data. Construction takes the scene root and looks up the
 * building, resource-field and UI transforms; Start must then be called to create every
 * BuildingItem with its background, level text and progress bar, apply the unlock state from Uinfo
 * and subscribe to EventCenter. Construction events and server pushes are routed to the matching
 * item through FindBuildingItem, which looks it up by position. RefreshTaxIcon reranks the metal,
 * crystal and energy fields whenever tax info or active buildings change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// 建筑模块的管理类
/// </summary>
public class _BuildingManager
{
    /// <summary>
    /// Player level at which the ship action object is switched on; checked at Start and again on
    /// every PlayerLvUp.
    /// </summary>
    private const int ShipActionEnableLevel = 10;
    #region 建筑模块的引用

    [SerializeField]
    [Tooltip("所有非资源田建筑")]
    private Transform _buildingRoot;
    [SerializeField]
    [Tooltip("所有金属资源田")]
    private Transform _metalFields;
    [SerializeField]
    [Tooltip("所有晶体资源田")]
    public Transform CrystalFields;
    [SerializeField]
    [Tooltip("所有能源资源田")]
    public Transform EnergyFields;
    [SerializeField]
    [Tooltip("所有建筑UI的根节点")]
    public Transform BuildingUIRoot;

    [SerializeField]
    private GameObject _shipAction;
    #endregion

    /// 单例
    public static _BuildingManager Instance = null;

    /// <summary>
    /// Scene root passed to the constructor; InitRef resolves every other reference from it.
    /// </summary>
    private Transform transform;

    public _BuildingDetail MetalBuildingDetail;
    public _BuildingDetail CrystalBuildingDetail;
    public _BuildingDetail EnergyBuildingDetail;

    #region 根节点

    private Transform _tipRoot;
    /// <summary>
    /// Lazily looked up under BuildingUIRoot on first read and then cached, so BuildingUIRoot must
    /// already be set, which the constructor does through InitRef.
    /// </summary>
    public Transform TipRoot
    {
        get
        {
            if (_tipRoot == null)
            {
                _tipRoot = BuildingUIRoot.FindChild("TipRoot");
            }
            return _tipRoot;
        }
    }
    private Transform _detailNameRoot;
    public Transform DetailNameRoot
    {
        get
        {
            if (_detailNameRoot == null)
            {
                _detailNameRoot = BuildingUIRoot.FindChild("DetailNameRoot");
            }
            return _detailNameRoot;
        }
    }
    private Transform _detailNameBgRoot;
    public Transform DetailNameBgRoot
    {
        get
        {
            if (_detailNameBgRoot == null)
            {
                _detailNameBgRoot = BuildingUIRoot.FindChild("DetailNameBgRoot");
            }
            return _detailNameBgRoot;
        }
    }
    private Transform _resTipRoot;
    public Transform ResTipRoot
    {
        get
        {
            if (_resTipRoot == null)
            {
                _resTipRoot = BuildingUIRoot.FindChild("ResTipRoot");
            }
            return _resTipRoot;
        }
    }
    /// <summary>
    /// Set on each AddToBuildingList call and used as parents for that building's cloned
    /// background, level and progress-bar UI.
    /// </summary>
    public Transform _bgRoot { get; private set; }
    public Transform _lvRoot { get; private set; }
    public Transform _barRoot { get; private set; }
    #endregion
    /// <summary>
    /// Keyed by building position, not building type; filled only by AddToBuildingList, where a
    /// repeated position makes Dictionary.Add throw.
    /// </summary>
    private readonly Dictionary<int, BuildingItem> _buildings = new Dictionary<int, BuildingItem>(64);

    #region Public Method
    /// 获取建筑升级所需时间
    public int GetBuildingNeedTime(int buildingType, int lv)
    {
        return Cfg.Building.GetData(buildingType, lv).need_time;
    }

    /// 检查建筑是否能升级， 是对当前操作的检查
    public bool CanConstruct(int buildingPos, int buildingLv)
    {
        //已经在建造队列中，不能再升级了。
        if (!Cfg.Building.CanLvUp(buildingPos))
        {
            return false;
        }

        //当前建筑已经到顶
        var buildingType = Cfg.Building.GetBuildingTypeByPos(buildingPos);
        var maxLv = Cfg.Building.GetMaxBuildingLv(buildingType);
        if (buildingLv >= maxLv)
        {
            return false;
        }

        var info = Uinfo.Instance.Building.GetBuildingInfo(buildingPos);
        var nextLvData = Cfg.Building.GetData(info.building_type, info.building_level + 1);
        //玩家等级和主城等级都达到条件
        return Uinfo.Instance.Player.Info.ulevel >= nextLvData.need_user_lv && Uinfo.Instance.Building.GetMainLv() >= nextLvData.need_main_lv;
    }
    #endregion

    /// <summary>
    /// Not a MonoBehaviour, so this runs only when its owner calls it. It must come before any
    /// event handling, because every handler looks items up in _buildings.
    /// </summary>
    public void Start()
    {
        AddToBuildingList(_buildingRoot);
        AddToBuildingList(_metalFields);
        AddToBuildingList(CrystalFields);
        AddToBuildingList(EnergyFields);
        var infos = Uinfo.Instance.Building.Infos;
        for (var i = 0; i < infos.Count; i++)
        {
            var info = infos[i];
            // Every position reported in Uinfo must have a scene object under one of the four
            // roots; otherwise the indexer throws KeyNotFoundException.
            var item = _buildings[info.building_pos];
            // The GameObject active state and the item's own OnSetActive hook are both set from
            // is_unlock, which only counts as unlocked when it equals 1.
            item.Root.SetActive(info.is_unlock == 1);
            item.OnSetActive(info.is_unlock == 1);
            item.UpdateLockIconByLv(info.building_level);
            item.Start();
        }
        RefreshTaxIcon();
        InitEventListeners();
        UpdateShipActionEnable();
    }

    public void OnDestroy()
    {
        Instance = null;
    }
    private void InitEventListeners()
    {
        var eventCenter = EventCenter.Instance;
        eventCenter.ConstructingStart.AddListener(OnConstructingStart);
        eventCenter.ConstructingTimeUpdate.AddListener(OnConstructingTimeUpdate);
        eventCenter.ConstructingFinish.AddListener(OnConstructingFinish);
        eventCenter.ChangeFreeState.AddListener(OnChangeFreeState);
        eventCenter.UpdateTaxInfo.AddListener(RefreshTaxIcon);
        // A newly active building with a position above 100 may change the set of fields that
        // RefreshTaxIcon ranks, so the icons are recomputed.
        eventCenter.OnBuildingActive.AddListener(delegate(int pos)

        {
            if (pos > 100)
            {
                RefreshTaxIcon();

            }
        });
        // This is a second listener on ConstructingFinish, added after OnConstructingFinish. It
        // recomputes tax icons only when building_type is 3 or less.
        eventCenter.ConstructingFinish.AddListener(delegate(P_BuildingTeamInfo info)
        {
            if (info.building_type > 3)
            {
                return;
            }
            RefreshTaxIcon();
        });
        eventCenter.PlayerLvUp.AddListener(UpdateShipActionEnable);
        eventCenter.Push.AddListener(OnPushBuildingUnlock);
        eventCenter.Push.AddListener(OnPushSpeedUpRefresh);
    }

    /// <summary>
    /// Handles server pushes by opcode. Each case first reloads the affected data from the server
    /// and then resets the progress-bar button in its callback, so the button reflects the
    /// refreshed data.
    /// </summary>
    private void OnPushSpeedUpRefresh(int opcode, string data)
    {
        switch (opcode)
        {
            // Reloads the building team and resets the progress-bar button on every building.
            case 2056:
                Uinfo.Instance.BuildingTeam.Refresh(() =>
                {
                    foreach (var item in _buildings.Values)
                    {
                        item.BuildingUi.progressBar.SetButton();
                    }
                });
                break;
            // Reloads the three soldier queues independently; each callback touches only its own
            // robot factory's bar.
            case 2058:
                Uinfo.Instance.Produce.Soldier1.Refresh(() =>
                {
                    _buildings[BuildingTypes.RobotFactory1].BuildingUi.progressBar.SetButton();
                });
                Uinfo.Instance.Produce.Soldier2.Refresh(() =>
                {
                    _buildings[BuildingTypes.RobotFactory2].BuildingUi.progressBar.SetButton();
                });
                Uinfo.Instance.Produce.Soldier3.Refresh(() =>
                {
                    _buildings[BuildingTypes.RobotFactory3].BuildingUi.progressBar.SetButton();
                });
                break;
            // Reloads the tech queue and resets only the tech center's bar.
            case 2057:
                Uinfo.Instance.Produce.Tech.Refresh(() =>
                {
                    _buildings[BuildingTypes.TechCenter].BuildingUi.progressBar.SetButton();
                });
                break;
        }
    }

    private void OnPushBuildingUnlock(int opcode, string data)
    {
        if (opcode != 2027)
        {
            return;
        }
        // The data is a comma-separated list of positions, e.g. "101,102" gives two unlocks. An
        // empty string splits into one empty element, which is caught below.
        var posList = data.Split(',');
        if (posList[0] == "")
        {
            return;
        }
        // The items are unlocked only after Building.Refresh completes, so OnBuildingUnlock sees
        // the updated building info.
        Uinfo.Instance.Building.Refresh(delegate
        {
            for (var i = 0; i < posList.Length; i++)
            {
                var pos = Convert.ToInt32(posList[i]);
                _buildings[pos].OnBuildingUnlock();
            }
        });
    }

    /// 通过buildingPos寻找唯一的BuildingItem
    public BuildingItem FindBuildingItem(int buildingPos)
    {
        BuildingItem item = null;
        _buildings.TryGetValue(buildingPos, out item);
        if (item == null)
        {
            throw new Exception("Can't find the buildingItem, buildingPos = " + buildingPos);
        }
        return item;
    }
    /// 当建筑升级完毕后。
    private void OnConstructingFinish(P_BuildingTeamInfo info)
    {
        var item = FindBuildingItem(info.building_pos);
        item.OnConstructingFinish(info);
        MessageManager.Show(Lang.Get("Lv.{0}{1}升级完成!"), info.building_level, Cfg.Building.GetBuildingName(info.building_pos));
    }
    private void OnChangeFreeState(P_BuildingTeamInfo info)
    {
        var item = FindBuildingItem(info.building_pos);
        item.OnConstructingFreeState(info.building_pos);
    }
    private void OnConstructingTimeUpdate(P_BuildingTeamInfo info)
    {
        var item = FindBuildingItem(info.building_pos);
        item.OnConstructingTimeUpdate(info);
    }
    private void OnConstructingStart(P_BuildingTeamInfo info)
    {
        var item = FindBuildingItem(info.building_pos);
        item.OnConstructingStart(info);
    }

    /// <summary>
    /// Hides the ship action below ShipActionEnableLevel; e.g. player level 9 hides it and level 10
    /// shows it.
    /// </summary>
    private void UpdateShipActionEnable()
    {
        _shipAction.SetActive(Uinfo.Instance.Player.Info.ulevel >= ShipActionEnableLevel);
    }

    /// <summary>
    /// Only resolves scene references; no items exist until Start runs.
    /// </summary>
    public _BuildingManager(Transform transform)
    {
        this.transform = transform;
        InitRef();
    }

    private void InitRef()
    {
        var scene = transform.Find("Scene");
        _buildingRoot = scene.Find("MainBuildings");
        _metalFields = scene.Find("MetalFields");
        CrystalFields = scene.Find("CrystalFields");
        EnergyFields = scene.Find("EnergyFields");

        BuildingUIRoot = transform.Find("UI/CityBuildingUI");

        // Uses the project's generic Find extension with a true flag to locate the ship prefab
        // under ShipAction.
        _shipAction = transform.Find<Transform>("ShipAction/PFB_Ship_action", true).gameObject;
    }

    /// 添加一些建筑到建筑列表来初始化
    private void AddToBuildingList(Transform fields)
    {
        var num = fields.childCount;
        _bgRoot = BuildingUIRoot.FindChild("BgRoot");
        _lvRoot = BuildingUIRoot.FindChild("LvRoot");
        _barRoot = BuildingUIRoot.FindChild("BarRoot");

        var buildingUiLv = JDResources.Load<GameObject>("pfb_BuildingUILv");
        var buildingUiBg = JDResources.Load<GameObject>("pfb_BuildingUIBg");
        var barGo = JDResources.Load<GameObject>("pfb_loadingProduceBar");

        for (var i = 0; i < num; i++)
        {
            var buildingTranform = fields.GetChild(i).gameObject;
            //格式是None001
            var name = buildingTranform.name.Substring(buildingTranform.name.Length - 3);
            var buildingPos = Convert.ToInt32(name);

            // The clickable model is taken to be the first child of the first child of the
            // building object.
            var model = buildingTranform.transform.GetChild(0).GetChild(0).gameObject;
            var clickable = model.AddComponent<_ModelClickable>();

            var item = new BuildingItem(model.transform, clickable)
            {
                Root = buildingTranform,
                BuildingPos = buildingPos,
                BuildingType = Cfg.Building.GetBuildingTypeByPos(buildingPos)
            };

            //背景
            var bg = Object.Instantiate(buildingUiBg);
            bg.transform.SetParent(_bgRoot, false);
            item.BuildingUi = new _BuildingUI(bg.transform) { Bg = bg.GetComponentInChildren<Image>() };
            InitUiPosition(buildingTranform.transform, bg.transform, buildingPos);

            //前面的等级显示
            var lv = Object.Instantiate(buildingUiLv);
            lv.transform.SetParent(_lvRoot, false);
            item.BuildingUi.TextLv = lv.GetComponentInChildren<Text>();
            // The level text starts empty, and both the building and its UI start hidden; Start
            // activates the unlocked ones afterwards.
            item.BuildingUi.TextLv.text = "";
            InitUiPosition(buildingTranform.transform, lv.transform, buildingPos);

            var progressBarGo = Object.Instantiate(barGo);
            progressBarGo.transform.SetParent(_barRoot, false);
            item.BuildingUi.progressBar = new BuildingProgressBar(progressBarGo.transform, buildingPos, item.BuildingUi);
            item.BuildingUi.progressBar.SetPosition(item.transform);

            buildingTranform.SetActive(false);
            item.BuildingUi.SetVisible(false);
            _buildings.Add(buildingPos, item);
        }
    }

    /// <summary>
    /// Extra UI offsets by building type. Types not listed get Vector3.zero from TryGetValue, so
    /// their UI sits at the building's local position plus the prefab offset.
    /// </summary>
    private readonly static Dictionary<int, UnityEngine.Vector3> _uiPositionMap = new Dictionary<int, Vector3>()
    {
        {10, new Vector3(0,-2.1f,0)},
        {8, new Vector3(0,-2.1f,0)},
        {7, new Vector3(0,-2.1f,0)},
        //炮塔
        {33, new Vector3(0,-2.1f,0)},
        {32, new Vector3(0,-2.1f,0)},
        {31, new Vector3(0,-2.1f,0)},
        //兵工厂
        {21, new Vector3(0,-2.1f,0)},
        {22, new Vector3(0,-2.1f,0)},
        {23, new Vector3(0,-2.1f,0)},
        //铁匠铺
        {9, new Vector3(0,-2.1f,0)},
        //实验室
        {6, new Vector3(0,-2.1f,0)},
        //镶嵌所
        {28, new Vector3(0,-2.1f,0)},
        //城墙
        {2, new Vector3(0,-2.1f,0)},
        //仓库
        {1, new Vector3(0,-2.1f,0)},
        //城主府
        {3, new Vector3(0,-2.1f,0)}
    };
    /// 初始化部分建筑UI的位置
    private void InitUiPosition(Transform building, Transform t, int buildingPos)
    {
        var buildingType = Cfg.Building.GetBuildingTypeByPos(buildingPos);
        Vector3 v;
        _uiPositionMap.TryGetValue(buildingType, out v);
        // Added with += so the prefab's own local position is kept. For example, with a prefab at
        // (0,0,0), a building at (5,0,3) and type 1, the result is (5,-2.1,3).
        t.localPosition += building.localPosition + v;
    }


    #region 资源田显示提示
    /// 对资源田显示花花，并根据现阶段福利比较推荐情况
    private void RefreshTaxIcon()
    {
        var metal = new List<BuildingItem>();
        var crystal = new List<BuildingItem>();
        var energy = new List<BuildingItem>();
        foreach (var buildingItem in _buildings.Values)
        {
            // Despite the variable name, this skips buildings that are not active, whatever their
            // type.
            var isResField = !Uinfo.Instance.Building.IsBuildingActive(buildingItem.BuildingPos);
            if (isResField)
            {
                continue;
            }
            if (buildingItem.BuildingType == (int)BuildingType.金属矿)
            {
                metal.Add(buildingItem);
            }
            else if (buildingItem.BuildingType == (int)BuildingType.晶体矿)
            {
                crystal.Add(buildingItem);
            }
            else if (buildingItem.BuildingType == (int)BuildingType.能源矿)
            {
                energy.Add(buildingItem);
            }
        }

        metal.Sort(ResFieldSortRule);
        crystal.Sort(ResFieldSortRule);
        energy.Sort(ResFieldSortRule);

        ResFieldProcess(metal);
        ResFieldProcess(crystal);
        ResFieldProcess(energy);
    }



    /// <summary>
    /// Assigns icons in list order, which is level-descending, from the free tax count. When
    /// free_count equals MaxTaxCount, every field is marked Full. Otherwise the first (free_count -
    /// count) fields, if positive, are Full, the rest up to free_count are Half and the remainder
    /// are hidden. For example, with 4 fields and a free count of 6, fields 0-1 are Full and 2-3
    /// are Half; with 5 fields and a free count of 3, fields 0-2 are Half and 3-4 are hidden.
    /// </summary>
    private void ResFieldProcess(List<BuildingItem> items)
    {
        var count = items.Count;
        var taxCount = Uinfo.Instance.Res.TaxInfo.free_count;
        var goldPlanStart = taxCount > count ? taxCount - count : 0;
        if (taxCount == Uinfo.Instance.Res.MaxTaxCount)
        {
            foreach (var item in items)
            {
                item.ShowResTipIcon(ResTipIconType.Full);
            }
            return;
        }
        for (var i = 0; i < count; i++)
        {
            var item = items[i];
            if (i < goldPlanStart)
            {
                item.ShowResTipIcon(ResTipIconType.Full);
            }
            else if (i < taxCount)
            {
                item.ShowResTipIcon(ResTipIconType.Half);
            }
            else
            {
                item.HideResTipIcon(false);
            }
        }
    }

    /// <summary>
    /// Sorts by current level, highest first. Equal levels compare as 0, and List.Sort is unstable,
    /// so the order of tied fields is not fixed.
    /// </summary>
    private int ResFieldSortRule(BuildingItem a, BuildingItem b)
    {
        var alv = Uinfo.Instance.Building.GetBuildingLv(a.BuildingPos);
        var blv = Uinfo.Instance.Building.GetBuildingLv(b.BuildingPos);

        if (alv > blv)
        {
            return -1;
        }
        if (blv > alv)
        {
            return 1;
        }
        return 0;
    }
    #endregion

    public void OpenBuilding(int buildingPos, int toTab = -1)
    {
        FindBuildingItem(buildingPos).OnClick(toTab);
    }

    public GameObject FindBuildingGameObject(int buildingPos)
    {
        var item = FindBuildingItem(buildingPos);
        return item.transform.gameObject;
    }

    public void ShowClickableEffect(int buildingPos)
    {
        var item = FindBuildingItem(buildingPos);
        item.OnShowClickableEffect();
    }
    public void RemoveClickableEffect(int buildingPos)
    {

        var item = FindBuildingItem(buildingPos);
        item.OnRemoveClickableEffect();
    }

    /// <summary>
    /// Resource fields are reduced to the first field of their hundred, e.g. 205 becomes 2 * 100 +
    /// 1 = 201, so every field of a group shares that field's render camera.
    /// </summary>
    public Camera FindBuildingRtCamera(int buildingPos)
    {
        BuildingItem item;
        //想忽略具体的资源田编号，才有下面的这一句
        if (Cfg.Building.IsResField(buildingPos))
        {
            item = FindBuildingItem(buildingPos / 100 * 100 + 1);
        }
        else
        {
            item = FindBuildingItem(buildingPos);
        }
        return item.CameraRt;
    }

    /// <summary>
    /// Creates the manager only if none exists; OnDestroy clears Instance so a later call can
    /// create a fresh one.
    /// </summary>
    public static void CreateInstance(Transform transform)
    {
        if (Instance == null)
        {
            Instance = new _BuildingManager(transform);
        }
    }
}

#region 其他类
/// <summary>
/// Per-building UI bundle filled in by AddToBuildingList; TextLv and Bg must be assigned before
/// SetVisible is called.
/// </summary>
public class _BuildingUI
{
    public Text TextLv;
    public BuildingProgressBar progressBar;
    public Transform transform { get; private set; }
    public Image Bg;

    public _resTipIcon resTip;
    public _BuildingUI(Transform t)
    {
        transform = t;
    }

    /// <summary>
    /// Toggles only the level text and the background; the progress bar and the resource tip are
    /// left unchanged.
    /// </summary>
    public void SetVisible(bool visible)
    {
        TextLv.gameObject.SetActive(visible);
        Bg.gameObject.SetActive(visible);
    }
}
#endregion
