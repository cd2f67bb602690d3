/*
 * Base for building dialogs. On creation it instantiates a shared building tab as tab 0 and keeps
 * the close button drawn above it. It also listens for construction finishing so the "Lv.N name"
 * title stays current. Subclasses supply the building position through GetBuildingType; tab 0 is
 * shown with that building's level and construction state, and other tabs go to the base class.
 * GetDialogType maps a building position to its dialog class.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class BuildingDialog : DialogWithTabs
{
	protected _BuildingTab BuildingTab;
	public abstract int GetBuildingType();
	
	
	protected override void OnCreate()
	{
		base.OnCreate();
		
		var tabObj = UnityEngine.Object.Instantiate(JDResources.Load<GameObject>("BuildingTab"), transform, false);
		BuildingTab = tabObj.AddBehaviour<_BuildingTab>();
		RegisterTab(BuildingTab, UI.Button("Btn_Tab1"));
		// The instantiated tab is appended as the last child, so moving the close button's parent
		// just after it keeps the button rendered on top instead of covered.
		BtnClose.transform.parent.SetSiblingIndex(BuildingTab.transform.GetSiblingIndex() + 1);
		AddObserver();
    }

	private void AddObserver()
	{
		EventCenter.Instance.ConstructingFinish.AddListener((P_BuildingTeamInfo info) => {
			// Only completions for this dialog's building position update the title; others are
			// ignored.
			if(info.building_pos == GetBuildingType()){
				OnLvUpdate(info.building_level);
			}
		});
	}
	
	private void OnLvUpdate(int lv){
		string buldingName = Cfg.Building.GetBuildingName(GetBuildingType());
		UI.Text("__TextLvTitle").text = "Lv." + lv + " " + buldingName; 
	}
	
	protected void UpdateBuildingTitleLv()
	{
		int buildingPos = GetBuildingType();
		int key = buildingPos;
		int lv = Uinfo.Instance.Building.GetBuildingLv(key);
		OnLvUpdate(lv);
	}
	
	public override void SwitchTab(int tabIndex)
	{
		if (0 == tabIndex)
		{
			int buildingPos = GetBuildingType();
			int key = buildingPos;
            int lv = Uinfo.Instance.Building.GetBuildingLv(key);
			var t = (TabHelper.SwitchTab(tabIndex) as _BuildingTab);
			// The tab receives the position, the current level and whether a construction team is
			// working on it, all read at switch time.
			t.OnShow(buildingPos, lv,Uinfo.Instance.BuildingTeam.IsConstructing(buildingPos));
		}
		else
		{
			base.SwitchTab(tabIndex);
		}
	}
	
	protected void EndOnShow(){
		// The broadcast is deferred one frame through the scheduler rather than sent during the
		// show call itself.
		_Scheduler.Instance.PerformInNextFrame(() => {
			EventCenter.Instance.MainBuildingDialogShow.Broadcast(this);
		});
	}

    /// <summary>
    /// Several positions can share a dialog, e.g. 31, 32 and 33 all give the warehouse. Any
    /// unlisted position throws KeyNotFoundException.
    /// </summary>
    public static Type GetDialogType(int buildingPos)
    {
        switch (buildingPos)
        {
            case 10:
                return typeof(_D_CommandCenter);
            case 31:
            case 32:
            case 33:
                return typeof(_D_Warehouse);
            case 21:
            case 22:
            case 23:
                return typeof(_D_RobotFactory);
            case 8:
                return typeof(_D_Shipyard);
            case 6:
                return typeof(_D_TechCenter);
            case 9:
                return typeof(_D_Mall);
            case 28:
                return typeof(_D_Workshop);
            default:
                throw new KeyNotFoundException("Undefined building click callback, buildingPos=" + buildingPos);
        }
    }
	
    protected override void OnClose()
    {
        TabHelper.CloseCurrentTab();
    }
}
