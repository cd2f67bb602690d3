/*
 * A thin dialog wrapper. InitRef attaches a _TopBuildingTab behaviour and OnCreate forwards to it.
 * OnShow reads the building level and construction state at a position and hands them to the tab.
 */
using UnityEngine;

public class _D_Top_Building : Dialog {

    _TopBuildingTab _buildingTab;

    protected override void InitRef() {

        _buildingTab = transform.gameObject.AddBehaviour<_TopBuildingTab>();

    }

    public override bool IsFullScreen() {
        return false;
    }

    protected override void OnCreate() {
        _buildingTab.OnCreate();
    }

    public void OnShow(int buildingPos) {
        var bLv = Uinfo.Instance.Building.GetBuildingLv(buildingPos);
        var isConsing = Uinfo.Instance.BuildingTeam.IsConstructing(buildingPos);
        _buildingTab.OnShow(buildingPos, bLv, isConsing);
    }

}
