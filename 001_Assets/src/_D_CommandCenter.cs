/*
 * Full-screen building dialog with two tabs, each tab paired with its button. OnShow picks the
 * starting tab and then finishes the show sequence.
 */
using UnityEngine.UI;

/// <summary>
/// 作战指挥部
/// </summary>
public class _D_CommandCenter : BuildingDialog
{
	private Button _btnTab2;
	public CommandCenterTab2 _tab2;

	private Button _btnTab3;
	private CommandCenterTab3 _tab3;

	public override bool IsFullScreen()
	{
		return true;
	}

	protected override void InitRef()
	{
		_tab2 = UI["Tab_2"].AddBehaviour<CommandCenterTab2>();
		_tab3 = UI["Tab_3"].AddBehaviour<CommandCenterTab3>();

		_btnTab2 = UI.Button("Btn_Tab2");
		_btnTab3 = UI.Button("Btn_Tab3");
	}

	protected override void OnCreate()
	{
		helpType = HelpType.CommandCenter;
		base.OnCreate();
		RegisterTab(_tab2, _btnTab2);
		RegisterTab(_tab3, _btnTab3);
		UpdateBuildingTitleLv();
	}

	public override int GetBuildingType()
	{
		return BuildingTypes.CommandCenter;
	}

	public void OnShow(int tabIndex = -1)
	{
		// A tabIndex of -1 means no tab was requested, and falls back to index 0.
		if (tabIndex == -1)
			SwitchTab(0);
		else
			SwitchTab(tabIndex);

		EndOnShow();
	}


}
