/*
 * Registers an M_SweepRebel mark from the second raw parameter, and Execute finishes at once.
 * Delete removes it and destroys the rect effect with tag 1033, the id S_Rebel5TimesButton passes
 * for its highlight.
 */
using System;

public class G_SweepRebel : GuideFlow
{
	private int _mid;

	private M_SweepRebel _mark;

	public G_SweepRebel(int mid, string str) : base(mid, str)
	{
		this._mid = Convert.ToInt32(this._rawParams[1]);
	}

	public override void Create()
	{
		this._mark = new M_SweepRebel(this._mid);
		MissionUtils.AddNewMark(this._mark);
		this._mainFunc = delegate
		{
			this.OnFinish();
		};
	}

	public override void Delete()
	{
		base.Delete();
		MissionUtils.RemoveMark(this._mark);
		var effectDialogClickableRect = EffectManager.FindEffectByTag<EffectDialogClickableRect>(1033);
		if (effectDialogClickableRect != null)
		{
			effectDialogClickableRect.DestroyEffect();
		}
	}
}
