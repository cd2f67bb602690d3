/*
 * Building tab that also shows a "Lv.N name" label. It finds the label in Awake, rewrites it each
 * time the tab is shown, and rewrites it again when construction finishes, taking the level from
 * the event data.
 */
using UnityEngine.UI;

public class _TopBuildingTab : _BuildingTab
{
    private Text _textBuildingName;

    public override void Awake()
    {
        base.Awake();
        _textBuildingName = UguiExtension.Find<Text>(transform, "BuildingInfo/Text_Name", true);
    }

    public override void OnShow(int buildingPos, int lv, bool isConstructing)
    {
        base.OnShow(buildingPos, lv, isConstructing);
        RefreshBuildingName(lv);
    }

    private void RefreshBuildingName(int lv)
    {
        // For example, lv 3 gives "Lv.3 " followed by the name Cfg.Building returns for
        // _buildingType.
        _textBuildingName.text = string.Format("Lv.{0} {1}", lv, Cfg.Building.GetBuildingName(_buildingType));
    }

    protected override void OnConstructingFinish(P_BuildingTeamInfo data)
    {
        base.OnConstructingFinish(data);
        // Uses the level carried in the finished-construction data, not the level last passed to
        // OnShow, so the label shows the new level.
        RefreshBuildingName(data.building_level);
    }
}
