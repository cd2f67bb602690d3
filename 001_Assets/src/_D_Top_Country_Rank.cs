/*
 * Shows three ranking lists, each in its own tab together with a row for the player's own entry.
 * OnShow requests the rankings. When the reply arrives, it fills all three lists and player rows
 * and then switches to the first tab. Tab switching swaps the button art, text color and
 * visibility, as in the other tabbed dialogs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _D_Top_Country_Rank : DialogWithTabs {
	Button[] _tabBtns;
	ITabView[] _tabs;

	ListView[] _listViews;
	_RankListItem_me[] _listItemMe;

	public override bool IsFullScreen() {
		return true;
	}

	protected override void InitRef() {
		_tabBtns = new Button[] {
			UI.Button("Btn_Tab1"), UI.Button("Btn_Tab2"), UI.Button("Btn_Tab3")
		};
		_tabs = new TabViewBase[] {
			UI.GetGO("Tab_01").AddBehaviour<TabViewBase>(),
			UI.GetGO("Tab_02").AddBehaviour<TabViewBase>(),
			UI.GetGO("Tab_03").AddBehaviour<TabViewBase>()
		};

		// Each list view lives in the Scroll View child of the tab at the same index, so list, tab
		// and button indexes all match.
		_listViews = new ListView[] {
			ListView.Create<_RankListItem> (((TabViewBase)_tabs[0]).transform.Find("Scroll View")),
			ListView.Create<_RankListItem> (((TabViewBase)_tabs[1]).transform.Find("Scroll View")),
			ListView.Create<_RankListItem> (((TabViewBase)_tabs[2]).transform.Find("Scroll View")),
		};

		_listItemMe = new _RankListItem_me[] {
			new _RankListItem_me(UI.GetGO("UserInfo1").transform, 1),
			new _RankListItem_me(UI.GetGO("UserInfo2").transform, 2),
			new _RankListItem_me(UI.GetGO("UserInfo3").transform, 3),
		};
	}

	protected override void OnCreate() {
		base.OnCreate();
		for (int i = 0; i < 3; i++)
		{
			RegisterTab(_tabs[i], _tabBtns[i]);
		}
		helpType = HelpType.HonorRank;
	}

	public void OnShow() {
		// The data order fixes the tab mapping: city battle on tab 0, state battle on tab 1, build
		// on tab 2.
		Uinfo.Instance.CountryRank.GetStateRank(data=>{
			RefreshList(data.city_battle, 0);
			RefreshList(data.state_battle, 1);
			RefreshList(data.build, 2);
			_listItemMe[0].Refresh(data.me_city_battle_rank, 0);
			_listItemMe[1].Refresh(data.me_state_battle_rank, 0);
			_listItemMe[2].Refresh(data.me_build_rank, 0);
			SwitchTab(0);});
	}

	/// <summary>
	/// Rebuilds the page from scratch. Ranks are positions in the reply, so the first entry shows
	/// as rank 1, and an empty list leaves the page empty.
	/// </summary>
	void RefreshList(List<P_RankItem> d, int pageIndex){
		var lv = _listViews [pageIndex];
		lv.Clear ();
		for (int i = 0; i < d.Count; i++) {
			var item = lv.AddItem<_RankListItem> ();
			item.Refresh (i + 1, d [i]);
		}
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
