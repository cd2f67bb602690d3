/*
 * Execute shows the _D_NoviceBoot dialog for the id in the second raw parameter, passing OnFinish
 * and any '|'-split extra params.
 */
using System;

public class G_Conversation : GuideFlow
{
	private int _id;

	private string[] _parms;

	public G_Conversation(int mid, string str, string parms = "")
		: base(mid, str)
	{
		_id = Convert.ToInt32(_rawParams[1]);
		// With an empty or null parms string, _parms stays null.
		if (!string.IsNullOrEmpty(parms))
		{
			_parms = parms.Split('|');
		}
	}

	public override void Create()
	{
		_mainFunc = delegate
		{
			DialogManager.Show<_D_NoviceBoot>().OnShow(_id, OnFinish, _parms);
		};
	}
}
