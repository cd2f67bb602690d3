/*
 * Builds the shipyard ship list tab. Six buttons filter ships by type, where 0 means all types.
 * The list shows ships with a nonzero team_id first, ordered by team and then battle points,
 * followed by unassigned ships ordered by quality and then battle points. _ShipyardItemIdle fills
 * each row and opens detail or share dialogs for its ship. Many EventCenter events redraw the
 * current tab, but RefreshItems returns early unless the shipyard dialog is shown.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class _ShipyardItem
{
	/// <summary>
	/// 舰队在列表中的种类
	/// </summary>
	public enum ShipYardItemType
	{
		Atk,
		Def,
	}
}

public class _ShipyardItemIdle : ListItem
{
	private Text _Busy_textShipName;

	private Text _Busy_TextRobotNum;

	[Tooltip("战舰图标")]
	private Image _Busy_imgShipIcon;

	[Tooltip("图标背景")]
	public Image _Busy_IconBack;

	[Tooltip("战斗力")]
	private Text _textFight;

	[Tooltip("等级")]
	private Text _textLv;

	[Tooltip("战舰详情按钮")]
	private Button _Details;

	[Tooltip("战舰分享按钮")]
	private Button _share;

	private P_ShipInfo ShipInfo;

	/// <summary>
	/// One marker for each of teams 1–3; SetTeamIdImg shows only the marker matching the ship's
	/// team_id.
	/// </summary>
	public GameObject[] ImgTeamID;

	public override void OnCreate()
	{
		_Busy_textShipName = transform.Find<Text>("Busy/Text_01");
		_Busy_TextRobotNum = transform.Find<Text>("Busy/Text_02");
		_Busy_imgShipIcon = transform.Find<Image>("Busy/Icon/ImageShip");
		_Busy_IconBack = transform.Find<Image>("Busy/Icon/ImageBack");
		_textFight = transform.Find<Text>("Busy/Text");
		_textLv = transform.Find<Text>("Busy/Text_Lv");
		_Details = transform.Find<Button>("Bg");
		_share = transform.Find<Button>("Busy/Button");

		ImgTeamID = new GameObject[3];
		ImgTeamID[0] = transform.Find("Busy/Image_01").gameObject;
		ImgTeamID[1] = transform.Find("Busy/Image_02").gameObject;
		ImgTeamID[2] = transform.Find("Busy/Image_03").gameObject;

		// Both click handlers read ShipInfo at click time, so they act on whatever ship the last
		// Refresh stored.
		_Details.onClick.AddListener(delegate
		{
			DialogManager.Show<_D_Airship>().OnShow(ShipInfo);
		});

		_share.onClick.AddListener(() =>
		{
			ShareShip();
		});
	}

	public void Refresh(P_ShipInfo info)
	{
		ShipInfo = info;

		// Busy status maps to the Busy slot state; Idle and every other status map to Free.
		if (info.status == (int)P_ShipInfo.StatusEnum.Idle)
		{
			SetState(ShipSlotState.Free);
		}
		else if (info.status == (int)P_ShipInfo.StatusEnum.Busy)
		{
			SetState(ShipSlotState.Busy);
		}
		else
		{
			SetState(ShipSlotState.Free);
		}

		_Busy_textShipName.text = GetShipName(info);

		_textLv.text = string.Format("Lv.{0}", info.ship_lv);
		_Busy_imgShipIcon.sprite = Cfg.Ship.GetShipIcon(info.ship_id, info.star_lv);
		//战斗力
		_textFight.text = Lang.Get("战斗力") + "：" + ShipInfo.CaculateBattlePoint();
		_Busy_TextRobotNum.text = string.Format(Lang.Get("最大载兵量") + " : {0}", ShipInfo.hp_max);
		_Busy_IconBack.sprite = Cfg.Ship.GetShipQuaIcon(Uinfo.Instance.ShipYard.GetShipQua(info.ship_id));

		SetTeamIdImg(info);
	}

	public void SetState(ShipSlotState state)
	{
		var st = state;
		switch (st)
		{
			case ShipSlotState.Free:
				{
					break;
				}
			case ShipSlotState.Busy:

				break;
		}
	}

	private string GetShipName(P_ShipInfo info)
	{
		// The argument order differs from the placeholder order: the colour is argument 1 and goes
		// into the tag. The type tag and name are joined with no space, and the reform suffix,
		// indexed by star_lv, follows after a space.
		return string.Format("<Color={1}>{0}{2} {3}</Color>", Cfg.Ship.ShipTypeTag[Cfg.Ship.GetShipType(info.ship_id)], _ColorConfig.GetQuaColorText(Uinfo.Instance.ShipYard.GetShipQua(info.ship_id)), Cfg.Ship.GetShipName(info.ship_id), Constans.ReformNum[info.star_lv]);
	}

	private void SetTeamIdImg(P_ShipInfo info)
	{
		for (int i = 0; i < ImgTeamID.Length; i++)
		{
			// Marker index i matches team i+1, so team_id 2 shows ImgTeamID[1]; team_id 0 or above
			// 3 hides all markers.
			if (i + 1 == info.team_id)
		   {
				ImgTeamID[i].gameObject.SetActive(true);
			}
			else
			{
				ImgTeamID[i].gameObject.SetActive(false);
			}
		}
	}

	private void ShareShip()
	{
		Debug.Assert(ShipInfo != null, "ShipInfo should not null");

		DialogManager.Show<_D_ShareShipToChat>().OnShowShareShip(ShipInfo);
	}
}

public class _ShipyardTab4 : TabViewBase
{
	[Tooltip("战舰列表")]
	private ListView _listView;

	[Tooltip("按钮列表")]
	private Button[] _btnList;

	[Tooltip("按钮状态图片")]
	private Sprite[] _spriteBtnState;

	[Tooltip("按钮普通图标")]
	private Sprite[] _iconNormalTabBtns;

	[Tooltip("按钮高亮图标")]
	private Sprite[] _iconHighLightTabBtns;

	[Tooltip("空闲提示")]
	private GameObject _FreePage;

	[Tooltip("解锁舰队")]
	private Text _textUnlockNum;

	[Tooltip("上阵数量")]
	private Text _textUpNum;

	[Tooltip("菜单按钮文字颜色")]
	private Color[] _colorMenu;

	/// <summary>
	/// Selected button index, which doubles as the ship type filter. It starts at 0, so
	/// SwitchTab(0) returns early until another tab has been chosen.
	/// </summary>
	private int TabNum = 0;

	/// <summary>
	/// Set to whichever instance last ran Awake.
	/// </summary>
	public static _ShipyardTab4 _instance;

	public override void Awake()
	{
		base.Awake();
		_instance = this;

		// Button index equals the ship type it filters: index 0 is the all button, and 1–5 are
		// types 1–5.
		_btnList = new Button[6];
		_btnList[0] = transform.FindButton("ButtonAll");
		_btnList[1] = transform.FindButton("Menu/Scroll View/Viewport/Content/Button1");
		_btnList[2] = transform.FindButton("Menu/Scroll View/Viewport/Content/Button2");
		_btnList[3] = transform.FindButton("Menu/Scroll View/Viewport/Content/Button3");
		_btnList[4] = transform.FindButton("Menu/Scroll View/Viewport/Content/Button4");
		_btnList[5] = transform.FindButton("Menu/Scroll View/Viewport/Content/Button5");

		//按钮状态图片
		_spriteBtnState = new Sprite[2];
		_spriteBtnState[0] = JDResources.Load<Sprite>("Button/btn_49");
		_spriteBtnState[1] = JDResources.Load<Sprite>("Button/btn_48");

		//按钮普通图标
		_iconNormalTabBtns = new Sprite[6];
		// The all button has no type icon, and SwitchTab skips its Image child, so these nulls are
		// never assigned.
		_iconNormalTabBtns[0] = null;
		_iconNormalTabBtns[1] = JDResources.Load<Sprite>("ShipTypeIcons/1_0_0");
		_iconNormalTabBtns[2] = JDResources.Load<Sprite>("ShipTypeIcons/2_0_0");
		_iconNormalTabBtns[3] = JDResources.Load<Sprite>("ShipTypeIcons/3_0_0");
		_iconNormalTabBtns[4] = JDResources.Load<Sprite>("ShipTypeIcons/4_0_0");
		_iconNormalTabBtns[5] = JDResources.Load<Sprite>("ShipTypeIcons/5_0_0");

		//按钮高亮图标
		_iconHighLightTabBtns = new Sprite[6];
		_iconHighLightTabBtns[0] = null;
		_iconHighLightTabBtns[1] = JDResources.Load<Sprite>("ShipTypeIcons/1_0_1");
		_iconHighLightTabBtns[2] = JDResources.Load<Sprite>("ShipTypeIcons/2_0_1");
		_iconHighLightTabBtns[3] = JDResources.Load<Sprite>("ShipTypeIcons/3_0_1");
		_iconHighLightTabBtns[4] = JDResources.Load<Sprite>("ShipTypeIcons/4_0_1");
		_iconHighLightTabBtns[5] = JDResources.Load<Sprite>("ShipTypeIcons/5_0_1");

		_FreePage = transform.Find("Free_page").gameObject;
		_textUnlockNum = transform.Find<Text>("ButtomText/TextTeam");
		_textUpNum = transform.Find<Text>("ButtomText/TextNum");

		_colorMenu = new Color[2];
		// Index 0 is the text colour of the selected button and index 1 the colour of the others.
		_colorMenu[0] = Color.white;
		_colorMenu[1] = new Color(67f / 255f, 225f / 255f, 238f / 255f, 1f);

		Transform trans = transform.Find("Scroll View");
		_listView = ListView.Create<_ShipyardItemIdle>(trans);

		for (int i = 0; i < _btnList.Length; i++)
		{
			Button btn = _btnList[i];
			// Copying the loop index gives each closure its own tab value instead of the final
			// value of i.
			int tab = i;
			btn.onClick.AddListener(() =>
			{
				SwitchTab(tab);
			});
		}

		// Every one of these events just redraws the current tab, whatever changed.
		EventCenter.Instance.ChangeFleetAtk.AddListener(() =>
		{
			RefreshItems(TabNum);
		});

		EventCenter.Instance.ShipLvChanged.AddListener(() =>
		{
			RefreshItems(TabNum);
		});

		EventCenter.Instance.ShipStarLvChanged.AddListener(() =>
		{
			RefreshItems(TabNum);
		});

		EventCenter.Instance.ShipEquipUpgrade.AddListener(slot =>
		{
			RefreshItems(TabNum);
		});

		EventCenter.Instance.ShipAttributeChanged.AddListener(() =>
		{
			RefreshItems(TabNum);
		});

		EventCenter.Instance.ShipQuaChanged.AddListener(() =>
		{
			RefreshItems(TabNum);
		});

		EventCenter.Instance.UpdateResInfo.AddListener((P_ResInfo info) =>
		{
			RefreshItems(TabNum);
		});
		EventCenter.Instance.UpdatePlayerItem.AddListener(() =>
		{
			RefreshItems(TabNum);
		});

		EventCenter.Instance.UpdateFleetInfo.AddListener(() =>
		{
			RefreshItems(TabNum);
		});
	}

	List<P_ShipInfo> battleShips = new List<P_ShipInfo>();

	List<P_ShipInfo> freeShips = new List<P_ShipInfo>();

	private void RefreshItems(int type = 0)
	{
		// Skips all work while the shipyard dialog is hidden; OnShow redraws the tab later.
		if (!DialogManager.IsDialogShown(nameof(_D_Shipyard)))
		{
			return;
		}

		_listView.Clear();

		_textUnlockNum.text = string.Format(Lang.Get("已解锁舰队数量：{0}"), Uinfo.Instance.ShipYard.MaxAtkShipSlots);
		// The on-duty limit is the fleet count times the slots per fleet, so 3 fleets × 5 slots
		// shows as n/15.
		int num = Uinfo.Instance.ShipYard.MaxFleetCount * Uinfo.Instance.ShipYard.MaxAtkShipSlots;
		_textUpNum.text = string.Format(Lang.Get("当前上阵战舰数量：{0}/{1}"), Uinfo.Instance.ShipYard.AtkShipsNum, num);

		List<P_ShipInfo> shipInfos = Uinfo.Instance.ShipYard.UsedShips;

		int _count = 0;

		battleShips.Clear();
		freeShips.Clear();

		for (int i = 0; i < shipInfos.Count; i++)
		{
			P_ShipInfo item = shipInfos[i];
			// Type 0 matches every ship; otherwise only ships whose type equals the tab index are
			// kept.
			if (item.type == type || type == 0)
			{
				if (item.team_id != 0)
				{
					battleShips.Add(item);
				}
				else
				{
					freeShips.Add(item);
				}

				// Counts every ship that passed the filter; when none did, the empty-state page is
				// shown instead.
				_count++;
			}
		}

		// Example: team 1 ships with 500 and 300 points and a team 2 ship with 800 list as 500,
		// 300, 800.
		var orderShip = battleShips.OrderBy(a => a.team_id).ThenByDescending(a => a.battlePoint);

		foreach (var item in orderShip)
		{
			var temItem = _listView.AddItem<_ShipyardItemIdle>();
			temItem.Refresh(item);
		}

		// These lists are fields reused on each refresh, so they are emptied both before filling
		// and after use.
		battleShips.Clear();

		// Unassigned ships are ordered by quality, highest first, with ties broken by battle
		// points, highest first.
		var orderShip1 = freeShips.OrderByDescending(a => a.qua).ThenByDescending(a => a.battlePoint);

		foreach (var item in orderShip1)
		{
			var temItem = _listView.AddItem<_ShipyardItemIdle>();
			temItem.Refresh(item);
		}

		freeShips.Clear();

		if (_count == 0)
		{
			_FreePage.SetActive(true);
		}
		else
		{
			_FreePage.SetActive(false);
		}
	}

	public void SwitchTab(int tab)
	{
		// Clicking the tab that is already selected does nothing, so no redraw happens.
		if (tab == TabNum)
		{
			return;
		}
		TabNum = tab;

		Button b = _btnList[TabNum];
		int type = 0;
		// Only the clicked button matches, so type ends equal to TabNum. That button gets state
		// sprite 0, its highlight icon and text colour 0, and every other button gets the normal
		// set.
		for (int i = 0; i < _btnList.Length; i++)
		{
			if (b == _btnList[i])
			{
				type = i;
				_btnList[i].GetComponent<Image>().sprite = _spriteBtnState[0];
				if (i != 0)
				{
					_btnList[i].transform.Find("Image").GetComponent<Image>().sprite = _iconHighLightTabBtns[i];
				}
				_btnList[i].transform.Find("Text").GetComponent<Text>().color = _colorMenu[0];
			}
			else
			{
				_btnList[i].GetComponent<Image>().sprite = _spriteBtnState[1];
				if (i != 0)
				{
					_btnList[i].transform.Find("Image").GetComponent<Image>().sprite = _iconNormalTabBtns[i];
				}
				_btnList[i].transform.Find("Text").GetComponent<Text>().color = _colorMenu[1];
			}
		}

		RefreshItems(type);

	}

	public override void OnShow()
	{
		RefreshItems(TabNum);
	}
}
