/*
 * Registers an M_TechResearch mark for the tech id in the second raw parameter, and Execute
 * finishes at once. Delete removes the mark and destroys every EffectDialogClickableSquare effect
 * under id 1001.
 */
using System;

public class G_TechResearch : GuideFlow
{
	private int _tid;

	private int _tabIndex;

	private M_TechResearch _mark;

	public G_TechResearch(int mid, string str)
		: base(mid, str)
	{
		_tid = Convert.ToInt32(_rawParams[1]);
	}

	public override void Create()
	{
		_mark = new M_TechResearch(_tid);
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
		var effectDialogClickableSquares = EffectManager.FindEffects<EffectDialogClickableSquare>(1001);
		for (int i = 0; i < effectDialogClickableSquares.Count; i++)
		{
			effectDialogClickableSquares[i].DestroyEffect();
		}
	}
}
