/*
 * Pages through help entries by numeric index, from 1 up to the last index in the help config. It
 * shows a title and description, with previous and next buttons labelled by the neighbouring
 * entries' titles.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _D_Top_HelpDesc : Dialog {
	private Text _title;
	private Text _textDesc1;
	private Text _textDesc2;
	private Button _btnPrevious;
	private Button _btnNext;
	private int _index;
	int MinIndex = 1;
	int MaxIndex;
	Action _callback;
	public override bool IsFullScreen() {
		return false;
	}

	protected override void OnCreate() {
		MaxIndex = Cfg.Help.GetHelpLastIndex ();
		_btnPrevious.onClick.AddListener (() => {
			if(_index > MinIndex)
				OnShow(_index - 1);
		});
		_btnNext.onClick.AddListener (() => {
			if(_index < MaxIndex)
				OnShow(_index + 1);
		});
		// The callback passed to the latest OnShow runs before the dialog closes; paging calls
		// OnShow without one, so moving to another page clears it.
		BtnClose.onClick.SetListener (() => {
			if(_callback != null)
				_callback();
			Close();
		});
	}

	public void OnShow(HelpType index, Action callback = null) {
		OnShow ((int)index, callback);
	}

	public void OnShow(int index, Action callback = null) {
		_callback = callback;
		_index = index;
		cfg_help cfg = Cfg.Help.GetData (index);

		_title.text = cfg.title;
		string desc = "";
		switch (index) 
		{
		// For these two entries the description is a format string whose {0} is filled with the
		// player's state name.
		case (int)HelpType.UnionBuild:
		case (int)HelpType.Office:
			int state = Uinfo.Instance.Player.Info.ustate;
			desc = string.Format(cfg.desc, GameText.GetStateName(state));
			break;
		default:
			desc = cfg.desc;
			break;
		}
		_textDesc1.text = "\n\n" + desc;

		// The edge buttons hide at the ends, e.g. at index 1 there is no previous button and at
		// MaxIndex no next button.
		if (_index > MinIndex)
		{
			_btnPrevious.gameObject.SetActive(true);
			_btnPrevious.GetComponentInChildren<Text>().text = Cfg.Help.GetTitle(index - 1);
		}
		else
		{
			_btnPrevious.gameObject.SetActive(false);
		}
		if (_index < MaxIndex)
		{
			_btnNext.gameObject.SetActive(true);
			_btnNext.GetComponentInChildren<Text>().text = Cfg.Help.GetTitle(index + 1);
		}
		else
		{
			_btnNext.gameObject.SetActive(false);
		}
	}

	protected override void InitRef() {
		_title = transform.FindText ("introduce/Title");
		_textDesc1 = transform.FindText ("introduce/Content/Desc/view/Text");
		_textDesc2 = transform.FindText ("introduce/Content/Desc2/Text");
		_btnPrevious = transform.FindButton ("introduce/ButtonLeft");
		_btnNext = transform.FindButton ("introduce/ButtonRight");
	}
}
