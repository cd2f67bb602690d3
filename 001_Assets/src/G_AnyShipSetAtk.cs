/*
 * Registers an M_ShipSetAtk mark built from a fleet id in the second raw parameter; Execute
 * finishes at once, and Delete removes the mark.
 */
using System;

public class G_AnyShipSetAtk : GuideFlow
{
	private int _fleetId;

	private M_ShipSetAtk _mark;

	public G_AnyShipSetAtk(int mid, string str) : base(mid, str)
	{
		this._fleetId = Convert.ToInt32(this._rawParams[1]);
	}

	public override void Create()
	{
		this._mark = new M_ShipSetAtk(this._fleetId);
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
	}
}
