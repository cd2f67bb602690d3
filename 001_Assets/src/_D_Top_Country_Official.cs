/*
 * Runs a full-screen two-tab dialog. InitRef attaches the two tab behaviours and collects their
 * buttons in matching order, and OnCreate registers each tab with its button. The base tab logic
 * then calls ShowTabView and CloseTabView to swap the button art, the text color and the tab's
 * visibility.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_Top_Country_Official : DialogWithTabs {
	_OfficialTab1 _tab1;
	_OfficialTab2 _tab2;
	Button[] _tabBtns;
	public override bool IsFullScreen() {
		return true;
	}

	/// <summary>
	/// Always opens on the first tab and then refreshes it.
	/// </summary>
	public void OnShow() {
		SwitchTab(0);
		_tab1.OnShow();
	}

	TabViewBase[] _tabs;

	protected override void OnCreate() {
		helpType = HelpType.Office;
		base.OnCreate();
		// Uses _tabs and _tabBtns built in InitRef; index i pairs tab i with button i.
		for (int i = 0; i < 2; i++)
		{
			RegisterTab(_tabs[i], _tabBtns[i]);
		}
	}

	protected override void InitRef() {
		_tab1 = transform.Find ("Tab_01").gameObject.AddBehaviour<_OfficialTab1>();
		_tab2 = transform.Find ("Tab_02").gameObject.AddBehaviour<_OfficialTab2>();

		_tabBtns = new Button[] {
			transform.FindButton("Menu/Btn_01"), transform.FindButton("Menu/Btn_02")
		};

		_tabs = new TabViewBase[] {
			_tab1, _tab2
		};
	}


	public override ITabView CreateTabView (int tabIndex)
	{
		return _tabs [tabIndex];
	}


	public override void ShowTabView (ITabView tabView) {
		int index = tabView.TabIndex;
		_tabBtns [index].image.sprite = JDResources.Load<Sprite>("Button/btn_12");
		_tabBtns [index].GetComponentInChildren<Text>().color = Color.white;
		var tab = tabView as TabViewBase;
		tab.transform.gameObject.SetActive (true);
	}

	public override void CloseTabView (ITabView tabView)
	{
		int index = tabView.TabIndex;
		_tabBtns [index].image.sprite = JDResources.Load<Sprite>("Button/btn_13");
		_tabBtns [index].GetComponentInChildren<Text>().color = new Color(126 / 255f, 229 / 255f, 1);

		var tab = tabView as TabViewBase;
		tab.transform.gameObject.SetActive (false);
	}
}
