/*
 * Builds and runs the city scene. OnCreate creates the menus, the list of objects hidden on scene
 * switch, touch handling and the building manager. OnStart then starts them, so it needs OnCreate
 * to have run first, as does Update, which ticks the move helper and block unlock every frame. A
 * touch held for 0.2 s broadcasts that building detail names should show, and touch release or
 * hiding the scene cancels the wait and broadcasts that they should hide.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
public class GameSceneCity : GameScene
{

    /// <summary>
    /// 切换场景时隐藏的对象
    /// </summary>
    [Tooltip("切换场景时隐藏的对象")]
    readonly List<GameObject> _hidenGameObjects = new List<GameObject>(8);
    private _CityTouchMove _cityTouchMove;
    private _CityMenu _cityMenu;
    private _CityOutline _cityOutline;
    private readonly float ShowNameWaitTime = 0.2f;
    private bool detailNameShowed;
    private Coroutine _showBuildingNameCrotutine;
    private _BlockUnlock _blockUnlock;

    /// <summary>
    /// Stops a pending wait, and broadcasts false only if true was broadcast earlier, so listeners
    /// get matched show and hide calls.
    /// </summary>
    void ClearBuildingName() {
        if(_showBuildingNameCrotutine != null) {
            _Scheduler.Instance.StopCoroutine(_showBuildingNameCrotutine);
            _showBuildingNameCrotutine = null;
        }
        if(detailNameShowed) {
            detailNameShowed = false;
            EventCenter.Instance.UpdateBuildingDetailName.Broadcast(false);
        }
    }

    public override void OnHide() {
        ClearBuildingName();
    }

    public override void Update()
    {
        _CityMoveHelper.Instance.Update();
        _blockUnlock.Update();
    }

    /// <summary>
    /// Toggles the five objects collected by InitHiddenObjs and the guide ship together.
    /// </summary>
    public override void SetVisible(bool isVisible)
    {
        foreach (var go in _hidenGameObjects)
        {
            go.SetActive(isVisible);
        }
        _CityGuideShip.SetVisible(isVisible);
    }

    public override string Name { get { return "City"; } }

    public override void OnStart()
    {
        // The rebuild dialog opens only when rewards are waiting.
        if(Uinfo.Instance.BaseRebuild.RewardList.Count > 0) {
            DialogManager.Show<_D_BaseRebuild>().OnShow();
        }
        _BuildingManager.Instance.Start();
        _blockUnlock.Start();
        _cityMenu.Start();
        _cityOutline.Start();

        GameObject entry;
        // The lucky-roll entry is added under UI only while that activity is running.
        if (ActivityManager.Instance.IsActDuration(Act.LuckyRoll))
        {
            entry = Object.Instantiate(JDResources.Load<GameObject>("pfb_Act2007_Entry"), Find("UI").transform);
            entry.AddBehaviour<_Act_2007Entry>();
        }

        Transform shopTrans = Find("UI").transform.Find("ShopIcon");
        shopTrans.gameObject.AddBehaviour<ShopReFreshTime>();
    }

    public override void OnCreate()
    {
        InitMenus();
        InitHiddenObjs();
        InitTouchMove();
        InitBuildings();
    }

    private void InitMenus()
    {
        Transform uiTrans = Find("UI").transform;
        GameObject mainMenuPrefab = JDResources.Load<GameObject>("pfb_CityMainMenu");
        GameObject mainMenu = Object.Instantiate(mainMenuPrefab, uiTrans);
        _cityMenu = mainMenu.AddBehaviour<_CityMenu>();

        GameObject cityOutlineCanvas = Object.Instantiate(JDResources.Load<GameObject>("pfb_CityOutline"), uiTrans);
        // The outline canvas renders with the menu camera from the loading scene.
        cityOutlineCanvas.GetComponent<Canvas>().worldCamera = GameSceneLoading.Instance._menuCamera;
        _cityOutline = cityOutlineCanvas.AddBehaviour<_CityOutline>();
    }

    private void InitBuildings()
    {
        // Creates the building manager singleton and the block unlock that OnStart, Update and
        // OnDestroy use.
        _BuildingManager.CreateInstance(transform);
        _blockUnlock = new _BlockUnlock(this.transform);
        GameObject obj = Find("Scene/Ground/Ground_main/ShipYard_mesh");
        obj.AddBehaviour<ShipFactoryChangeMaterial>();
    }

    private void InitHiddenObjs()
    {
        GameObject obj = Find("Scripts").gameObject;
        _hidenGameObjects.Add(obj);
        obj = Find("CameraRoot/MainCamera").gameObject;
        _hidenGameObjects.Add(obj);
        obj = Find("UI").gameObject;
        _hidenGameObjects.Add(obj);
        obj = Find("ShipAction").gameObject;
        _hidenGameObjects.Add(obj);
        obj = Find("Scene/Meteorite").gameObject;
        _hidenGameObjects.Add(obj);
    }

    private void InitTouchMove()
    {
        _cityTouchMove = Find<_CityTouchMove>("Scripts");
        // Each touch down starts a new wait and stores it in the field, and ClearBuildingName
        // stops it on touch up.
        _cityTouchMove.OnTouchDown = () => {
            _showBuildingNameCrotutine = _Scheduler.Instance.StartCoroutine(WaitForShowName());
        };
        _cityTouchMove.OnTouchUp = ClearBuildingName;
        Camera cam = Find<Camera>("CameraRoot/MainCamera");
        _CityMoveHelper.CreateInstance(cam);
    }

    System.Collections.IEnumerator WaitForShowName() {
        yield return new WaitForSeconds(ShowNameWaitTime);
        // The flag is set before broadcasting so ClearBuildingName knows a hide broadcast is owed.
        detailNameShowed = true;
        EventCenter.Instance.UpdateBuildingDetailName.Broadcast(true);
    }

    public override void OnShow()
    {
    }

    public override void OnSwitchTo() {
    }

    public override void OnFirstShow() {
        
    }

    /// <summary>
    /// Tears down the two singletons created in InitTouchMove and InitBuildings.
    /// </summary>
    public override void OnDestroy()
    {
        _CityMoveHelper.Instance.OnDestroy();
        _BuildingManager.Instance.OnDestroy();
    }
}
