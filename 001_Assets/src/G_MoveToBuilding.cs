/*
 * Highlights the building at the position in the second raw parameter. Execute switches from World
 * to City when needed, then has _CityMoveHelper move to that position with OnFinish as its
 * completion callback.
 */
using System;

public class G_MoveToBuilding : GuideFlow
{
	private int _building_pos;

	public G_MoveToBuilding(int mid, string str)
		: base(mid, str)
	{
		_building_pos = Convert.ToInt32(_rawParams[1]);
	}

	public override void Create()
	{
		_BuildingManager.Instance.ShowClickableEffect(_building_pos);
		// Uses += so this handler is appended to any _mainFunc set before.
		_mainFunc += delegate
		{
			_GameSceneManager instance = _GameSceneManager.Instance;
			if (instance.CurrentScene.Name == "World")
			{
				instance.SwitchScene("City");
			}
			_CityMoveHelper.Instance.MoveToTargetBuildingPos(_building_pos, OnFinish);
		};
	}

	public override void Delete()
	{
		base.Delete();
		_BuildingManager.Instance.RemoveClickableEffect(_building_pos);
	}
}
