/*
 * Registers an M_ShipSetAtk mark from a ship id and ship type in the second and third raw
 * parameters, and Execute finishes at once. Delete removes the mark and destroys all
 * EffectDialogClickableSquare effects under ids 1002 and 1003.
 */
using System;

public class G_ShipSetAtk : GuideFlow
{
	private int _shipId;

	private int _shipType;

	private M_ShipSetAtk _mark;

	public G_ShipSetAtk(int mid, string str)
		: base(mid, str)
	{
		_shipId = Convert.ToInt32(_rawParams[1]);
		_shipType = Convert.ToInt32(_rawParams[2]);
	}

	public override void Create()
	{
		_mark = new M_ShipSetAtk(_shipId, _shipType);
		MissionUtils.AddNewMark(_mark);
		_mainFunc = delegate
		{
			OnFinish();
		};
	}

	public override void Delete()
	{
		base.Delete();
		MissionUtils.RemoveMark(_mark);
		var effectDialogClickableSquares = EffectManager.FindEffects<EffectDialogClickableSquare>(1002);
		for (int i = 0; i < effectDialogClickableSquares.Count; i++)
		{
			effectDialogClickableSquares[i].DestroyEffect();
		}
		effectDialogClickableSquares = EffectManager.FindEffects<EffectDialogClickableSquare>(1003);
		for (int j = 0; j < effectDialogClickableSquares.Count; j++)
		{
			effectDialogClickableSquares[j].DestroyEffect();
		}
	}
}
