/*
 * Drives one city building's presence in the scene. Its click source opens the dialog matching the
 * building's position, or sends the first-time unlock request. It also listens on the shared
 * EventCenter for construction, production and tip events, and ignores events for other positions.
 * Start must run before most handlers: it sets the level label, the upgrade effect child and the
 * _tipsPos anchor used by the progress bar and tip icons, and it registers the listeners. The lock
 * icon, detail name labels, tip icon and resource tip are built lazily from prefabs, then toggled
 * or reused.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// This is a plain C# class, not a component. The owner passes in the model transform and click
/// source, and sets BuildingUi, Root, BuildingPos and BuildingType before calling Start. Start
/// throws without BuildingUi, and its type-based listeners depend on BuildingType.
/// </summary>
public sealed class BuildingItem {

    [HideInInspector]
    public int BuildingPos {get; set;} // 如果Building是不可移动建筑类型，那么buildingPos=0，如果是可移动建筑类型buildingPos=[1|4], 0是起始
    public string BuildingName {get; private set;}
	/// <summary>
	/// Chooses the collider offset for the anchor, the tip sprite, which tip listeners are added
	/// and what a tip click does. Values 1 to 3 also mark resource buildings, which share detail
	/// labels and are the only ones that get resource tips.
	/// </summary>
	public int BuildingType{get; set;}  // 如果buildingType中的类型为1-8时，表示不可移动建筑类型(资源基地，军区)，其余的为移动建筑类型
    public _BuildingUI BuildingUi;
    public GameObject Root {get; set;}
    /// <summary>
    /// Transform of the clickable model. Its grandparent supplies the RtCamera child and the base
    /// position for _tipsPos.
    /// </summary>
    public Transform transform {get; set;}

    private static Canvas _uiCanvas;
    private _CityTouchMove _touchMove;
    private bool _hitUi = false;
    public Camera CameraRt;
    /// <summary>
    /// Created on the first OnShowClickableEffect call and then reused through ShowEffect and
    /// HideEffect.
    /// </summary>
    private EffectClickableBuilding _clickableEffect = null;
    /// <summary>
    /// Child of Root named PFB_City_upgrade, found in Start. When it is null, all the build-effect
    /// methods do nothing.
    /// </summary>
    private Transform _upgradeEffect;
    /// <summary>
    /// Time.time of the last ShowUnderBuildEffect call. HideUnderBuildEffect's delayed check
    /// deactivates the effect only when 10 seconds have passed since this stamp.
    /// </summary>
    private float _tsEffect = 0;
    //图标提示信息
    private GameObject _tipUI;
    /// <summary>
    /// Maps BuildingType to the sprite path for the generic tip icon. For types not listed,
    /// TryGetValue yields null, so the prefab keeps its default sprite.
    /// </summary>
    private readonly Dictionary<int, string> TypeIconTable = new Dictionary<int, string> {
        { 7, "Icon/icon_171" },
        { 28, "Button/btn_240" },
        { 6, "Button/btn_236"},
        { 21, "Button/btn_237" },
        { 22, "Button/btn_237" },
        { 23, "Button/btn_237" },
        { 8, "Button/btn_254" }
    };
    private GameObject _shipyardTipUI;

    //资源提示
    private _resTipIcon _resTipUI;
    /// <summary>
    /// Start is also called from OnBuildingUnlock; this flag stops listeners from being registered
    /// a second time.
    /// </summary>
    private bool _hasStarted;
    /// <summary>
    /// World anchor above the building, computed in Start from the BoxCollider. It stays
    /// Vector3.zero when there is no collider. Tip and resource-tip icons created later are placed
    /// here.
    /// </summary>
    Vector3 _tipsPos;
    Canvas _buildingUiRoot;
    _BuildingDetail _buildingDetail;
    _BuildingLock _buildingLock;
    /// <summary>
    /// Finished production entry found by CheckProduceTip. OnClickTip reads its id and pid when
    /// harvesting, and the harvest callback clears it.
    /// </summary>
    P_ProduceItem _produceItemInfo;
    /// <summary>
    /// Set on the first time-update tick so progressBar.SetButton runs once per build or production
    /// run. The finish handlers reset it.
    /// </summary>
    bool _hasUpdate = false;
    /// <summary>
    /// Mall page that the type-7 tip opens; CheckShipFactoryTip chooses it.
    /// </summary>
    int _MallTab;

    /// <summary>
    /// Subscribes to the click source at construction, before Start. OnMouseUpAsButton then filters
    /// clicks by the active scene.
    /// </summary>
    public BuildingItem(Transform transform, _ModelClickable co) {
        this.transform = transform;
        co.OnClick += OnMouseUpAsButton;
    }

    public void Start () {
        if (_hasStarted) {
            return;
        }

        if (BuildingUi == null) {
            throw new System.Exception("BuildingUI is null, buildingPos = " + BuildingPos);
        }

		// RtCamera is looked up two levels above the model. CameraRt stays unset when that child
		// does not exist.
		Transform rtCamera_t = transform.parent.parent.Find("RtCamera");
		if (rtCamera_t)
			CameraRt = rtCamera_t.GetComponent<Camera>();

        BuildingName = Cfg.Building.GetBuildingName(BuildingType);
        int lv = Uinfo.Instance.Building.GetBuildingLv(BuildingPos);
        RefreshBuildingName(lv);

        _upgradeEffect = Root.transform.FindChild("PFB_City_upgrade");

        BoxCollider boxCollider = transform.GetComponent<BoxCollider>();
        if (boxCollider != null) {
            float to_top_offset;
            float to_x_offset, to_z_offset;

            // Lifts the anchor toward the collider top: half the bounds height plus the center's
            // y, minus 0.6. For example, height 10 with center y 1 gives 5 + 1 - 0.6 = 5.4.
            to_top_offset = boxCollider.bounds.size.y / 2.0f + boxCollider.center.y - 0.6f;

            to_x_offset = 0;
            to_z_offset = 0;
            // 不同的建筑类型，显示不同的偏移量
            switch (BuildingType) {
                case 1:
                    // Type 1 shifts left by a seventh of the width plus the center x. For example,
                    // width 14 with center x 0 gives -2. Type 28 applies the same rule on z.
                    to_x_offset = -boxCollider.bounds.size.x / 7.0f + boxCollider.center.x;
                    break;
                case 8:
                    to_top_offset -= 3.0f;
                    break;
                case 28:
                    to_z_offset = -boxCollider.bounds.size.z / 7.0f + boxCollider.center.z;
                    break;
            }

             // The offset is added to the grandparent's position, not to the collider's own
             // transform.
             _tipsPos = transform.parent.parent.position + new Vector3(to_x_offset, to_top_offset, to_z_offset);
        }
        // Runs even without a collider, in which case the progress bar receives Vector3.zero.
        BuildingUi.progressBar.SetBuildingBoxPos(_tipsPos);

        // One broadcast flag switches between showing the name labels and restoring the normal
        // building UI.
        EventCenter.Instance.UpdateBuildingDetailName.AddListener((bool show) => {
            if (show == true)
            {
                ShowDetailNameIcon();
            }
            else
            {
                RemoveDetailNameIcon();
            }
        });
        // Production listeners are added for every building type; each handler filters by
        // building_pos itself.
        EventCenter.Instance.ProduceStart.AddListener(OnProduceStart);
        EventCenter.Instance.ProduceTimeUpdate.AddListener(OnProduceTimeUpdate);
        EventCenter.Instance.ProduceFinish.AddListener(OnProduceFinish);
        // Which tip listeners are added depends on BuildingType, so that field must already be set
        // here.
        InitTipListeners();
        _touchMove = _CityTouchMove.Instance;
        Debug.Assert(_touchMove != null, "");

        _hasStarted = true;
    }

    public void OnSetActive(bool isActive) {
		BuildingUi.SetVisible(isActive);
    }

    void RefreshBuildingName(int buildingLv) {
        BuildingUi.TextLv.text = buildingLv.ToString();
    }

    /// <summary>
    /// Clicks outside the City scene are ignored. Otherwise a UI sound plays when Game exists, and
    /// OnClick runs with the default tab.
    /// </summary>
    void OnMouseUpAsButton () {
        if (SceneManager.GetActiveScene().name != "City") {
            return;
        }
        if (Game.Instance != null) {
            Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 10, 1.0f, 0, 1.0f, true);
        }
        OnClick();
    }
	
	/// <summary>
	/// Construction events reach every building, so this returns unless the info's building_pos
	/// matches this one.
	/// </summary>
	internal void OnConstructingStart(P_BuildingTeamInfo info)
	{
		if (info.building_pos != BuildingPos) {
			return;
		}
        BuildingUi.progressBar.SetPosition(transform);
        BuildingUi.progressBar.SetProgressTime(info, ProgressBarType.Build);
        BuildingUi.progressBar.SetButton(info.building_pos);
        ShowUnderBuildEffect();
	}
	
	internal void OnConstructingFinish(P_BuildingTeamInfo info) {
        if (BuildingUi == null) {
            throw new System.Exception("Can't find the _buildingUi component, buildingPos = " + BuildingPos);
        }

        if (info.building_pos != BuildingPos) {
            return;
        }
        // Writes the finished level into the building info returned by Uinfo. The label and lock
        // icon are then refreshed from the same value, so a level above zero removes the lock.
        P_BuildingInfo _buildingInfo = Uinfo.Instance.Building.GetBuildingInfo(BuildingPos);
        _buildingInfo.building_level = info.building_level;
        RefreshBuildingName(info.building_level);
        UpdateLockIconByLv(info.building_level);
        // Finishing the type-8 building rechecks whether its repair tip should show.
        if (info.building_type == 8)
        {
            CheckShipShipyardTip();
        }
        BuildingUi.progressBar.SetButton(info.building_pos);
        BuildingUi.progressBar.SetProgressFinish(BuildingUi);
        // Reset so the first time update of the next construction sets up the button again.
        _hasUpdate = false;
        // Particles stop now; the effect object is deactivated only by the delayed check inside
        // HideUnderBuildEffect.
        HideUnderBuildEffect();
    }

    internal void OnConstructingFreeState(int building_pos) {
        if (BuildingUi == null) {
            throw new System.Exception("Can't find the _buildingUi component, buildingPos = " + BuildingPos);
        }

        if (building_pos != BuildingPos) {
            return;
        }

        BuildingUi.progressBar.SetButton(building_pos);
    }

	/// <summary>
	/// Applies the info to this building's bar without comparing building_pos. While a tip icon is
	/// visible, type 7 hides the whole building UI and stops here, while type 8 hides the tip and
	/// goes on to show progress.
	/// </summary>
	internal void OnConstructingTimeUpdate(P_BuildingTeamInfo info) {
        if (HasTipIcon())
        {
            if (info.building_type == 7)
            {
                BuildingUi.SetVisible(false);
                return;
            }
            else if (info.building_type == 8)
            {
                HideTipIcon();
            }
        }
		BuildingUi.progressBar.SetProgressTime(info, ProgressBarType.Build);
        ShowUnderBuildEffect();

        // Only the first tick of a run sets up the button; later ticks just move the bar.
        if (_hasUpdate == false)
        {
            BuildingUi.progressBar.SetButton(info.building_pos);
            _hasUpdate = true;
        }
	}
	
	/// <summary>
	/// Maps ProduceType to the matching bar type and ignores other produce types. The bar is only
	/// set when a building team info exists for this position.
	/// </summary>
	internal void OnProduceStart(ProduceType type, P_ProduceItem itemInfo) {
		if (itemInfo.building_pos != BuildingPos) {
			return;
		}
		ProgressBarType progressType;
		if (type == ProduceType.Mat) {
			progressType = ProgressBarType.Mat;
		} else if (type == ProduceType.Tech) {
			progressType = ProgressBarType.Tech;
		} else if (type == ProduceType.Soldier) {
			progressType = ProgressBarType.Soldier;
		} else {return;}
		P_BuildingTeamInfo teamInfo = Uinfo.Instance.BuildingTeam.GetInfo(BuildingPos);
		if (teamInfo != null) {
			BuildingUi.progressBar.SetProgressTime(itemInfo, BuildingUi, progressType);
			BuildingUi.progressBar.SetButton();
		}
	}

	internal void OnProduceTimeUpdate(ProduceType type, P_ProduceItem itemInfo) {
		if (itemInfo.building_pos != BuildingPos) {
			return;
		}
		// A visible tip icon takes priority: the building UI is hidden and no progress is drawn.
		if (HasTipIcon())
		{
			BuildingUi.SetVisible(false);
			return;
		}
		ProgressBarType progressType;
		if (type == ProduceType.Mat) {
			progressType = ProgressBarType.Mat;
		} else if (type == ProduceType.Tech) {
			progressType = ProgressBarType.Tech;
		} else if (type == ProduceType.Soldier) {
			progressType = ProgressBarType.Soldier;
		} else {
			return;
		}
		BuildingUi.progressBar.SetProgressTime(itemInfo, BuildingUi, progressType);

		if (_hasUpdate == false)
		{
			BuildingUi.progressBar.SetButton(itemInfo.building_pos);
			_hasUpdate = true;
		}
	}
	
	internal void OnProduceFinish(ProduceType type, P_ProduceItem itemInfo)
	{
		if (itemInfo.building_pos != BuildingPos)
		{
			return;
		}

		_hasUpdate = false;// 防止append
		// No type check is done here, so a finish of any ProduceType at this position ends the
		// bar.
		BuildingUi.progressBar.SetProgressFinish(BuildingUi);
	}
    
	/// <summary>
	/// Root and UI visibility follow is_unlock == 1. The level label and lock icon are refreshed,
	/// and then Start runs, which does nothing if it has already run.
	/// </summary>
	internal void OnBuildingUnlock() {
        if (BuildingUi == null) {
            throw new System.Exception("Can't find the _buildingUi component, buildingPos = " + BuildingPos);
        }
        P_BuildingInfo building_info = Uinfo.Instance.Building.GetBuildingInfo(BuildingPos);
        Root.SetActive(building_info.is_unlock == 1);
        OnSetActive(building_info.is_unlock == 1);

        int lv = building_info.building_level;
        RefreshBuildingName(lv);
        UpdateLockIconByLv(lv);
        Start();
    }

    /// <summary>
    /// Called after the unlockBuilding reply. UpdateLockIconByLv removes the lock once the level is
    /// no longer 0.
    /// </summary>
    internal void OnBuildingFirstConstruction() {
        if (BuildingUi == null) {
            throw new System.Exception("Can't find the _buildingUi component, buildingPos = " + BuildingPos);
        }
        P_BuildingInfo building_info = Uinfo.Instance.Building.GetBuildingInfo(BuildingPos);
        int lv = building_info.building_level;
        RefreshBuildingName(lv);
        UpdateLockIconByLv(lv);
    }

    /// <param name="toTab">Detail页初始显示状态</param>
    public void OnClick(int toTab = -1) {
        // Every click first hides the clickable highlight.
        OnRemoveClickableEffect();
        P_BuildingInfo building_info = Uinfo.Instance.Building.GetBuildingInfo(BuildingPos);
        int lv = building_info.building_level;
        // 尚未解锁
        if (lv == 0 && building_info.is_unlock == 1) {
            var callback = new System.Action(() => {
                // The reply first updates Uinfo so OnBuildingFirstConstruction reads the new
                // level. It then broadcasts OnBuildingActive, which the type-7 tip listens to.
                Rpc.SendWithTouchBlocking<P_None>("unlockBuilding", Json.ToJsonString(new object[] { BuildingPos }), (data) => {
                    Uinfo.Instance.Building.OnFirstConstruction(BuildingPos);
                    OnBuildingFirstConstruction();
                    EventCenter.Instance.OnBuildingActive.Broadcast(BuildingPos);
                    MessageManager.Show(string.Format(Lang.Get("恭喜解锁新建筑:{0}"), BuildingName));
                });
            });
            ShowUnlockEffect(callback);
            return;
        }

        OpenBuildingView(toTab);
    }

    void OpenBuildingView(int toTab) {
        // Positions 101 to 399 all open the top building dialog, before the per-position switch.
        if (BuildingPos > 100 && BuildingPos < 400) {
            DialogManager.Show<_D_Top_Building>().OnShow(BuildingPos);
            return;
        }
        // For positions 21 to 23, 6 and 28, a visible tip icon turns the click into a harvest
        // through OnClickTip instead of opening the dialog.
        GameObject tip_object = GetTipIcon();
        switch (BuildingPos) {
        case 10: // 司令部
            DialogManager.Show<_D_CommandCenter>().OnShow(toTab);
            break;
        case 31:
        case 32:
        case 33:// 仓库
            DialogManager.Show<_D_Warehouse>().OnShow(BuildingPos, toTab);
            break;
        case 21:
        case 22:
        case 23: // 机器人工厂--兵营
            if (tip_object == null || !tip_object.activeSelf)
                DialogManager.Show<_D_RobotFactory>().OnShow(BuildingPos, toTab);
            else
                OnClickTip();
            break;
        case 7:
            DialogManager.Show<_D_Mall>().OnShow(_D_Mall.Id_ShipFactory);
            break;
        case 8: // 造船厂
            DialogManager.Show<_D_Shipyard>().OnShow(toTab);
            break;
        case 6: // 科技中心
            if (tip_object == null || !tip_object.activeSelf)
                DialogManager.Show<_D_TechCenter>().OnShow(toTab);
            else
                OnClickTip();
            break;
        case 9: // 商场
            DialogManager.Show<_D_Mall>().OnShow(_D_Mall.Id_Shop);
            break;
        case 28:
            if (tip_object == null || !tip_object.activeSelf)
                DialogManager.Show<_D_Workshop>().OnShow();
            else
                OnClickTip();
            break;
        default:
            // Any position not listed throws, so a new building position needs its own case here.
            throw new System.Collections.Generic.KeyNotFoundException("Undefined building click callback, buildingPos=" + BuildingPos);
        }
    }

    /// <summary>
    /// The unlock effect object is created and not kept. The callback runs 0.5 s later through the
    /// scheduler.
    /// </summary>
    void ShowUnlockEffect(System.Action callback) {
        Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 15, 1.0f, 0, 1.0f, true);
        new EffectBuildingUnlock(transform);
        if (callback != null) {
            _Scheduler.Instance.PerformWithDelay(0.5f, callback);
        }
    }
	
	/// <summary>
	/// The first call only creates the effect; later calls re-show that same instance.
	/// </summary>
	public void OnShowClickableEffect() {
        if (_clickableEffect != null) {
            _clickableEffect.ShowEffect();
        } else {
            _clickableEffect = new EffectClickableBuilding(transform);
        }
        return;
	}

    public void OnRemoveClickableEffect()
	{
        if (_clickableEffect != null) {
            _clickableEffect.HideEffect();
        }
	}
    //加载预制体
    GameObject Instantiate(GameObject obj)
    {
        return UnityEngine.GameObject.Instantiate(obj) as GameObject;
    }

    /// <summary>
    /// An existing lock icon is just reactivated. Otherwise pfb_BuildingLock is instantiated under
    /// Root, its canvas gets a fixed 35/-35 degree rotation, and it is filled for BuildingType.
    /// </summary>
    void ShowLockIcon() {
        if (_buildingLock != null) {
            _buildingLock.transform.gameObject.SetActive(true);
            return;
        }
        GameObject resource = JDResources.Load<GameObject>("pfb_BuildingLock");
        GameObject newObject = Instantiate(resource); 
        newObject.transform.SetParent(Root.transform);
        newObject.transform.localPosition = Vector3.zero;
        newObject.GetComponent<Canvas>().transform.rotation = Quaternion.Euler(new Vector3(35, -35, 0));
        _BuildingLock buildingIcon = new _BuildingLock(newObject.transform);
        buildingIcon.UpdateUI(BuildingType);
        _buildingLock = buildingIcon;
        MeshRenderer mr = transform.GetComponent<MeshRenderer>();

        float halfHeigh;
        if (mr != null)
        {
            halfHeigh =  mr.bounds.size.y / 2.0f;
            newObject.transform.localPosition = new Vector3(0, halfHeigh, 0);
            newObject.transform.GetChild(1).transform.localPosition = new Vector3(0, halfHeigh * 10 + 45, 0);
        }

        // The scale cancels Root's world x scale and then multiplies by 0.09. For example,
        // lossyScale.x 2 gives 0.5 * 0.09 = 0.045 on every axis.
        Vector3 scale = Vector3.one;
        Vector3 lossyScale = Root.transform.lossyScale;
        float value = 1 / lossyScale.x;
        scale.x = value;
        scale.y = value;
        scale.z = value;
        newObject.transform.localScale = scale * 0.09f;
        newObject.SetActive(true);
    }

    void ShowDetailNameIcon() {
        // 通过BuildingType 和 building is_unlock 控制显示
        if (BuildingType > 3 && !Uinfo.Instance.Building.IsBuildingActive(BuildingPos))
        {
            return;
        }

        if (_buildingUiRoot == null) {
            _buildingUiRoot = BuildingUi.transform.GetComponentInParent<Canvas>();
        }
        // Hides every child of the building UI canvas except the two detail-name roots.
        // RemoveDetailNameIcon reactivates the same set.
        for (int i = 0, len = _buildingUiRoot.transform.childCount; i < len; i++) {
            Transform target = _buildingUiRoot.transform.GetChild(i);
            if (target.name != "DetailNameRoot" && target.name != "DetailNameBgRoot") {
                target.gameObject.SetActive(false);
            }
        }
        if (_buildingLock != null) {
            _buildingLock.transform.gameObject.SetActive(false);
        }
        // Labels this building already made are only tweened in again.
        if (_buildingDetail != null) {
            _buildingDetail.DoNameTweenStart();
            return;
        }
        
        // Resource types 1 to 3 share one label per type, stored on _BuildingManager. The first
        // building of a type creates it; later ones tween the shared label and keep
        // _buildingDetail null.
        if (BuildingType <= 3)
        {
            if (BuildingType == 1 && _BuildingManager.Instance.MetalBuildingDetail != null)
            {
                _BuildingManager.Instance.MetalBuildingDetail.DoNameTweenStart();
                return;
            } else if ( BuildingType == 2 && _BuildingManager.Instance.CrystalBuildingDetail != null)
            {
                _BuildingManager.Instance.CrystalBuildingDetail.DoNameTweenStart();
                return;
            } else if (BuildingType == 3 && _BuildingManager.Instance.EnergyBuildingDetail != null)
            {
                _BuildingManager.Instance.EnergyBuildingDetail.DoNameTweenStart();
                return;
            }

            GameObject resource = JDResources.Load<GameObject>("pfb_BuildingDetailName");
            GameObject newObject = UnityEngine.Object.Instantiate(resource, _BuildingManager.Instance.DetailNameRoot);
            newObject.transform.rotation = Quaternion.Euler(new Vector3(35, -35, 0));

            GameObject resource1 = JDResources.Load<GameObject>("pfb_BuildingDetailBg");
            GameObject newObject1 = UnityEngine.Object.Instantiate(resource1, _BuildingManager.Instance.DetailNameBgRoot);
            newObject1.transform.rotation = Quaternion.Euler(new Vector3(35, -35, 0));

            _BuildingDetail buildingDetail = new _BuildingDetail(newObject.transform, newObject1.transform);
            buildingDetail.UpdateUI(BuildingType);

            _buildingDetail = buildingDetail;
            MeshRenderer mr = transform.GetComponent<MeshRenderer>();
            float halfHeigh;
            if (mr != null)
            {
                halfHeigh =  mr.bounds.size.y / 2.0f;
                newObject.transform.localPosition = new Vector3(0, halfHeigh, 0);
                newObject1.transform.localPosition = new Vector3(0, halfHeigh, 0);
            }

            Vector3 scale = Vector3.one;
            Vector3 lossyScale = Root.transform.lossyScale;
            float value = 1 / lossyScale.x;
            scale.x = value;
            scale.y = value;
            scale.z = value;
            newObject.transform.localScale = scale * 0.09f;
            newObject1.transform.localScale = scale * 0.09f;

            RectTransform rt = newObject.GetComponent(typeof(RectTransform)) as RectTransform;
            RectTransform rt1 = newObject1.GetComponent(typeof(RectTransform)) as RectTransform;
            // Shared labels are placed at fixed offsets from Root's parent, which replaces the
            // mesh-height position set above. They are then registered on the manager for reuse.
            if (BuildingType == 1)
            {
                rt.position = Root.transform.parent.position + new Vector3(35, -7, -130);
                rt1.position = Root.transform.parent.position + new Vector3(35, -7, -130);
                _BuildingManager.Instance.MetalBuildingDetail = buildingDetail;
            } else if (BuildingType == 2)
            {
                rt.position = Root.transform.parent.position + new Vector3(0, -7, -140);
                rt1.position = Root.transform.parent.position + new Vector3(0, -7, -140);
                _BuildingManager.Instance.CrystalBuildingDetail = buildingDetail;
            } else if (BuildingType == 3)
            {
                rt.position = Root.transform.parent.position + new Vector3(-25, -5, -154);
                rt1.position = Root.transform.parent.position + new Vector3(-25, -5, -154);
                _BuildingManager.Instance.EnergyBuildingDetail = buildingDetail;
            }
            buildingDetail.DoNameTweenStart();
            return;
        }


        // Other types get their own label pair. Its final position is Root's position, which
        // replaces the mesh-height localPosition set below.
        GameObject resource2 = JDResources.Load<GameObject> ("pfb_BuildingDetailName");
        GameObject newObject2 = UnityEngine.Object.Instantiate(resource2, _BuildingManager.Instance.DetailNameRoot);
        newObject2.transform.rotation = Quaternion.Euler(new Vector3(35, -35, 0));

        GameObject resource3 = JDResources.Load<GameObject>("pfb_BuildingDetailBg");
        GameObject newObject3 = UnityEngine.Object.Instantiate(resource3, _BuildingManager.Instance.DetailNameBgRoot);
        newObject3.transform.rotation = Quaternion.Euler(new Vector3(35, -35, 0));

        _BuildingDetail buildingDetail1 = new _BuildingDetail(newObject2.transform, newObject3.transform);
        buildingDetail1.UpdateUI(BuildingType);
        
        _buildingDetail = buildingDetail1;

        MeshRenderer mesh = transform.GetComponent<MeshRenderer>();
        float halfHeighty;
        if (mesh != null)
        {
            halfHeighty = mesh.bounds.size.y / 2.0f;
            newObject2.transform.localPosition = new Vector3(0, halfHeighty, 0);
            newObject3.transform.localPosition = new Vector3(0, halfHeighty, 0);
        }


        Vector3 scaley = Vector3.one;
        Vector3 lossyScaley = Root.transform.lossyScale;
        float valuey = 1 / lossyScaley.x;
        scaley.x = valuey;
        scaley.y = valuey;
        scaley.z = valuey;
        newObject2.transform.localScale = scaley * 0.09f;
        newObject3.transform.localScale = scaley * 0.09f;


        newObject2.transform.position = Root.transform.position;
        newObject3.transform.position = Root.transform.position;

        buildingDetail1.DoNameTweenStart();
    }
    
    /// <summary>
    /// The lock icon is destroyed, not hidden, so a later level-0 call builds a new one.
    /// </summary>
    void RemoveLockIcon() {
        if (_buildingLock != null) {
            UnityEngine.Object.Destroy(_buildingLock.transform.gameObject);
            _buildingLock = null;
        }
    }

    /// <summary>
    /// Restores what ShowDetailNameIcon hid; the canvas loop is skipped if the canvas was never
    /// looked up. _buildingLock only exists while the level is 0, because it is destroyed
    /// otherwise.
    /// </summary>
    void RemoveDetailNameIcon() {
        if (_buildingUiRoot != null) {
            for (int i = 0, len = _buildingUiRoot.transform.childCount; i < len; i++) {
                Transform target = _buildingUiRoot.transform.GetChild(i);
                if (target.name != "DetailNameRoot" && target.name != "DetailNameBgRoot") {
                    target.gameObject.SetActive(true);
                }
            }
        }

        if (_buildingLock != null) {
            _buildingLock.transform.gameObject.SetActive(true);
        }

        if (_buildingDetail != null) {
            _buildingDetail.DoNameTweenEnd();
        }
    }
    
    /// <summary>
    /// Level 0 shows the lock and any other level removes it.
    /// </summary>
    public void UpdateLockIconByLv(int lv) {
        if (lv == 0) {
            ShowLockIcon();
        } else {
            RemoveLockIcon();
        }
    }

    /// <summary>
    /// 适用与无资源产出的建筑
    /// </summary>
    public GameObject GetTipIcon(bool createIfNot = false)
    {
        if (_tipUI == null)
        {
            if (createIfNot)
            {
                GameObject resource = JDResources.Load<GameObject>("pfb_BuildingTip");
                _tipUI = GameObject.Instantiate(resource, _BuildingManager.Instance.TipRoot);
                Transform tipTransform = _tipUI.transform;
                tipTransform.position = _tipsPos;

                Transform tipTR = _tipUI.transform.GetChild(0);
                string iconPath =string.Empty;
                TypeIconTable.TryGetValue(BuildingType, out iconPath);
                if (!string.IsNullOrEmpty(iconPath)) {
                    tipTR.GetComponent<Image>().sprite = JDResources.Load<Sprite>(iconPath);
                }
                Button tipBtn = tipTR.GetComponent<Button>();
                tipBtn.onClick.AddListener(OnClickTip);
            }
        }
        return _tipUI;
    }

    /// <summary>
    /// True only when the tip exists and is itself active; this never creates it.
    /// </summary>
    public bool HasTipIcon()
    {
        GameObject tip_object = GetTipIcon();
        if (tip_object == null || !tip_object.activeSelf)
            return false;
        return true;
    }

    /// <summary>
    /// Creates the tip on first use, then activates it.
    /// </summary>
    void ShowTipIcon()
    {
        GetTipIcon(true).SetActive(true);
    }
    
    void HideTipIcon()
    {
        GameObject tip_object = GetTipIcon();
        if (tip_object != null)
            tip_object.SetActive(false);
    }

    /// <summary>
    /// Type 7 opens the mall on the tab picked by CheckShipFactoryTip. Type 8 opens the shipyard
    /// defend page. Production types harvest the finished entry.
    /// </summary>
    void OnClickTip()
    {
        switch (BuildingType)
        {
            case 7:
                DialogManager.Show<_D_Mall>().OnShow(_MallTab);
                break;
            case 8:
                DialogManager.Show<_D_Shipyard>().OnShow(_D_Shipyard.DefendShipPageIndex);
                break;
            case 6:
            case 21:
            case 22:
            case 23:
            case 28:
                // Only type 6 passes the finished entry's id to Harvest; the other types pass 0.
                // The tip shows only when CheckProduceTip found an entry, so _produceItemInfo is
                // set when the tip leads here. pid is copied to a local before Harvest.
                int techId = BuildingType == 6 ? _produceItemInfo.id : 0;
                ProduceTeamInfo teamInfo = Uinfo.Instance.Produce.GetProduceTeam(BuildingPos);
                int pid = _produceItemInfo.pid;
                teamInfo.Harvest(techId, (items)=> {
                    switch (BuildingType)
                    {
                        case 6:
                            MessageManager.Show(Lang.Get("科技{0}研究成功"), Cfg.Tech.GetTechName(pid));
                            break;
                        case 21:
                            // Recruit messages report only the first harvested item's count.
                            MessageManager.Show(Lang.Get("士兵*{0}招募成功"), GLobal.NumFormat(items[0].count));
                            break;
                        case 22:
                            MessageManager.Show(Lang.Get("士兵*{0}招募成功"), GLobal.NumFormat(items[0].count));
                            break;
                        case 23:
                            MessageManager.Show(Lang.Get("士兵*{0}招募成功"), GLobal.NumFormat(items[0].count));
                            break;
                        case 28:
                            foreach (P_Item item in items)
                                MessageManager.Show(Lang.Get("{0}*{1}制造成功"), Cfg.Item.GetItemName(item.id), item.count);
                            break;
                    }
                    // After harvest the entry is cleared and the tip rechecked, so another
                    // finished entry shows the tip again.
                    _produceItemInfo = null;
                    CheckProduceTip();
                });
                break;
        }
    }
    
    /// <summary>
    /// Availability from ShipShop is checked before the daily reward, and the first true check
    /// picks the mall tab. An inactive building, or neither being available, hides the tip.
    /// </summary>
    void CheckShipFactoryTip()
    {
        if (!Uinfo.Instance.Building.IsBuildingActive(BuildingPos))
        {
            HideTipIcon();
            return;
        }
        ShipShopInfo shipShopInfo = Uinfo.Instance.ShipShop;
        if (shipShopInfo.IsLowerAvailable() || shipShopInfo.IsSeniorAvailable())
        {
            _MallTab = _D_Mall.Id_ShipFactory;
            ShowTipIcon();
        }
        else if (Uinfo.Instance.DailyReward.IsAvaliable())
        {
            _MallTab = _D_Mall.Id_DailyReward;
            ShowTipIcon();
        }
        else
        {
            HideTipIcon();
        }
    }

    /// <summary>
    /// The tip is hidden while the building is inactive or the checked tech is locked. Otherwise
    /// the defend fleet is refreshed, and the reply shows the tip only when do_free == 0 and
    /// NeedRepair() is true.
    /// </summary>
    void CheckShipShipyardTip()
    {
        if (!Uinfo.Instance.Building.IsBuildingActive(BuildingPos))
        {
            HideTipIcon();
            return;
        }
        if (!Uinfo.Instance.Tech.IsUnlock(19001))
        {
            HideTipIcon();
            return;
        }
        Uinfo.Instance.ShipYard.RefreshDefendFleet((P_GetYardCopyShipInfo data) => {
            if (data.do_free == 0 && data.NeedRepair())
                ShowTipIcon();
            else
                HideTipIcon();
        });
    }

    /// <summary>
    /// 建筑的点击处理，需要建筑生产状态数据，现状是没有数据就不弹出点击处理
    /// </summary>
    void CheckProduceTip()
    {
        // Reads the finished entry of this position's produce team. A null result, or an inactive
        // building, hides the tip.
        if (!Uinfo.Instance.Building.IsBuildingActive(BuildingPos))
        {
            HideTipIcon();
            return;
        }
        _produceItemInfo = Uinfo.Instance.Produce.GetProduceTeam(BuildingPos).GetFinishedTeam();
        if (_produceItemInfo != null)
        {
            ShowTipIcon();
        }
        else
        {
            HideTipIcon();
        }
    }

    void InitTipListeners()
    {
        switch (BuildingType)
        {
            case 7:
                EventCenter.Instance.ShipShopUpdate.AddListener(CheckShipFactoryTip);
                EventCenter.Instance.UpdateLeftTimes.AddListener(CheckShipFactoryTip);
                CheckShipFactoryTip();
                EventCenter.Instance.OnBuildingActive.AddListener((int buildingPos) => {
                    if (buildingPos == 7)
                        CheckShipFactoryTip();
                });
                break;
            case 8:
                // Next midnight in server time: divide the timestamp into whole days, add one day,
                // then subtract the time-zone hours. For example, 100000 with svcTimeZone 8 gives
                // (1+1)*86400 - 28800 = 144000.
                long tomorrow_zero = (TimeManager.ServerTimestamp / (3600 * 24) + 1) * 3600 * 24 - 3600 * TimeManager.svcTimeZone;
                UpdateManager.Instance.AddEvent(tomorrow_zero, CheckShipShipyardTip);
                EventCenter.Instance.NewMail.AddListener((P_Mail mail) => {
                    // Only mails of type 220 or 230 trigger a recheck.
                    if (mail.mtype != 220 && mail.mtype != 230)
                        return;
                    CheckShipShipyardTip();
                });
                // Copying the defend ships hides the tip directly, without a recheck.
                EventCenter.Instance.CopyDefendShips.AddListener(HideTipIcon);
                CheckShipShipyardTip();
                break;
            case 6:
            case 21:
            case 22:
            case 23:
            case 28:
                EventCenter.Instance.ProduceFinish.AddListener((type, item)=>{
                    // Reacts to produce types whose int value is at most 3. The item's
                    // building_pos is not compared, so a finish or harvest at any building
                    // rechecks this one.
                    if ((int)type <= 3)
                        CheckProduceTip();
                });
                EventCenter.Instance.Harvest.AddListener((type, item)=>{
                    if ((int)type <= 3)
                        CheckProduceTip();
                });
                CheckProduceTip();
                break;
        }
    }
    #region 建筑资源提示
    /// <summary>
    /// 适用于资源产出建筑
    /// </summary>
    /// <param name="type">资源类型</param>
    public _resTipIcon GetResTipIcon(int type, bool createIfNot = false)
    {
        if (BuildingType <= 3)
        {
            if (_resTipUI == null)
            {
                if (createIfNot)
                {
                    string path = "pfb_BuildingResTip" + type;
                    GameObject resource = JDResources.Load<GameObject>(path);
                    GameObject resBagTip = GameObject.Instantiate(resource, _BuildingManager.Instance.ResTipRoot);
                    Transform tipTransform = resBagTip.transform;
                    tipTransform.position = _tipsPos;
                    _resTipUI = new _resTipIcon(tipTransform);
                    //添加回调
                    _resTipUI.SetCallback(() =>
                    {
                        _BuildingManager.Instance.OpenBuilding(10, 1); //司令部的1，资源页面
                    });
                    // The same icon is also handed to BuildingUi.resTip.
                    this.BuildingUi.resTip = _resTipUI;
                }
            }
            return _resTipUI;
        }
        return null;
    }
    public void ShowResTipIcon(ResTipIconType iconid)
    {
        // Does nothing for players below level 30. Otherwise the icon is created on first use with
        // BuildingType as the prefab suffix.
        if (Uinfo.Instance.Player.Info.ulevel < 30)
            return;

        _resTipIcon res_tip = GetResTipIcon(BuildingType, true);
        res_tip.Show(iconid);
        res_tip.transform.gameObject.SetActive(true);
    }
    
    public void HideResTipIcon(bool active = false) {
        // Never creates the icon; nothing happens until ShowResTipIcon has made one.
        _resTipIcon res_tip = GetResTipIcon(BuildingPos);
        if (res_tip != null) {
            res_tip.Hide(active);
        }
    }

	public void ResumeResTipIcon() {
		_resTipIcon res_tip = GetResTipIcon(BuildingPos);
		if (res_tip != null) {
			res_tip.Resume();
		}
	}

	#endregion
	
	/// <summary>
	/// Activates the effect, plays every child particle system and stamps _tsEffect. A pending hide
	/// that fires within 10 s of this stamp is then skipped.
	/// </summary>
	void ShowUnderBuildEffect()
	{
		if (_upgradeEffect == null)
			return;
		_upgradeEffect.gameObject.SetActive(true);
		ParticleSystem[] list = _upgradeEffect.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem item in list)
		{
			item.Play();
		}
		_tsEffect = Time.time;
	}

	void OnEnable() {
		if (_upgradeEffect == null)
			return;
		if (!_upgradeEffect.gameObject.activeSelf)
			return;
		// If the effect is active but no construction is running at this position, its particles
		// are stopped.
		if (!Uinfo.Instance.BuildingTeam.IsConstructing(BuildingPos)) {
			ParticleSystem[] list = _upgradeEffect.GetComponentsInChildren<ParticleSystem>();
			foreach(ParticleSystem item in list) {
				item.Stop();
			}
		}
	}

	void HideUnderBuildEffect() {
		if (_upgradeEffect == null)
			return;
		ParticleSystem[] list = _upgradeEffect.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem item in list) {
			item.Stop();
		}
		// The object is deactivated 10 s later only if no ShowUnderBuildEffect call came in
		// between and construction here has ended. For example, a hide at t=50 and a show at t=55
		// make the check at t=60 find 60 < 65, so the effect stays active.
		_Scheduler.Instance.PerformWithDelay(10.0f, ()=> {
			if (Time.time >= _tsEffect + 10.0f && !Uinfo.Instance.BuildingTeam.IsConstructing(BuildingPos)) {
				_upgradeEffect.gameObject.SetActive(false);
			}
		});
	}
}
