/*
 * Registers an M_AtkRebel mark from the second raw parameter, and Execute finishes at once. Delete
 * removes the mark and destroys every EffectDialogClickableWithArrow found under id 1010.
 */
using System;

public class G_GoToRebel : GuideFlow
{
	private int _mid;

	private M_AtkRebel _mark;

	public G_GoToRebel(int mid, string str)
		: base(mid, str)
	{
		_mid = Convert.ToInt32(_rawParams[1]);
	}

	public override void Create()
	{
		_mark = new M_AtkRebel(_mid);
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
		var effects = EffectManager.FindEffects<EffectDialogClickableWithArrow>(1010);
		for (int i = 0; i < effects.Count; i++)
		{
			effects[i].DestoryEffect();
		}
	}
}
