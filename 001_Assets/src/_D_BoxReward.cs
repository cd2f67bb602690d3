/*
 * Plays a full-screen reward reveal after a draw: the box effect slides up while the canvas fades
 * in, then each prize pops out one at a time and settles into a grid of up to four columns. The
 * eight-argument OnShow credits every prize to the player before any animation runs, splitting
 * ships into already-owned ones, which are shown turning into parts, and new ones. The string
 * OnShow credits a plain reward and hides the reopen button. ShowNewReward2 and ShowCloseShipTween
 * call each other through sequence callbacks, so the chain runs until the last prize reveals the
 * buttons.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _D_BoxReward : Dialog
{
	/// <summary>
	/// Caches child widgets by path; OnCreate and both OnShow overloads use these references, so
	/// they must be set first.
	/// </summary>
	protected override void InitRef()
	{
		_title = transform.Find<Text>("Text_title");
		_title2 = transform.Find<Text>("Text_title2");
		_shipName = transform.Find<Text>("Text_name");
		_retake = transform.Find<Text>("Btns/ReOpen/Text_reopen");
		_itemNum = transform.Find<Text>("Obj_Consum/Text_num");
		_buyPrice = transform.Find<Text>("Btns/ReOpen/Price2/Text_price");
		_reOpenBox = transform.Find<Button>("Btns/ReOpen");
		_itemImg = transform.Find<Image>("Obj_Consum/Img_icon");
		_consumObj = transform.Find<Transform>("Obj_Consum").gameObject;
		_costIcon = transform.Find<Image>("Btns/ReOpen/Price2/Img_icon");
		_canvasGroup = transform.GetComponent<CanvasGroup>();
		_box = transform.Find<Transform>("BoxEffect").gameObject;
		_reOpenObj = _reOpenBox.gameObject;

		_btns = transform.Find<Transform>("Btns").gameObject;
	}

	#region 初始化
	private Text _title;
	private Text _title2;
	private Text _shipName;
	private Text _retake;
	private Button _reOpenBox;
	private GameObject _reOpenObj;
	private GameObject _consumObj;
	private Image _itemImg;
	private Text _itemNum;
	private Text _buyPrice;
	private Image _costIcon;
	private CanvasGroup _canvasGroup;

	private GameObject _box;

	private GameObject _btns;
	#endregion

	private float _bgAppearTime;
	private float _boxToPosTime;
	private Vector3 _boxEndPos;
	private Vector3 _boxStartPos;
	// 当前展示的项目
	private BoxPrizeItem _activeItem;
	/// <summary>
	/// Index in _prizes of the item last shown; ShowCloseShipTween uses it to pick the grid slot
	/// for the ship it parks.
	/// </summary>
	private int _activeIndex;

	/// <summary>
	/// Prizes left to reveal; the eight-argument OnShow removes the first parsed entry, so indices
	/// here match the keys of _hadShips and _hadNoShips.
	/// </summary>
	private List<P_Item3> _prizes;
	//战船第一个列表位置
	Vector3 _firstPos;
	//战船间距
	int _colSpace;
	int _rowSpace;
	//关闭回调
	private Action _callback;

	protected override void OnCreate()
	{
		_bgAppearTime = 2f;
		_boxToPosTime = 1f;
		// The box starts lower left and ends centred lower down; _firstPos is the top-left grid
		// slot, with columns _colSpace apart and rows _rowSpace apart.
		_boxEndPos = new Vector3(0, -300, 0);
		_boxStartPos = new Vector3(-230, -400, 0);

		_firstPos = new Vector3(-255, 205, 0);
		_colSpace = 170;
		_rowSpace = 195;
		_hadShips = new Dictionary<int, int>(2);
		_hadNoShips = new Dictionary<int, int>(2);
		_renderOrder = new List<int>(8);

		var grid_tran = transform.Find<RectTransform>("Rewards");
		// ShowNewReward2 adds prize items here one by one and then moves them by hand.
		listView = ListView.Create<BoxPrizeItem>(null, grid_tran);
		_reOpenBox.onClick.AddListener(() =>
	   {
		   OpenBoxAgain();
	   }
	   );
	}

	//展示总参过程
	private Sequence _totalseq;
	//展示起始动画
	private Sequence _startseq;
	//关闭上一个战船动画
	private Sequence closeShipTween;
	//结束完成
	private bool _close;
	//重复战船列表
	private Dictionary<int, int> _hadShips;
	//不重复战船列表
	private Dictionary<int, int> _hadNoShips;

	/// <summary>
	/// _type picks the shop id on reopen (1 uses lowerId, anything else seniorId); _mode picks the
	/// cost branch in SetReopenCost (2 or 3).
	/// </summary>
	private int _type;
	private int _mode;
	private int _count;
	private int _id;
	//书箱
	private P_Item _expBox;

	public void OnShow(List<P_Item3> get_items, List<P_ShipInfo> get_ships, string drawitems, int id, int type, int mode, int count, Action callback)
	{
		_btns.SetActive(false);
		_consumObj.SetActive(true);
		// Finishes any sequence left playing from an earlier show so its tweens do not overlap the
		// new ones.
		if (_totalseq != null && _totalseq.IsPlaying())
		{
			_totalseq.Complete();
		}
		if (closeShipTween != null && closeShipTween.IsPlaying())
		{
			closeShipTween.Complete();
		}
		if (_startseq != null && _startseq.IsPlaying())
		{
			_startseq.Complete();
		}
		_type = type;
		// Mode 1 is stored as 2, which is the item-cost branch in SetReopenCost.
		if (mode == 1)
		{
			mode += 1;
		}
		_mode = mode;
		_id = id;
		_count = count;

		_hadShips.Clear();
		_hadNoShips.Clear();
		_close = false;
		_callback = callback;
		_startseq = DOTween.Sequence();
		SetBoxEffectOrder();
		var retItems = GlobalUtils.ParseItem3(drawitems);
		_prizes = new List<P_Item3>(retItems);
		// The first parsed entry is the book box: it is credited and named in the title instead of
		// being revealed, so drawitems must parse to at least one entry.
		_expBox = new P_Item() { id = _prizes[0].itemid, count = _prizes[0].count };
		Uinfo.Instance.AddItem(_expBox.id, _expBox.count);
		_prizes.RemoveAt(0);
		for (var i = 0; i < _prizes.Count; i++)
		{
			if (GLobal.IsShip(_prizes[i].itemid))
			{
				// A ship counts as a duplicate if the player owns it or an earlier prize in this
				// draw was the same new ship; two copies of an unowned ship give one new ship and
				// one parts conversion.
				if (Uinfo.Instance.ShipYard.HasShip(_prizes[i].itemid) || _hadNoShips.ContainsValue(_prizes[i].itemid))
				{
					_hadShips.Add(i, _prizes[i].itemid);
					var battleShip = Cfg.Ship.GetPlayerShipData(_hadShips[i]);
					P_Item3 shipPart = null;
					// The parts count is taken from get_items by the ship's part item id; if
					// several entries match, the last one wins.
					foreach (var item in get_items)
					{
						if (item.itemid == battleShip.itemid)
							shipPart = item;
					}
					Debug.Assert(shipPart != null, "ship not convert to parts id=" + battleShip.itemid);
					if (shipPart != null)
					{
						var getShipPartCount = shipPart.count;
						var item2 = new P_Item
						{
							id = battleShip.itemid,
							count = getShipPartCount
						};
						Uinfo.Instance.AddItem(item2.id, item2.count, false);
					}
				}
				else
				{
					_hadNoShips.Add(i, _prizes[i].itemid);
					Uinfo.Instance.AddItem(_prizes[i].itemid, _prizes[i].count);
				}
			}
			else
			{
				Uinfo.Instance.AddItem(_prizes[i].itemid, _prizes[i].count);
			}
		}

		// InitUi reads _expBox, and ResetNewState must hide and clear before StartNewEffect
		// appends to the fresh _startseq.
		InitUi();
		ResetNewState();
		StartNewEffect();
	}

	// 初始化开启箱子的类型
	private void InitUi()
	{
		_title.text = string.Format(Lang.Get("造舰过程获得{0}份{1}"), _expBox.count, Cfg.Item.GetItemName(_expBox.id));
		_title2.text = Lang.Get("赠送");

		SetReopenCost();
	}


	private static int Kr = 10;
	//设置再开价格
	private void SetReopenCost()
	{
		// GetCostNum can rewrite _count and _mode through ref, so the label and the branch below
		// use the values it leaves.
		var costNum = Uinfo.Instance.ShipShop.GetCostNum(_id, _type, ref _count, ref _mode);
		_retake.text = string.Format(Lang.Get("再造舰{0}次"), _count);
		_buyPrice.text = costNum.ToString();
		int costid;
		costid = Uinfo.Instance.ShipShop.DataDict[_id].itemId;
		if (_mode == 2)
		{
			// In item mode the reopen button appears only when the bag holds at least the cost;
			// both icons and the held count show the cost item.
			_reOpenObj.SetActive(Uinfo.Instance.Bag.GetItemCount(costid) >= costNum);
			_costIcon.sprite = Cfg.Item.GetItemIcon2(costid);
			_itemImg.sprite = Cfg.Item.GetItemIcon2(costid);
			_itemNum.text = "x" + GLobal.NumFormat(Uinfo.Instance.Bag.GetItemCount(costid));
		}
		else if (_mode == 3)
		{
			// In mode 3 the button is always shown, with the Kr item icon, and the held amount is
			// the player's ugold.
			_reOpenObj.SetActive(true);
			_costIcon.sprite = Cfg.Item.GetItemIcon2(Kr);
			_itemImg.sprite = Cfg.Item.GetItemIcon2(Kr);
			_itemNum.text = "x" + GLobal.NumFormat((long)Uinfo.Instance.Player.Info.ugold);
		}
	}

	public override bool IsFullScreen()
	{
		return true;
	}

	private void ResetNewState()
	{
		// Starts transparent and clears earlier items so StartNewEffect fades in a fresh reveal.
		_canvasGroup.alpha = 0f;
		//方舟
		_box.transform.localPosition = _boxStartPos;
		_box.SetActive(false);
		listView.Clear();
		//战船名字
		_shipName.text = "";
		_box.SetActive(true);
	}

	/// <summary>
	/// 开始新手动画
	/// </summary>
	private void StartNewEffect()
	{
		// The getter always returns this local 0 and the setter writes alpha, so the fade runs
		// from 0 to 1 whatever the current alpha. The box move (1 s) is joined with the fade (2
		// s), so ShowNewReward runs once both end, after 2 s.
		var myFloat = 0f;

		// wait time, showing lines anim
		var appearAnim = DOTween.To(() => myFloat, x => _canvasGroup.alpha = x,
		   1, _bgAppearTime); // show bg

		// box from down to middle
		var boxtomidAnim = _box.transform.DOLocalMove(_boxEndPos, _boxToPosTime);
		//动画播放完毕展示战船
		_startseq.Append(boxtomidAnim).Join(appearAnim).AppendCallback(ShowNewReward);
	}


	private void ShowNewReward()
	{
		ShowNewReward2(0);
	}

	//关闭上一个战船动画
	private void ShowCloseShipTween()
	{
		// Finishes the current item's sequence and any earlier park tween before new tweens touch
		// the same transforms.
		if (_totalseq != null && _totalseq.IsPlaying())
		{
			_totalseq.Complete();
		}
		if (closeShipTween != null && closeShipTween.IsPlaying())
		{
			closeShipTween.Complete();
		}
		_shipName.text = "";

		closeShipTween = DOTween.Sequence();
		// The ship was scaled to 2 in ShowNewReward2; it shrinks back to 1 while moving into its
		// slot.
		var changeTo1 = _activeItem.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
		//列表最终位置
		var finalPos = new Vector3(0, 0, 0);
		// A single prize stays at the origin.
		if (_prizes.Count > 1)
		{
			// Count/4 is integer division, so newHeight is 195 for 1 to 3 prizes, 97 for 4 to 7
			// and 0 for 8 to 11. DouHeight centres short rows: 2 prizes give 170, so x = -85 and
			// 85 at y = 10; 3 prizes give 85, so x = -170, 0 and 170.
			var newHeight = (int)((1 - Convert.ToInt32(_prizes.Count / 4) / 2d) * _rowSpace);
			var DouHeight = _prizes.Count > 3 ? 0 : (int)((2 - _prizes.Count / (float)2) * _colSpace);
			// The column is index % 4 and the row is index / 4: with 8 prizes, index 5 lands at x
			// = -85, y = 10.
			finalPos = new Vector3(_firstPos.x + _activeIndex % 4 * _colSpace + DouHeight,
		_firstPos.y - _activeIndex / 4 * _rowSpace - newHeight, 0);
		}
		var moveToPos = _activeItem.transform.DOLocalMove(finalPos, 0.3f);

		// The next reveal starts at once, so it overlaps this park tween.
		closeShipTween.Append(changeTo1).Join(moveToPos);
		//展示下一个新战船
		ShowNewReward2(_activeIndex + 1);
	}

	// 显示方舟的展示内容
	private void ShowNewReward2(int i)
	{
		// Past the last prize the chain ends and the buttons appear; with no prizes this happens
		// right after the intro.
		if (i >= _prizes.Count)
		{
			//开启所有物品按钮
			_btns.SetActive(true);
			return;
		}

		_totalseq = DOTween.Sequence();

		// Each item starts hidden at the centre; the PrependCallback shows it at scale 0 when its
		// sequence starts, so it grows from nothing.
		BoxPrizeItem itemShow = listView.AddItem<BoxPrizeItem>().Refresh(new P_Item()
		{
			id = _prizes[i].itemid,
			count = _prizes[i].count
		});
		itemShow.transform.localPosition = Vector3.zero;
		itemShow.SetVisible(false);


		// Ships get a larger reveal that pauses on their name and then hand over to
		// ShowCloseShipTween; other items go straight to their slot and chain the next one.
		if (GLobal.IsShip(_prizes[i].itemid))

		{
			Tween rotateAnim = itemShow.transform.DORotate(new Vector3(0f, 360f, 0f), 0.4f, RotateMode.LocalAxisAdd);
			var scalUpAnim = itemShow.transform.DOScale(new Vector3(2f, 2f, 1), 0.3f);
			var moveToCenter = itemShow.transform.DOLocalMove(new Vector3(0f, -100f), 1f);
			//展示战舰名字和动画
			Sequence titleAnim = DOTween.Sequence();
			if (_hadShips.ContainsKey(i))
			{
				var battleShip = Cfg.Ship.GetPlayerShipData(_hadShips[i]);
				var shipPart = new P_Item
				{
					id = battleShip.itemid,
					count = battleShip.turn_to_item_num
				};
				// After the message types out, the card turns edge-on, is refreshed to the ship
				// and then to its parts, jumps to the other edge and turns back, so it seems to
				// flip into parts. The count shown comes from turn_to_item_num.
				Tween rotateAnim2 = itemShow.transform.DORotate(new Vector3(0f, -90f, 0f), 0.1f, RotateMode.LocalAxisAdd).
						   OnComplete(() =>
						   {
							   itemShow.Refresh(new P_Item()
							   {
								   id = _prizes[i].itemid,
								   count = _prizes[i].count
							   });
							   itemShow.transform.localEulerAngles = new Vector3(0, 90, 0);
							   itemShow.Refresh(shipPart);
							   itemShow.transform.DORotate(new Vector3(0f, -90f, 0f), 0.1f, RotateMode.LocalAxisAdd);
						   });
				titleAnim.Append(_shipName.DOText(Lang.Get("您已经获得此战舰，为您转换成零件"), 1f));
				titleAnim.Append(rotateAnim2);
			}
			else
			{
				//战船类型 + 品级 + 名字 + 星级
				var shipModel = _prizes[i].itemid;
				// A level above 0 picks a numeral from Constans.RomaNum; 0 leaves the last field
				// empty.
				var shipLv = Cfg.Ship.GetShipStarLv(shipModel); //船的星级
				var shipName = string.Format(
					Lang.Get("恭喜获得战舰 <Color={1}>[{0}] {2} {3}</Color>"),
					Cfg.Ship.GetShipTypeName(shipModel),
					_ColorConfig.GetQuaColorText(Cfg.Ship.GetShipQua(shipModel)),
					Cfg.Ship.GetShipName(shipModel),
					shipLv > 0 ? Constans.RomaNum[shipLv] : "");
				titleAnim.Append(_shipName.DOText(shipName, 1.0f));
			}
			// Set before the sequence plays so that ShowCloseShipTween parks this item.
			_activeItem = itemShow;
			_activeIndex = i;
			//一个战船所有动画为一个sequence
			_totalseq.Append(rotateAnim).Join(scalUpAnim).Join(moveToCenter)
				.Append(titleAnim).AppendInterval(0.5f).AppendCallback(() =>
				{
					// If Close completes this sequence, the check stops the next reveal from
					// starting.
					if (!_close)
					{
						ShowCloseShipTween();
					}
				}).PrependCallback(() =>
				{
					itemShow.SetVisible(true);
					itemShow.transform.localScale = new Vector3(0, 0, 0);
				});
		}
		else
		{
			Tween rotateAnim =
			itemShow.transform.DORotate(new Vector3(0f, 360f, 0f), 0.4f, RotateMode.LocalAxisAdd);
			var scalUpAnim = itemShow.transform.DOScale(new Vector3(1.5f, 1.5f, 1), 0.3f);
			var moveToZero = itemShow.transform.DOScale(new Vector3(1f, 1f, 1), 0.3f);
			//with large height ,we need position higher
			var finalPos = new Vector3(0, 0, 0);
			// Same slot formula as ShowCloseShipTween, using i, since non-ship items move straight
			// to their slot.
			if (_prizes.Count > 1)
			{
				var newHeight = (int)((1 - Convert.ToInt32(_prizes.Count / 4) / 2d) * _rowSpace);
				var DouHeight = _prizes.Count > 3 ? 0 : (int)((2 - _prizes.Count / (float)2) * _colSpace);
				finalPos = new Vector3(_firstPos.x + i % 4 * _colSpace + DouHeight,
					_firstPos.y - i / 4 * _rowSpace - newHeight, 0);
			}
			var moveToPos = itemShow.transform.DOLocalMove(finalPos, 0.3f);

			_activeItem = itemShow;
			_activeIndex = i;
			var next = 0;
			//每个物体出现的动画
			_totalseq.Append(rotateAnim).Join(scalUpAnim).Join(moveToZero).Join(moveToPos)
				.AppendCallback(() => //show next item when finish
				{
					if (!_close)
					{
						next = i + 1;
						ShowNewReward2(next);
					}
				}).PrependCallback(() =>
				{
					itemShow.SetVisible(true);
					itemShow.transform.localScale = new Vector3(0, 0, 0);
				});
		}
	}
	/// <summary>
	/// _close is set before the sequences are completed, because Complete runs their pending
	/// callbacks, and those check _close to stop the chain. The callback runs after everything has
	/// finished.
	/// </summary>
	public override void Close()
	{
		base.Close();
		_close = true;
		if (_totalseq != null && _totalseq.IsPlaying())
		{
			_totalseq.Complete();
		}
		if (_startseq != null && _startseq.IsPlaying())
		{
			_startseq.Complete();
		}
		if (closeShipTween != null && closeShipTween.IsPlaying())
		{
			closeShipTween.Complete();
		}
		if (_callback != null)
		{
			_callback();
		}
	}

	/// <summary>
	/// The whole reward is credited in one AddItem call, with no book box taken off, and _hadShips
	/// is cleared, so every ship is shown as new.
	/// </summary>
	public void OnShow(string reward, Action ac = null)
	{
		_btns.SetActive(false);
		var itemsDict = GlobalUtils.ParseItem3(reward);
		_prizes = new List<P_Item3>(itemsDict);
		_hadShips.Clear();
		_callback = ac;
		Uinfo.Instance.AddItem(reward);
		_startseq = DOTween.Sequence();
		_title.text = string.Empty;
		_title2.text = Lang.Get("空间站物品送达");
		_consumObj.SetActive(false);
		_reOpenObj.SetActive(false);
		_close = false;
		SetBoxEffectOrder();
		ResetNewState();
		StartNewEffect();
	}

	private ListView listView;
	private List<int> _renderOrder;
	private bool _init;
	//UI层次设置
	public void SetBoxEffectOrder()
	{
		// The first call records each renderer's own sortingOrder; every call then sets it to that
		// base plus the parent canvas order, so repeated shows do not stack offsets, e.g. base 3
		// under canvas 100 gives 103 each time. The renderer list must keep the same count and
		// order.
		if (!_init)
		{
			for (var i = 0; i < _box.GetComponentsInChildren<Renderer>(true).Length; i++)
			{
				var ren = _box.GetComponentsInChildren<Renderer>(true)[i];
				_renderOrder.Add(ren.sortingOrder);
				ren.sortingOrder = _renderOrder[i] +
								   transform.GetComponentInParent<Canvas>().sortingOrder;

			}
			_init = true;
		}
		else
		{
			for (var i = 0; i < _box.GetComponentsInChildren<Renderer>(true).Length; i++)
			{
				var ren = _box.GetComponentsInChildren<Renderer>(true)[i];
				ren.sortingOrder = _renderOrder[i] +
								   transform.GetComponentInParent<Canvas>().sortingOrder;
			}
		}
	}


	//再次开启方舟
	private void OpenBoxAgain()
	{
		// The request reuses the _mode and _count last set by SetReopenCost.
		_id = _type == 1 ? Uinfo.Instance.ShipShop.lowerId : Uinfo.Instance.ShipShop.seniorId;
		Uinfo.Instance.ShipShop.SendShipShop(_id, _type, _mode, _count);
	}
}
