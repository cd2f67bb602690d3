/*
 * Confirmation dialog whose message shows a live countdown to a given end time. Either button runs
 * its optional callback and then closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class _D_ConfirmTimeCount : Dialog
{
	Button _btnConfirm;
	Button _btnDeny;
	Text _txtInfo;

	Action _doConfirm;
	Action _doDeny;

	string _info;
	long _endTs;

	// -----------------------------------------------------
	protected override void InitRef()
	{
		_btnConfirm = UI.Get<Button>("_btnConfirm");
		_btnDeny = UI.Get<Button>("_btnDeny");
		_txtInfo = UI.Get<Text>("_txtInfo");
	}

	public void OnShow(string info, string tsDesc, long endTs, Action doConfirm, Action doDeny = null)
	{
		_doConfirm = doConfirm;
		_doDeny = doDeny;
		_endTs = endTs;

		// info and tsDesc are joined into one format string, and {0} in it receives the remaining
		// time. Any other braces in either string would also be read as format markers.
		_info = info + "\n\n" + tsDesc;
		RefreshText();
	}

	void RefreshText()
	{
		_txtInfo.text = string.Format(_info, WorldUtils.getLastTime_HMS(_endTs));
	}

	// ------------------------------------------------------
	public override bool IsFullScreen()
	{
		return false;
	}

	protected override void OnCreate()
	{
		_btnConfirm.GetComponentInChildren<Text>().text = Lang.Get("继续");
		_btnConfirm.onClick.AddListener(() =>
		{
			if (_doConfirm != null)
				_doConfirm();

			Close();
		});
		_btnDeny.onClick.AddListener(() =>
		{
			if (_doDeny != null)
				_doDeny();

			Close();
		});
	}

	/// <summary>
	/// Runs every frame while the dialog is active, so the remaining time text keeps counting down.
	/// </summary>
	void Update()
	{
		RefreshText();
	}
}
