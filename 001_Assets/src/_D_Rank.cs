/*
 * Shows two world leaderboards, one per tab, each with a header row for the player's own rank and
 * a scrolling list of entries, all read from Uinfo.Instance.WorldRank. OnShow asks WorldRank to
 * refresh, fills both lists, resets both to the top and attaches one scroll listener per list.
 * When a list is scrolled to within MinBorderDistance of its bottom, the listener detaches itself
 * and calls GetUniverseRank or GetGalaxyRank. The list is then rebuilt, and the listener is
 * attached again only if that call reports data. Index 0 of every paired array belongs to the
 * universe tab and index 1 to the galaxy tab.
 */
using System;
using UnityEngine;
using UnityEngine.UI;



internal class _D_Rank : DialogWithTabs
{
	/// <summary>
	/// Remaining content below the viewport that triggers the next request. For example, content
	/// height 1000, content y 560 and viewport height 430 leave 10, which is under 20 and loads
	/// more.
	/// </summary>
	readonly int MinBorderDistance = 20;

	ListView _universeList;
	ListView _galaxyList;

	RectTransform[] _listContent;
	RectTransform[] _listScrollRect;

	Text[] _textRankNum;
	Text[] _textPlayerName;
	Text[] _textLevel;
	Text[] _textMilitaryRank;
	Text[] _textPpt;

	_UnionIcon[] _iconUnion;
	Button[] _tabBtns;
	TabViewBase[] _tabs;

	public override bool IsFullScreen()
	{
		return true;
	}

	protected override void InitRef()
	{
		// Both lists use the same row type, so universe and galaxy entries share one row layout.
		_universeList = ListView.Create<_UniverseRankListItem>(transform.Find("Tab_01/ScrollView_1"));
		_galaxyList = ListView.Create<_UniverseRankListItem>(transform.Find("Tab_02/ScrollView_2"));

		_listContent = new RectTransform[2] { UI.Get<RectTransform>("Content_1"), UI.Get<RectTransform>("Content_2") };
		_listScrollRect = new RectTransform[2] { UI.Get<RectTransform>("ScrollView_1"), UI.Get<RectTransform>("ScrollView_2") };

		_textRankNum = new Text[2] { UI.Text("Text_RankNum1"), UI.Text("Text_RankNum2") };
		_textPlayerName = new Text[2] { UI.Text("Text_PlayerName1"), UI.Text("Text_PlayerName2") };
		_textLevel = new Text[2] { UI.Text("Text_Level1"), UI.Text("Text_Level2") };
		_textMilitaryRank = new Text[2] { UI.Text("Text_MilitaryRank1"), UI.Text("Text_MilitaryRank2") };
		_textPpt = new Text[2] { UI.Text("Text_Ppt1"), UI.Text("Text_Ppt2") };

		_iconUnion = new _UnionIcon[2] {
			new _UnionIcon(transform.Find<Image>("Tab_01/UserInf/UnionIcon_1/Image", true)),
			new _UnionIcon(transform.Find<Image>("Tab_02/UserInf/UnionIcon_2/Image", true))
		};

		_tabBtns = new Button[2] { UI.Button("Btn_Tab1"), UI.Button("Btn_Tab2") };
		// The order matches _tabBtns so that OnCreate can pair tab i with button i.
		_tabs = new TabViewBase[2] { UI.GetGO("Tab_01").AddBehaviour<TabViewBase>(), UI.GetGO("Tab_02").AddBehaviour<TabViewBase>() };
	}

	protected override void OnCreate()
	{
		base.OnCreate();

		for (int i = 0; i < _tabs.Length; ++i)
		{
			RegisterTab(_tabs[i], _tabBtns[i]);
		}

		helpType = HelpType.WorldRank;
	}

	/// <summary>
	/// 刷新
	/// </summary>
	public void Refresh(Action callback)
	{
		// Both lists are rebuilt only after WorldRank finishes, and the callback runs after that,
		// so code in the callback sees the filled lists.
		Uinfo.Instance.WorldRank.Refresh(() =>
		{
			RefreshUniverseList();
			RefreshGalaxyList();

			if (callback != null)
				callback();
		});
	}

	/// <summary>
	/// 刷新全服排行
	/// </summary>
	public void RefreshUniverseList()
	{
		P_UniverseRankList universeList = Uinfo.Instance.WorldRank.UniverseRankList;
		P_WorldRank myrank = universeList.my_rank;

		// The header row always shows the player's own entry, separate from the scrolled list.
		_textRankNum[0].text = myrank.rank + "";
		_textPlayerName[0].text = myrank.uname;
		_textLevel[0].text = "Lv." + myrank.ulevel;
		_textMilitaryRank[0].text = Constans.MilityLevelName[myrank.uoffice_lv];
		_textPpt[0].text = myrank.upower + "";
		_iconUnion[0].SetUnion(myrank.ustate);

		// The list is cleared and rebuilt from the whole stored rank_list, so after a load every
		// earlier row is created again rather than only the new ones being appended.
		_universeList.Clear();
		for (int i = 0; i < universeList.rank_list.Count; ++i)
		{
			_UniverseRankListItem item = _universeList.AddItem<_UniverseRankListItem>();
			item.Refresh(universeList.rank_list[i]);
		}
	}

	/// <summary>
	/// 刷新星系排行
	/// </summary>
	public void RefreshGalaxyList()
	{
		P_GalaxyRankList galaxyList = Uinfo.Instance.WorldRank.GalaxyRankList;
		P_WorldRank myrank = galaxyList.my_rank;

		_textRankNum[1].text = myrank.rank + "";
		_textPlayerName[1].text = myrank.uname;
		_textLevel[1].text = "Lv." + myrank.ulevel;
		_textMilitaryRank[1].text = Constans.MilityLevelName[myrank.uoffice_lv];
		_textPpt[1].text = myrank.upower+"";
		_iconUnion[1].SetUnion(myrank.ustate);

		_galaxyList.Clear();
		for (int i = 0; i < galaxyList.rank_list.Count; ++i)
		{
			_UniverseRankListItem item = _galaxyList.AddItem<_UniverseRankListItem>();
			item.Refresh(galaxyList.rank_list[i]);
		}
	}

	void DetectUBottom(Vector2 call)
	{
		float contentPosY = _listContent[0].transform.localPosition.y;
		// Content y grows as the list scrolls up, so content height minus that offset minus
		// viewport height is how much content is still hidden below.
		float distanceToBottom = _listContent[0].sizeDelta.y - contentPosY - _listScrollRect[0].sizeDelta.y;

		if (distanceToBottom < MinBorderDistance)
		{
			OnUniverseBottom();
		}
	}

	void DetectGBottom(Vector2 call)
	{
		float contentPosY = _listContent[1].transform.localPosition.y;
		float distanceToBottom = _listContent[1].sizeDelta.y - contentPosY - _listScrollRect[1].sizeDelta.y;

		if (distanceToBottom < MinBorderDistance)
		{
			OnGalaxyBottom();
		}
	}

	public void OnShow()
	{
		Refresh(() =>
		{
			SwitchTab(0);

			// Vector2.up is the normalized position (0,1), which is the top of the list.
			_universeList.ScrollRect.normalizedPosition = Vector2.up;
			_galaxyList.ScrollRect.normalizedPosition = Vector2.up;

			// Clearing first keeps repeated OnShow calls from stacking duplicate listeners on the
			// same scroll rect.
			_universeList.ScrollRect.onValueChanged.RemoveAllListeners();
			_universeList.ScrollRect.onValueChanged.AddListener(DetectUBottom);

			_galaxyList.ScrollRect.onValueChanged.RemoveAllListeners();
			_galaxyList.ScrollRect.onValueChanged.AddListener(DetectGBottom);
		});
	}

	public void OnUniverseBottom()
	{
		// Inertia is stopped and the listener removed before the request, so further scroll events
		// cannot send more requests while this one is pending.
		_universeList.ScrollRect.StopMovement();

		_universeList.ScrollRect.onValueChanged.RemoveListener(DetectUBottom);

		Uinfo.Instance.WorldRank.GetUniverseRank((bool GotData) =>
		{
			RefreshUniverseList();

			// If GotData is false, the listener stays detached, so reaching the bottom again
			// requests nothing until the next OnShow.
			if (GotData)
			{
				_universeList.ScrollRect.onValueChanged.AddListener(DetectUBottom);
			}
		});
	}

	public void OnGalaxyBottom()
	{
		// Unlike the universe list, scrolling is stopped only after data arrives, not before the
		// request.
		_galaxyList.ScrollRect.onValueChanged.RemoveListener(DetectGBottom);

		Uinfo.Instance.WorldRank.GetGalaxyRank((bool GotData) =>
		{
			RefreshGalaxyList();

			if (GotData)
			{
				_galaxyList.ScrollRect.StopMovement();
				_galaxyList.ScrollRect.onValueChanged.AddListener(DetectGBottom);
			}
		});
	}
}
