/*
 * Runs a full-screen ship-shop dialog with two shop kinds, Lower and Senior, each with its own
 * ship list, in which the player views one ship at a time and draws ships for free, for items or
 * for gold. OnShow picks the shop entry and asks the ShipShop data to refresh; its callback fills
 * the ship list and builds the ship card, tab markers and bottom purchase buttons. Swipes and a
 * 4-second auto-advance in Update move _index around the list, and each change replays a
 * slide-and-fade animation, during which navigation is blocked by _isMoving. A timer callback
 * counts down to the next free draw and re-refreshes when it runs out, and the purchase buttons
 * send a request with an op code whose completion closes the dialog.
 */
using DG.Tweening;
using DG.Tweening.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _D_SpaceSales : Dialog, IUpdate
{
	#region Ref
	[Tooltip("战舰名称")]
	Text TextShipName;
	Image shipIcon;
	[Tooltip("武器名称")]
	Text TextWeponName;
	[Tooltip("攻击频率")]
	Text TextAtkRate;
	[Tooltip("火力")]
	Text TextWeponPower;
	[Tooltip("护盾")]
	Text TextShield;
	[Tooltip("防空")]
	Text TextPointDefense;
	[Tooltip("士兵载量")]
	Text TextHp;
	Slider[] _slider;

	TouchDrag _panelDrag;

	Image[] tabs;

	Sprite[] imgs;

	GameObject tab1;
	Button buy1Btn;
	Button buy10Btn;
	Button freeBtn;
	Text buy10Price;

	GameObject tab2;
	GameObject havegGo;

	RectTransform cardRect;
	RectTransform contentRect1;
	RectTransform contentRect2;
	RectTransform contentRect3;
	Image weaponImg;

	Text tipText;
	GameObject goldGo;
	GameObject normalGo;
	GameObject superGo;
	GameObject goldGo1;
	GameObject normalGo1;
	GameObject superGo1;
	Text tittleText;

	Image normalImg;
	Image superImg;

	Text haveItemText;
	GameObject itemGo;
	Text btn10Text;

	Text _tittleText; 
	Text _contentText;
	Text _weaponText;
	Text _weaponTittleText;
	#endregion
	/// <summary>
	/// Position of the shown ship in _allShipList; it wraps around in both directions.
	/// </summary>
	int _index; 
	List<int> _allShipList = new List<int>();
	int _showShipId;
	/// <summary>
	/// Config of the ship last passed to ShowShip(info), reused by the parameterless ShowShip
	/// overload.
	/// </summary>
	cfg_battle_ship _info;
	/// <summary>
	/// Shop entry key into ShipShop.DataDict, taken from lowerId or seniorId according to _type.
	/// </summary>
	int _id;
	MallShipType _type;

	/// <summary>
	/// False until the refreshed shop data has been applied; Update and UpdateTime do nothing while
	/// it is false.
	/// </summary>
	bool _init;
	/// <summary>
	/// Horizontal offset the ship card starts from when it slides in; for example a left swipe
	/// places it at x -200 and tweens it to 0.
	/// </summary>
	float _originX = 200f;

	public override bool IsFullScreen()
	{
		return true;
	}

	protected override void OnCreate()
	{
		InitListener();
	}

	protected override void InitRef()
	{
		TextShipName = transform.Find<Text>("AirShip/CardPart/TextName");
		TextWeponName = transform.Find<Text>("AirShip/Inf_02/TextWeponName");
		TextAtkRate = transform.Find<Text>("AirShip/Inf_02/TextAtkRate");
		TextWeponPower = transform.Find<Text>("AirShip/CardPart/ShipUnlock/Data/Text/TextWeponPower");
		TextShield = Find<Text>("AirShip/CardPart/ShipUnlock/Data/Text/TextShield");
		TextPointDefense = Find<Text>("AirShip/CardPart/ShipUnlock/Data/Text/TextPointDefense");
		TextHp = Find<Text>("AirShip/CardPart/ShipUnlock/Data/Text/TextHp");
		buy10Price = Find<Text>("Tab/02/buy10Btn/goldGo1/buy10Price");
		tipText = Find<Text>("Tab/TipText");
		tittleText = Find<Text>("AirShip/TitleText");
		haveItemText = transform.Find<Text>("Tab/Inf/haveItemText");
		btn10Text = Find<Text>("Tab/02/buy10Btn/btn10Text");

		_tittleText = transform.Find<Text>("AirShip/Inf_01/_tittleText");
		_contentText = transform.Find<Text>("AirShip/Inf_01/_contentText");
		_weaponText = Find<Text>("AirShip/Inf_02/_weaponText");
		_weaponTittleText = Find<Text>("AirShip/Inf_03/_weaponTittleText");

		shipIcon = transform.Find<Image>("AirShip/CardPart/Images/shipIcon");

		// The markers cover twelve positions; InitShipUI hides those at or beyond the ship count
		// of the current list.
		tabs = new Image[]
		{
			transform.Find<Image>("Button/Tab1"),
			transform.Find<Image>("Button/Tab2"),
			transform.Find<Image>("Button/Tab3"),
			transform.Find<Image>("Button/Tab4"),
			transform.Find<Image>("Button/Tab5"),
			transform.Find<Image>("Button/Tab6"),
			transform.Find<Image>("Button/Tab7"),
			transform.Find<Image>("Button/Tab8"),
			transform.Find<Image>("Button/Tab9"),
			transform.Find<Image>("Button/Tab10"),
			transform.Find<Image>("Button/Tab11"),
			transform.Find<Image>("Button/Tab12"),
		};

		weaponImg = transform.Find<Image>("AirShip/Inf_02/Icon/weaponImg");
		normalImg = transform.Find<Image>("Tab/Inf/normalImg");
		superImg = transform.Find<Image>("Tab/Inf/superImg");

		buy1Btn = transform.Find<Button>("Tab/02/buy1Btn");
		buy10Btn = transform.Find<Button>("Tab/02/buy10Btn");
		freeBtn = transform.Find<Button>("Tab/01/freeBtn");

		tab2 = Find("Tab/02").gameObject;
		tab1 = Find("Tab/01").gameObject;
		havegGo = Find("AirShip/CardPart/havegGo").gameObject;

		goldGo = Find("Tab/02/buy1Btn/goldGo").gameObject;
		normalGo = Find("Tab/02/buy1Btn/normalGo").gameObject;
		superGo = Find("Tab/02/buy1Btn/superGo").gameObject;

		goldGo1 = Find("Tab/02/buy10Btn/goldGo1").gameObject;
		normalGo1 = Find("Tab/02/buy10Btn/normalGo1").gameObject;
		superGo1 = Find("Tab/02/buy10Btn/superGo1").gameObject;

		itemGo = Find("Tab/Inf").gameObject;

		cardRect = transform.Find<RectTransform>("AirShip/CardPart");
		contentRect1 = transform.Find<RectTransform>("AirShip/Inf_02");
		contentRect2 = transform.Find<RectTransform>("AirShip/Inf_03");
		contentRect3 = transform.Find<RectTransform>("AirShip/Inf_01");


		imgs = new Sprite[0];
		_slider = new Slider[]
		{
			Find<Slider>("AirShip/CardPart/ShipUnlock/Data/Loading/Slider_1"),
			Find<Slider>("AirShip/CardPart/ShipUnlock/Data/Loading/Slider_2"),
			Find<Slider>("AirShip/CardPart/ShipUnlock/Data/Loading/Slider_3"),
			Find<Slider>("AirShip/CardPart/ShipUnlock/Data/Loading/Slider_4"),
		};
        _panelDrag = transform.Find<TouchDrag>("AirShip/Panel");
		// imgs[0] marks the selected tab and imgs[1] every other visible tab, as RefreshTabs uses
		// them.
		imgs = new Sprite[] { JDResources.Load<Sprite>("Button/btn_217"), JDResources.Load<Sprite>("Button/btn_216") };
	}

	protected override void OnClose()
	{
		// Takes down the ship model that ShowShip displayed through _ShipDisplayControl while the
		// dialog was open.
		_ShipDisplayControl.Instance.CloseShipShow();
	}

	public void OnShow(MallShipType type)
	{
		// _init is cleared before the asynchronous refresh so that Update and UpdateTime skip
		// frames until the new data has been applied in the callback.
		_index = 0;
		_init = false;
		Uinfo.Instance.ShipShop.Refresh(() =>
		{
			_type = type;
			_id = type == MallShipType.Lower ? Uinfo.Instance.ShipShop.lowerId : Uinfo.Instance.ShipShop.seniorId;
			InitData();
			_init = true;
			IniUI();
			// Restarting lastTime here gives the first ship a full 4 seconds before Update
			// advances to the next one.
			lastTime = Time.realtimeSinceStartup;
		});
	}
	/// <summary>
	/// Rebuilds the dialog from data already held by ShipShop, without the server refresh that
	/// OnShow waits on.
	/// </summary>
	public void Refresh(MallShipType type)
	{
		_type = type;
		_id = type == MallShipType.Lower ? Uinfo.Instance.ShipShop.lowerId : Uinfo.Instance.ShipShop.seniorId;
		InitData();
		_init = true;
		IniUI();
		lastTime = Time.realtimeSinceStartup;
	}
	void InitListener()
	{
		buy1Btn.onClick.SetListener(OnClick1Box);
		buy10Btn.onClick.SetListener(OnClick10Box);
		freeBtn.onClick.SetListener(OnClick1Box);
		_panelDrag.callbackLeft = OnClickLeftBtn;
		_panelDrag.callbackRight = OnClickRightBtn;
		// Both subscriptions are made once, in OnCreate, so they stay in place for later OnShow
		// calls on the same dialog.
		TimeManager.Instance.TimePass += UpdateTime;
		EventCenter.Instance.ShipShopUpdate.AddListener(() =>
		{
			// The shop-update event rebuilds the dialog only while it is on screen, and keeps the
			// shop type it already has.
			if (DialogManager.IsDialogShown("_D_SpaceSales"))
			{
				Refresh(_type);
			}
		});
	}
	/// <summary>
	/// Shows the countdown to the next free draw; it only applies to the Lower shop while no free
	/// draw is available and fewer than 5 of the daily free draws have been used.
	/// </summary>
	void UpdateTime(long time)
	{
		if (tipText == null)
		{
			return;
		}
		if (!_init || !gameObject.activeSelf)
		{
			return;
		}
		if (_type == MallShipType.Senior)
		{
			return ;
		}
		if (Uinfo.Instance.ShipShop.IsFree(_id))
		{
			return;
		}
        if (Uinfo.Instance.ShipShop.DataDict[_id].drawFreeCount >= 5)
        {
            return;
        }

        var t = Uinfo.Instance.ShipShop.DataDict[_id].LeftTime;
		if (t >= 0)
		{
			tipText.text = string.Format(Lang.Get("{0}后免费造舰1次"), GLobal.TimeFormat(Math.Max(0, t), false, true));
			return;
		}
		// Once LeftTime is negative the countdown has passed, so the shop data is fetched again;
		// clearing _init first keeps this branch from firing again on every tick until the
		// callback rebuilds the UI.
		_init = false;
		Uinfo.Instance.ShipShop.Refresh(() =>
		{
			InitData();
			IniUI();
			_init = true;
			lastTime = Time.realtimeSinceStartup;
		});
	}
	/// <summary>
	/// Steps to the previous ship, wrapping from the first to the last; for example with 3 ships
	/// and _index 0 the new index is 0 - 1 + 3 = 2.
	/// </summary>
	void OnClickLeftBtn()
	{
		if (_isMoving)
		{
			return;
		}
		var count = Uinfo.Instance.ShipShop.DataDict[_id].shipList.Count;
		if (_index >= 0)
		{
			if (_index - 1 < 0)
			{
				_index = _index - 1 + count;
			}
			else
			{
				_index--;
			}
			// Card and attributes are redrawn only when the new position holds a different ship
			// id; with a single ship both directions land on the same id and nothing animates.
			if (_allShipList[_index] != _showShipId)
			{
				_showShipId = _allShipList[_index];
				ShowShipDetail(true);
				RefreshShipUI();
			}
		}
	}
	/// <summary>
	/// Steps to the next ship with modulo wrap, for example with 3 ships index 2 becomes (2 + 1) %
	/// 3 = 0; Update also calls this for auto-advance.
	/// </summary>
	void OnClickRightBtn()
	{
		if (_isMoving)
		{
			return;
		}
		var count = Uinfo.Instance.ShipShop.DataDict[_id].shipList.Count;
		if (_index < count)
		{
			_index = (_index + 1) % count;
			if (_allShipList[_index] != _showShipId)
			{
				_showShipId = _allShipList[_index];
				ShowShipDetail(false);
				RefreshShipUI();
			}
		}
	}
	#region 初始化
	/// <summary>
	/// Takes the current entry's ship list and always restarts on its first ship.
	/// </summary>
	void InitData()
	{
		_allShipList = Uinfo.Instance.ShipShop.DataDict[_id].shipList;
		_index = 0;
		_showShipId = _allShipList[0];
	}
	void IniUI()
	{
		InitShipUI();
		RefreshTabs();
		InitBottomUI();
	}
	#endregion
	float lastTime;
	/// <summary>
	/// Auto-advances to the next ship once 4 seconds have passed since lastTime, but only when the
	/// list holds more than one ship; OnClickRightBtn returns early while an animation is running,
	/// and the animation resets lastTime when it finishes.
	/// </summary>
	public void Update()
	{
		if (!_init)
		{
			return;
		}
		if (Uinfo.Instance.ShipShop.DataDict[_id].shipList.Count > 1)
		{
			if (Time.realtimeSinceStartup - lastTime >= 4)
			{
				OnClickRightBtn();
			}
		}
	}
	#region 
	/// <summary>
	/// Full ship-card build used on show and refresh: unlike RefreshShipUI it also sets the shop
	/// title, shows or hides the tab markers, and plays the content reveal without sliding the
	/// card.
	/// </summary>
	void InitShipUI()
	{
		OnShowShipDetail();

		tittleText.text = string.Format(Lang.Get("获取{0}"), Cfg.ShipShop.GetDesc2(_id));
		tittleText.color = Cfg.ShipShop.GetDesc2Color(_id);

		var info = Cfg.Ship.GetPlayerShipData(_showShipId);
		TextShipName.text = string.Format("<Color={0}>[{1}]{2}</Color>",
			_ColorConfig.GetQuaColorText(info.qua),
			Cfg.Ship.GetShipTypeName(_showShipId),
			Cfg.Ship.GetShipName(_showShipId));
		shipIcon.sprite = Cfg.Ship.GetShipIcon(_showShipId, Cfg.Ship.GetShipStarLv(_showShipId));
		ShowShip(info);

		RefreshAttribute(_showShipId);

		var haveShip = Uinfo.Instance.ShipYard.HasShip(_showShipId);
		havegGo.SetActive(haveShip);

		var shipCount = Uinfo.Instance.ShipShop.DataDict[_id].shipList.Count;
		for (int i = 0; i < tabs.Length; i++)
		{
			tabs[i].gameObject.SetActive(i < shipCount);
		}
	}
	/// <summary>
	/// Only the first shipCount markers are given a sprite; the rest were hidden by InitShipUI.
	/// </summary>
	void RefreshTabs()
	{
		var shipCount = Uinfo.Instance.ShipShop.DataDict[_id].shipList.Count;
		for (int i = 0; i < shipCount; i++)
		{
			if (i == _index)
			{
				tabs[i].sprite = imgs[0];
			}
			else
			{
				tabs[i].sprite = imgs[1];
			}
		}
	}
	/// <summary>
	/// Redraws the card for a newly selected ship after a swipe or auto-advance; the slide
	/// animation itself is started by the caller through ShowShipDetail.
	/// </summary>
	void RefreshShipUI()
	{
		var info = Cfg.Ship.GetPlayerShipData(_showShipId);
		TextShipName.text = string.Format("<Color={0}>[{1}]{2}</Color>",
			_ColorConfig.GetQuaColorText(info.qua),
			Cfg.Ship.GetShipTypeName(_showShipId),
			Cfg.Ship.GetShipName(_showShipId));
		shipIcon.sprite = Cfg.Ship.GetShipIcon(_showShipId, Cfg.Ship.GetShipStarLv(_showShipId));
		ShowShip(info);

		RefreshAttribute(_showShipId);

		bool haveShip = Uinfo.Instance.ShipYard.HasShip(_showShipId);
		if (haveShip)
		{
			havegGo.SetActive(true);
		}
		else
		{
			havegGo.SetActive(false);
		}
		RefreshTabs();
		
	}
	/// <summary>
	/// Builds the purchase area: a free draw shows tab1 with the free button, otherwise tab2 shows
	/// the item or gold buy buttons laid out according to the shop type and how many draw items the
	/// bag holds.
	/// </summary>
	void InitBottomUI()
	{
		buy10Price.text = "" + Uinfo.Instance.ShipShop.DataDict[_id].price10;

		bool isFree = Uinfo.Instance.ShipShop.IsFree(_id);
		tab1.SetActive(isFree);
		tab2.SetActive(!isFree);

		haveItemText.text = "×" + Uinfo.Instance.Bag.GetItemCount(Uinfo.Instance.ShipShop.DataDict[_id].itemId);

		var itemCount = Uinfo.Instance.Bag.GetItemCount(Uinfo.Instance.ShipShop.DataDict[_id].itemId);
		switch (_type)
		{
			case MallShipType.Lower:
				normalImg.gameObject.SetActive(true);
				superImg.gameObject.SetActive(false);
				if (Uinfo.Instance.ShipShop.IsFree(_id))
				{
					// Shows the free draws left out of 5, for example drawFreeCount 2 gives 3/5.
					tipText.text = string.Format(Lang.Get("免费造舰次数：<Color=#00FF00FF>{0}</Color>/{1}"), 5 - Uinfo.Instance.ShipShop.DataDict[_id].drawFreeCount, 5);
					itemGo.SetActive(false);

				}
				else
				{
					itemGo.SetActive(true);
					if (Uinfo.Instance.ShipShop.DataDict[_id].drawFreeCount >= 5)
					{
						tipText.text = string.Format(Lang.Get("今日免费次数已用完\n每日凌晨五点刷新"));
					}
					// With one item or none only the single-draw button is shown, centred at x 0;
					// otherwise it moves to x -168 to share the row with the multi-draw button.
					if (itemCount <= 1)
					{
						buy10Btn.gameObject.SetActive(false);
						buy1Btn.transform.localPosition = new Vector3(0, -40, 0);
					}
					else
					{
						buy10Btn.gameObject.SetActive(true);
						buy1Btn.transform.localPosition = new Vector3(-168, -40, 0);

						// The multi-draw label is capped at 10, for example 7 items give 7 draws
						// and 15 items give 10.
						var num = itemCount <= 10 ? itemCount : 10;
						btn10Text.text = string.Format(Lang.Get("造舰{0}次"), num);
					}
					goldGo.SetActive(false);
					normalGo.SetActive(true);
					superGo.SetActive(false);
					normalGo.GetComponentInChildren<Text>().text = "×1";

					goldGo1.SetActive(false);
					normalGo1.SetActive(true);
					superGo1.SetActive(false);
					normalGo1.GetComponentInChildren<Text>().text = "×" + Uinfo.Instance.ShipShop.GetItemCostNum(_id);
				}
				break;
			case MallShipType.Senior:
				normalImg.gameObject.SetActive(false);
				superImg.gameObject.SetActive(true);
				normalGo.SetActive(false);
				normalGo1.SetActive(false);
				// The Senior tip text is a format string from the shop config, filled with the
				// count returned by GetLeftCount.
				tipText.text = string.Format(Cfg.ShipShop.GetDesc3(_id), Uinfo.Instance.ShipShop.GetLeftCount(_id));
				if (Uinfo.Instance.ShipShop.IsFree(_id))
				{
					itemGo.SetActive(false);
				}
				else
				{
					// With draw items in the bag the single draw shows an item cost of 1; without
					// any it shows the gold price from GetPrice1.
					if (itemCount > 0)
					{
						itemGo.SetActive(true);
						goldGo.SetActive(false);
						superGo.SetActive(true);
						superGo.GetComponentInChildren<Text>().text = "×1";
					}
					else
					{
						itemGo.SetActive(false);
						goldGo.SetActive(true);
						superGo.SetActive(false);
						goldGo.GetComponentInChildren<Text>().text = "" + Uinfo.Instance.ShipShop.GetPrice1(_id);
					}
					// More than one item switches the multi-draw button to an item cost with a
					// label capped at 10 draws; otherwise it shows the gold price from GetPrice10
					// and a fixed 10-draw label.
					if (itemCount > 1)
					{
						goldGo1.SetActive(false);
						superGo1.SetActive(true);
						superGo1.GetComponentInChildren<Text>().text = "×" + Uinfo.Instance.ShipShop.GetItemCostNum(_id);
						buy10Btn.gameObject.SetActive(true);
						buy1Btn.transform.localPosition = new Vector3(-168, -40, 0);
						itemCount = itemCount <= 10 ? itemCount : 10;
						btn10Text.text = string.Format(Lang.Get("造舰{0}次"), itemCount);
					}
					else
					{
						goldGo1.SetActive(true);
						superGo1.SetActive(false);
						goldGo1.GetComponentInChildren<Text>().text = "" + Uinfo.Instance.ShipShop.GetPrice10(_id);
						buy10Btn.gameObject.SetActive(true);
						buy1Btn.transform.localPosition = new Vector3(-168, -40, 0);

						btn10Text.text = string.Format(Lang.Get("造舰10次"));
					}
				}
				break;
		}
		tipText.gameObject.SetActive(true);
	}
	#endregion
	#region 事件处理
	void ShowShip(cfg_battle_ship info)
	{
        _info = info;
		_ShipDisplayControl.Instance.ShowShip(info.ship_id, _ShipDisplayControl.DisplayMode.Static);
	}
	/// <summary>
	/// Reshows the model stored in _info; it depends on ShowShip(info) having run first.
	/// </summary>
	void ShowShip()
	{
		_ShipDisplayControl.Instance.ShowShip(_info.ship_id, _ShipDisplayControl.DisplayMode.Static);
	}

	/// <summary>
	/// Fills the stat texts and animates each trait bar from 0 to trait value / 100 over one
	/// second, for example a fire trait of 75 ends at 0.75; it also refreshes the type description
	/// texts.
	/// </summary>
	void RefreshAttribute(int shipId)
	{
		var attr = Cfg.Ship.GetPlayerShipData(shipId);
		var sInfo = Cfg.Ship.ToShipInfo(shipId);

        TextWeponName.text = Cfg.Ship.GetShipNameWithType(shipId);
		TextWeponName.text = Cfg.Ship.GetWeaponTypeName(shipId);
		TextPointDefense.text = sInfo.anti_aircraft + "";
		TextAtkRate.text = string.Format(Lang.Get("攻击频率") +" : {0:0.0}s", attr.atk_interval);
		TextWeponPower.text = sInfo.GetFirePower() + "";
		TextShield.text = sInfo.shield + "";
		TextHp.text = sInfo.hp_max + "";

		var trait = Cfg.Ship.GetShipTrait(Cfg.Ship.GetPlayerShipData(shipId).ship_trait);
		_slider[0].value = 0;
		DOTween.To(() => _slider[0].value, (x) => _slider[0].value = x, trait.fire / 100.0f, 1);
		_slider[1].value = 0;
		DOTween.To(() => _slider[1].value, (x) => _slider[1].value = x, trait.shield / 100.0f, 1);
		_slider[2].value = 0;
		DOTween.To(() => _slider[2].value, (x) => _slider[2].value = x, trait.anti_aircraft / 100.0f, 1);
		_slider[3].value = 0;
		DOTween.To(() => _slider[3].value, (x) => _slider[3].value = x, trait.hp_max / 100.0f, 1);
		weaponImg.sprite = Cfg.Ship.GetWeaponIcon(shipId);

		InitDetailShip();
	}
	/// <summary>
	/// Multi-draw request: the Lower shop always sends op 2 with GetItemCostNum as the count, while
	/// the Senior shop sends op 2 when that cost is at least 1 and op 3 with a count of 10
	/// otherwise; the dialog closes when the request completes.
	/// </summary>
	void OnClick10Box()
	{
		var costNum = (int)Uinfo.Instance.ShipShop.GetItemCostNum(_id);

		if (_type == MallShipType.Lower)
		{
			Uinfo.Instance.ShipShop.SendShipShop(_id, (int)_type, 2, costNum, Close);
			return;
		}
		if (costNum >= 1)
		{
			Uinfo.Instance.ShipShop.SendShipShop(_id, (int)_type, 2, costNum, Close);
		}
		else
		{
			Uinfo.Instance.ShipShop.SendShipShop(_id, (int)_type, 3, 10, Close);
		}
	}
	/// <summary>
	/// Single-draw request: op 1 when a free draw is available, op 2 for the Lower shop or when the
	/// bag holds the draw item, and op 3 otherwise, the same case in which the single-draw button
	/// shows the gold price.
	/// </summary>
	void OnClick1Box()
	{
		int op;
		if (Uinfo.Instance.ShipShop.IsFree(_id))
		{
			op = 1;
		}
		else if (_type == MallShipType.Lower)
		{
			op = 2;
		}
		else
		{
			if (Uinfo.Instance.Bag.GetItemCount(Uinfo.Instance.ShipShop.DataDict[_id].itemId) > 0)
			{
				op = 2;
			}
			else
			{
				op = 3;
			}
		}
		Uinfo.Instance.ShipShop.SendShipShop(_id, (int)_type, op, 1, Close);
	}
	#endregion
	#region 动画
	/// <summary>
	/// Hides and collapses the three info panels before the reveal coroutine starts; the card is
	/// not moved, so its tween to x 0 has no visible effect on first show.
	/// </summary>
	void OnShowShipDetail()
	{
		_isMoving = true;
		contentRect1.GetComponent<CanvasGroup>().alpha = 0;
		contentRect2.GetComponent<CanvasGroup>().alpha = 0;
		contentRect3.GetComponent<CanvasGroup>().alpha = 0;

		contentRect1.localScale = new Vector3(1, 0, 1);
		contentRect2.localScale = new Vector3(1, 0, 1);
		contentRect3.localScale = new Vector3(1, 0, 1);

		StartCoroutine(_ShowShipDetail());
	}
	/// <summary>
	/// Places the card off to the side the swipe came from, faded out, so the coroutine can slide
	/// it back to the centre.
	/// </summary>
	void ShowShipDetail(bool left)
	{
		_isMoving = true;
		cardRect.GetComponent<CanvasGroup>().alpha = 0;
		cardRect.localPosition = left ? new Vector3(-_originX, 0, 0) : new Vector3(_originX, 0, 0);

		contentRect1.GetComponent<CanvasGroup>().alpha = 0;
		contentRect2.GetComponent<CanvasGroup>().alpha = 0;
		contentRect3.GetComponent<CanvasGroup>().alpha = 0;

		contentRect1.localScale = new Vector3(1, 0, 1);
		contentRect2.localScale = new Vector3(1, 0, 1);
		contentRect3.localScale = new Vector3(1, 0, 1);

		StartCoroutine(_ShowShipDetail());
	}
	/// <summary>
	/// Timeline: the card slides for 0.8 s while fading in over 1 s, then Inf_02, Inf_03 and Inf_01
	/// each unfold over 0.2 s at 0.8 s, 1.0 s and 1.2 s. _isMoving is cleared as the last panel
	/// starts, so swipes are accepted again about 0.2 s before its tween ends.
	/// </summary>
	IEnumerator _ShowShipDetail()
	{
		cardRect.DOLocalMoveX(0, 0.8f);
		cardRect.GetComponent<CanvasGroup>().DOFade(1, 1);
		yield return new _WaitForSeconds(0.8f);
		contentRect1.GetComponent<CanvasGroup>().DOFade(1, 0.2f);
		contentRect1.DOScaleY(1, 0.2f);
		yield return new _WaitForSeconds(0.2f);
		contentRect2.GetComponent<CanvasGroup>().DOFade(1, 0.2f);
		contentRect2.DOScaleY(1, 0.2f);
		yield return new _WaitForSeconds(0.2f);
		contentRect3.GetComponent<CanvasGroup>().DOFade(1, 0.2f);
		contentRect3.DOScaleY(1, 0.2f);
		_isMoving = false;
		lastTime = Time.realtimeSinceStartup;
	}
	#endregion
	/// <summary>
	/// Sets the title and weapon texts from the ship type abbreviation; an unlisted abbreviation
	/// falls through to default and leaves the texts from the previous ship.
	/// </summary>
	void InitDetailShip()
	{
		var typeStr = Cfg.Ship.GetShipTypeName(_showShipId);
		switch (typeStr)
		{case "FF":
				_tittleText.text = "[FF] " + Lang.Get("护卫舰") + Lang.Get("缩写");
				_weaponText.text = Lang.Get("特制钨合金弹芯");
				_weaponTittleText.text = Lang.Get("拥有强力护盾,能有效抵御激光伤害");
				break;

			case "DD":
				_tittleText.text = "[DD] " + Lang.Get("驱逐舰") + Lang.Get("缩写");
				_weaponText.text = Lang.Get("最新极速变轨突防技术");
				_weaponTittleText.text = Lang.Get("均衡的防空性能和护盾抗性");
				break;

			case "CA":
				_tittleText.text = "[CA] " + Lang.Get("巡洋舰") + Lang.Get("缩写");
				_weaponText.text = Lang.Get("中等强度激光伤害");
				_weaponTittleText.text = Lang.Get("防空性能优异,能有效抵御导弹和战机伤害");
				break;

			case "BB":
				_tittleText.text = "[BB] " + Lang.Get("战列舰") + Lang.Get("缩写");
				_weaponText.text = Lang.Get("高强度激光伤害");
				_weaponTittleText.text = Lang.Get("护盾抗性较强,防空性能较弱");
				break;
			case "CV":
				_tittleText.text = "[CV] " + Lang.Get("航母") + Lang.Get("缩写");
				_weaponText.text = Lang.Get("贴近敌舰造成巨大伤害");
				_weaponTittleText.text = Lang.Get("防空性能较强,护盾抗性较弱");
				break;

			default:
				break;
		}
		var type = Cfg.Ship.GetShipType(_showShipId);
		_contentText.text = string.Format(Lang.Get("{0}是一艘{1} {2}"), Cfg.Ship.GetShipName(_showShipId), Cfg.Ship.GetShipQuaNameAbbr(Cfg.Ship.GetShipQua(_showShipId)), Cfg.Ship.GetShipTypeNameByType(type));
	}
	bool _isMoving;
	/// <summary>
	/// Stopping the coroutines can leave _isMoving set to true mid-animation, which is why OnEnable
	/// clears it.
	/// </summary>
	void OnDisable()
	{
		StopAllCoroutines();
	}
	/// <summary>
	/// Clears any flag left by an interrupted animation and restarts the auto-advance timer so the
	/// dialog does not skip ahead at once after being re-enabled.
	/// </summary>
	void OnEnable()
	{
		_isMoving = false;
		lastTime = Time.realtimeSinceStartup;
	}
}
