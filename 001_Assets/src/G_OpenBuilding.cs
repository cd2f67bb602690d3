/*
 * Waits for main building dialogs to open. Other dialog types are ignored and the listener stays;
 * the matching type unsubscribes, switches to the tab from the third parameter and finishes.
 */
using System;

public class G_OpenBuilding : GuideFlow
{
	private int _buildingPos;

	private int _tabIndex;

	public G_OpenBuilding(int mid, string str)
		: base(mid, str)
	{
		_buildingPos = Convert.ToInt32(_rawParams[1]);
		_tabIndex = Convert.ToInt32(_rawParams[2]);
	}

	private void OnDialogOpen(BuildingDialog dialog)
	{
		if (dialog.GetType() == BuildingDialog.GetDialogType(_buildingPos))
		{
			EventCenter.Instance.MainBuildingDialogShow.RemoveListener(OnDialogOpen);
			dialog.SwitchTab(_tabIndex);
			OnFinish();
		}
	}

	public override void Create()
	{
		EventCenter.Instance.MainBuildingDialogShow.AddListener(OnDialogOpen);
	}

	public override void Delete()
	{
		base.Delete();
		// Unsubscribing again here stops the listener from outliving a step that ends before its
		// dialog opens.
		EventCenter.Instance.MainBuildingDialogShow.RemoveListener(OnDialogOpen);
	}
}
