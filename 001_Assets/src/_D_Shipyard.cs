/*
 * Shipyard building dialog that registers three tab pages with their buttons, keeps itself in a
 * static Instance, and opens on a chosen tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_Shipyard : BuildingDialog
{
    /// <summary>
    /// Only indices 0–2 correspond to tabs registered here, in registration order: idle, defend,
    /// rebuild.
    /// </summary>
    public static int LvUpPageIndex = 0;
    /// <summary>
    /// Shares index 1 with DefendShipPageIndex, so opening either one selects the defend tab.
    /// </summary>
    public static int ShareShipPageIndex = 1;
    public static int DefendShipPageIndex = 1;
    public static int RebuildPageIndex = 2;

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void InitRef()
    {
        _btnTabIdle = UI.Button("Btn_Tab2");
        _btnTabDef = UI.Button("Btn_Tab3");
        _btnTabRebuild = UI.Button("Btn_Tab4");

        _tabIdle = transform.Find("Tab_Idle").gameObject.AddBehaviour<_ShipyardTab4>();
        _tabDef = transform.Find("Tab_Def").gameObject.AddBehaviour<_ShipyardTabDef>();
        _tabRebuild = transform.Find("Tab_Rebuild").gameObject.AddBehaviour<_ShipyardTabRebuild>();

        // Clicking the idle tab also calls OnShow through the static _ShipyardTab4._instance,
        // which must already be set by then.
        _btnTabIdle.onClick.AddListener(()=> 
        {
            _ShipyardTab4._instance.OnShow();
        });
    }

    public static _D_Shipyard Instance = null;
    protected override void OnCreate()
    {
        // Set before the tabs are registered and never cleared in this class.
        Instance = this;
        base.OnCreate();
        RegisterTab(_tabIdle, _btnTabIdle);
        RegisterTab(_tabDef, _btnTabDef);
        RegisterTab(_tabRebuild, _btnTabRebuild);
        
        UpdateBuildingTitleLv();

        helpType = HelpType.ShipYard;
    }

    public override int GetBuildingType()
    {
        return 8;
    }

    public void OnShow(int tabIndex = -1)
    {
        // The default of -1 opens the first registered tab; any other value goes to SwitchTab
        // unchanged.
        if (tabIndex == -1)
            SwitchTab(0);
        else
            SwitchTab(tabIndex);
        EndOnShow();
    }

    Button _btnTabIdle;
    Button _btnTabRebuild;
    _ShipyardTab4 _tabIdle;
    Button _btnTabDef;
    _ShipyardTabDef _tabDef;
    _ShipyardTabRebuild _tabRebuild;
}
