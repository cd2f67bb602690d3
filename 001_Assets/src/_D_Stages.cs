/*
 * Drives a vertically scrolling map of rebel stages that loads rows on demand and keeps a capped
 * window of them. OnShow fetches the player's current and next stage and loads a band of stage
 * states. AddChapterStage turns those states into row items, and a following frame centres the
 * focus stage and seeds the background layers. Scrolling near either edge loads older or newer
 * stages. Adding rows at the top shifts the content so the view does not jump, and the scroll rect
 * stays locked until the finger lifts. Battle events refresh single items or animate the move to
 * the next stage.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _D_Stages : Dialog, IUpdate
{
	/// <summary>
	/// Distance in content pixels from the top or bottom edge at which the scroll listener loads
	/// more stages.
	/// </summary>
	private readonly int MinBorderDistance = 50;
	/// <summary>
	/// Cap on rows kept alive. Once reached, each new row pushes out the row at the opposite end.
	/// </summary>
	private readonly int MaxAddedRowNum = 40;
	/// <summary>
	/// Heights used to work out how far the content must shift when rows are added or dropped at
	/// the top. Rows listed in constellation_row use the special height.
	/// </summary>
	private readonly int RebelRowHeight = 184;
	private readonly int RebelSpecialRowHeight = 430;

	private Canvas _bgCanvas;
	private Canvas _effectCanvas;

	private ListView _stageList;
	private RectTransform _listContent;
	private LayoutGroup _layoutContent;
	private ContentSizeFitter _sizeFitterContent;
	private RectTransform _scrollRect;

	private _Stage_UniverseBg _universe;
	private _Stage_ConstellationBg _constellation;

	private Camera _dialogCamera;

	private int cur_mid;
	private int next_mid;

	/// <summary>
	/// Lowest stage mid loaded so far. It starts at a large value so the first loaded mid always
	/// replaces it, and AppendRebelStage stops once it is 1.
	/// </summary>
	private int old_added_mid = 100000;

	private List<cfg_rebel_dungeon> stage_infos;
	private Dictionary<int, _StageItem_Row> CurrentStages;
	/// <summary>
	/// Set only after layout has settled. While false, the scroll listener ignores movement and
	/// never loads stages.
	/// </summary>
	private bool CanMove;
	/// <summary>
	/// Last world y of the content, used for the parallax delta. Zero means it is unset, and the
	/// next scroll event seeds it.
	/// </summary>
	private float preY;

	/// <summary>
	/// AddedLastRow is the lowest row number loaded (bottom of the list) and AddedFirstRow the
	/// highest (top). Zero means nothing is loaded yet.
	/// </summary>
	private int AddedLastRow;
	private int AddedFirstRow;
	private int new_added_mid;
	public static _D_Stages Instance;

	private int focus_mid;
	private bool StageOpening;
	private Tween _tweener;

	private bool IsTouchDown;
	/// <summary>
	/// Set while a top insertion has shifted the content. It blocks further loads until Update sees
	/// the touch released.
	/// </summary>
	private bool AddMultiRebelLock;

	public override bool IsFullScreen()
	{
		return true;
	}

	protected override void OnCreate()
	{
		helpType = HelpType.Rebel;

		_dialogCamera = DialogManager.GetDialogCamera();
		CurrentStages = new Dictionary<int, _StageItem_Row>();
		Instance = this;
		// Edge test: distance is the content left below the viewport, and curY is how far the
		// content has scrolled from the top. Loading happens before the parallax update, which
		// moves both background layers by the world y change since the previous event.
		_stageList.ScrollRect.onValueChanged.AddListener((vec) =>
		{
			var curY = _listContent.transform.localPosition.y;
			var distance = _listContent.sizeDelta.y - curY - _scrollRect.sizeDelta.y;
			var dist = curY;
			if (!CanMove) {
				return;
			}
			if (distance < MinBorderDistance && !AddMultiRebelLock) {
				AppendRebelStage();
			}
			else if (dist < MinBorderDistance && !AddMultiRebelLock) {
				InsertRebelStage();
			}
			// Seeds preY on the first event after a reset so that the first delta is zero and not
			// a jump.
			if (Mathf.Abs(preY) <= 0.1f) {
				preY = _listContent.position.y;
			}
			var addY = _listContent.position.y - preY;
			_universe.Move(addY);
			_constellation.Move(addY);
			preY = _listContent.position.y;
		});

		EventCenter.Instance.RebelBattleEnd.AddListener(BattleEnd);
		EventCenter.Instance.RebelBattleGetRewards.AddListener(BattleReturn);
	}

	private void Clean()
	{
		KillMoveTweener();
		KillArrowTweener();
		focus_mid = -1;
		StageOpening = false;
		CanMove = false;
		AddedFirstRow = 0;
		AddedLastRow = 0;
		old_added_mid = 100000;
		new_added_mid = 0;
		preY = 0;
		_stageList.Clear();
		foreach (var item in CurrentStages.Values) {
			item.Clear(false);
		}
		CurrentStages.Clear();
		// Parks the list off screen at x = 2000 until WaitToScrollCenter moves it back to 0 once
		// the items are placed.
		_stageList.ScrollRect.transform.DOLocalMoveX(2000, 0);
	}

	public void OnShow(int mid = -1)
	{
		// Puts the background canvas two orders and the effect canvas one order below the dialog,
		// so both draw behind the list.
		_bgCanvas.sortingOrder = Canvas.sortingOrder - 2;
		_bgCanvas.gameObject.SetSortingOrderToChildren(_bgCanvas.sortingOrder);
		_effectCanvas.sortingOrder = Canvas.sortingOrder - 1;

		if (!Cfg.IconOpen.IsUnlock(31)) {
			var alert = Alert.Ok(Lang.Get("未发现叛军"));
			alert.SetCallback(Close);
			return;
		}

		// focus_mid is stored even while a load is in progress, so a later call can redirect the
		// pending centring.
		focus_mid = mid;
		if (StageOpening) {
			return;
		}
		StageOpening = true;
		UpdateInfo();
	}

	protected override void OnClose()
	{
		Clean();
	}

	private void UpdateInfo()
	{
		// Asks the server for stage progress when nothing is loaded yet or the requested stage is
		// not among the loaded rows. Otherwise it reuses the cached next_mid. A focus beyond the
		// next playable stage is dropped in favour of next_mid.
		if (_stageList._listItems.Count == 0 || focus_mid > 0 && GetRebelItem(focus_mid) == null) {
			CanMove = false;
			var stageInfo = Uinfo.Instance.Stage;
			stageInfo.GetUserRebelInfo(data =>
			{
				next_mid = data.next_rebel;
				cur_mid = data.cur_rebel;
				if (focus_mid > next_mid) {
					focus_mid = -1;
				}
				RefreshChapter(WaitToScrollCenter);
			});
		}
		else {
			KillMoveTweener();
			if (focus_mid > next_mid) {
				focus_mid = -1;
			}
			RefreshChapter(WaitToScrollCenter);
		}
	}

	/// <summary>
	/// After a battle, re-reads progress and reloads only the fought stage, plus the next six when
	/// it was the current stage.
	/// </summary>
	public void Refresh(int battleMid)
	{
		Uinfo.Instance.Stage.GetUserRebelInfo(data =>
		{
			next_mid = data.next_rebel;
			cur_mid = data.cur_rebel;
			RefreshStage(battleMid, WaitToScrollCenter);
		});
	}

	private void WaitToScrollCenter()
	{
		// Waits a frame so layout has positioned the new rows before their world positions are
		// read.
		_Scheduler.Instance.PerformInNextFrame(() =>
		{
			if (CurrentStages.Count <= 0) {
				return;
			}
			var centerRow = ScrollToCenter();
			_stageList.ScrollRect.transform.DOLocalMoveX(0, 0);
			var posY = DialogManager.GetDialogCamera().WorldToViewportPoint(CurrentStages[centerRow].transform.position).y;
			_constellation.Init(centerRow, posY);
			_universe.Init(centerRow, posY);

			CanMove = true;
		});
	}

	private void WaitToOpenMoveSwitch()
	{
		_Scheduler.Instance.PerformInNextFrame(() =>
		{
			CanMove = true;
		});
	}

	/// <summary>
	/// Moves the content so the target item's world position lands on the viewport centre. It
	/// zeroes the local x, then clamps the normalized position into 0..1 so the view never
	/// overscrolls. Returns the target's row number, or 0 when the target is not loaded.
	/// </summary>
	private int ScrollToCenter()
	{
		var stageItem = GetTargetRebelItem();
		if (stageItem == null) {
			return 0;
		}
		var targetT = stageItem.transform;
		var contentT = _stageList.ScrollRect.content.transform;
		var scroll = _stageList.ScrollRect;
		contentT.position += _dialogCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)) - targetT.position;
		contentT.localPosition = Vector3.up * contentT.localPosition.y;
		if (scroll.verticalNormalizedPosition > 1) {
			scroll.verticalNormalizedPosition = 1;
		} else if (scroll.verticalNormalizedPosition < 0) {
			scroll.verticalNormalizedPosition = 0;
		}
		return stageItem._info.GetPos().y;
	}

	private _Stages_StageItem GetTargetRebelItem()
	{
		// The focus request is consumed here, so later centring falls back to next_mid.
		var mid = focus_mid > 0 ? focus_mid : next_mid;
		focus_mid = 0;
		var item = GetRebelItem(Cfg.Rebel.GetRebelDugeonPos(mid));
		return item;
	}

	private _Stages_StageItem GetRebelItem(StagePos pos)
	{
		if (!CurrentStages.ContainsKey(pos.y)) {
			return null;
		}
		return CurrentStages[pos.y].GetStageItem(pos.x);
	}

	private _Stages_StageItem GetRebelItem(int mid)
	{
		if (!Cfg.Rebel.CheckRebelExist(mid)) {
			return null;
		}
		var pos = Cfg.Rebel.GetRebelDugeonPos(mid);
		return GetRebelItem(pos);
	}

	private void RefreshChapter(Action callback = null)
	{
		// Builds a newest-first list of states. Without a focus it takes the last 16 mids: with 20
		// states that is mids 20 down to 5. With focus_mid 10 and 30 states it takes mids 16 down
		// to 5.
		var states = Uinfo.Instance.Stage.RebelStatesInfo;
		var newList = new List<P_Rebel_state>();
		if (focus_mid <= 0) {
			var len = states.Count;
			int to = len >= 16 ? len - 15 : 1;
			for (var i = len; i >= to; i--) {
				newList.Add(states[i]);
			}
		} else {
			var from = focus_mid - 5 > 1 ? focus_mid - 5 : 1;
			var to = focus_mid + 6 > states.Count ? states.Count : focus_mid + 6;
			for (var i = to; i >= from; i--) {
				newList.Add(states[i]);
			}
		}
		AddChapterStage(newList, callback);
	}

	/// <summary>
	/// Next frame, links each loaded item to the previously visited loaded item, in the
	/// dictionary's enumeration order. Mids with no loaded item are skipped, then the callback
	/// runs.
	/// </summary>
	private void RefreshLineUntilEndFrame(Dictionary<int, P_Rebel_state> data, Action callback = null)
	{
		_Scheduler.Instance.PerformInNextFrame(() =>
		{
			_Stages_StageItem preItem = null;
			foreach (var item in data.Values)
			{
				var curItem = GetRebelItem(item.mid);
				if (curItem == null) {
					continue;
				}
				if (preItem == null) {
					preItem = curItem;
					continue;
				}
				curItem.InitLine(preItem);
				preItem = curItem;
			}
			if (callback != null) {
				callback();
			}
		});
	}

	private void RefreshNewLineUntilEndFrame()
	{
		// Redraws links from the stage before the current one through the newest loaded mid. For
		// example, cur_mid 8 and new_added_mid 14 cover mids 7 to 14.
		var from = cur_mid > 1 ? cur_mid - 1 : 1;
		var to = new_added_mid;
		var removeData = Uinfo.Instance.Stage.RebelStatesInfo;
		var data = new Dictionary<int, P_Rebel_state>();
		for (var i = from; i <= to; i++) {
			data.Add(i, removeData[i]);
		}
		RefreshLineUntilEndFrame(data);
	}

	/// <summary>
	/// Loads older stages below the list. It steps 12 rows down from the bottom row, then walks
	/// further down until a row with a known first mid is found. It then adds every mid from just
	/// below the oldest loaded one down to that first mid.
	/// </summary>
	private void AppendRebelStage()
	{
		if (old_added_mid == 1) {
			return;
		}
		var newList = new List<P_Rebel_state>();
		var states = Uinfo.Instance.Stage.RebelStatesInfo;
		var row = AddedLastRow - 12 > 1 ? AddedLastRow - 12 : 1;
		var end = old_added_mid - 1;
		while (true) {
			if (Cfg.Rebel.startRowRebel.ContainsKey(row)) {
				break;
			}
			row--;
		}
		var start = Cfg.Rebel.startRowRebel[row];
		for (var i = end; i >= start; i--) {
			newList.Add(states[i]);
		}
		AddChapterStage(newList);
	}

	private void InsertRebelStage()
	{
		// Newer stages are loaded only up to six past the next playable stage.
		var to = next_mid + 6;
		if (new_added_mid >= to) {
			return;
		}
		var newList = new List<P_Rebel_state>();
		var states = Uinfo.Instance.Stage.RebelStatesInfo;
		var start = new_added_mid + 1;
		var rows = Cfg.Rebel.startRowRebel;
		var lastRow = Cfg.Rebel.GetRebelDugeonPos(Cfg.Rebel.MaxMid).y;
		// Looks up to 12 rows above the top row, capped at the last row, then walks down to a row
		// with a known first mid. That mid, capped at to, ends the range that starts just past the
		// newest loaded mid.
		var row = AddedFirstRow + 12 < lastRow ? AddedFirstRow + 12 : lastRow;
		while (!rows.ContainsKey(row)) {
			row--;
		}
		int end = rows[row] > to ? to : rows[row];
		for (var i = start; i <= end; i++) {
			newList.Add(states[i]);
		}
		AddChapterStage(newList);
	}

	/// <summary>
	/// stage_infos is reused between calls and cleared before each fill.
	/// </summary>
	private void RefreshStage(int battleMid, Action callback = null)
	{
		if (stage_infos == null) {
			stage_infos = new List<cfg_rebel_dungeon>();
		}
		stage_infos.Clear();
		var dungeon = Cfg.Rebel.GetRebelDugeonData(battleMid);
		stage_infos.Add(dungeon);
		if (battleMid == cur_mid) {
			stage_infos.AddRange(Cfg.Rebel.GetStages(next_mid, 6));
		}
		Uinfo.Instance.Stage.GetRebelStatesInfo(stage_infos, data =>
		{
			AddChapterStage(data, callback, true);
		});
	}

	/// <summary>
	/// Places each state into a row. It fills an existing row, creates the first row, extends rows
	/// downward to reach a lower row, or inserts rows upward. Upward inserts add the height of each
	/// new row to moveDist. Bottom appends past the row cap subtract the height of the top row that
	/// gets dropped. Layout components are turned off so the manual shift is not overridden.
	/// </summary>
	private void AddChapterStage(List<P_Rebel_state> data, Action callback = null, bool inBattle = false)
	{
		var moveDist = 0;
		var preLastRow = AddedLastRow;
		var preFirstRow = AddedFirstRow;
		var addRebelToTop = false;
		CanMove = false;
		foreach (var rebelState in data)
		{
			var info = Cfg.Rebel.GetRebelDugeonData(rebelState.mid);
			var pos = info.GetPos();
			var rowY = pos.y;
			var idleAnime = string.IsNullOrEmpty(info.sign) ? null : info.sign;
			if (CurrentStages.ContainsKey(rowY)) {
				var oldRow = CurrentStages[rowY];
				oldRow.SetStageItem(pos.x, info, rebelState);
				if (idleAnime != null) {
					oldRow.Init(rowY, idleAnime);
				}
				if (rebelState.mid > new_added_mid) {
					new_added_mid = rebelState.mid;
				} else if (rebelState.mid < old_added_mid) {
					old_added_mid = rebelState.mid;
				}
			} else if (AddedLastRow <= 0) {
				var row = AddNewRebelLine().Init(rowY, idleAnime);
				row.SetStageItem(pos.x, info, rebelState);
				CurrentStages.Add(rowY, row);
				new_added_mid = old_added_mid = rebelState.mid;
				AddedFirstRow = AddedLastRow = rowY;
			}
			else if (rowY < AddedLastRow) {
				for (var i = AddedLastRow - 1; i >= rowY; i--) {
					if (CurrentStages.Count >= MaxAddedRowNum) {
						moveDist -= Cfg.Rebel.constellation_row.Contains(AddedFirstRow) ? RebelSpecialRowHeight : RebelRowHeight;
						_layoutContent.enabled = false;
						_sizeFitterContent.enabled = false;
					}
					var row = AddNewRebelLine().Init(i, idleAnime);
					CurrentStages.Add(i, row);
					if (i == rowY) {
						row.SetStageItem(pos.x, info, rebelState);
					}
					if (i < AddedFirstRow) {
						AddedLastRow = i;
					}
				}
				if (rebelState.mid < old_added_mid) {
					old_added_mid = rebelState.mid;
				}
			} else {
                _layoutContent.enabled = false;
				_sizeFitterContent.enabled = false;
				addRebelToTop = true;
				for (var i = AddedFirstRow + 1; i <= rowY; i++) {
					moveDist += Cfg.Rebel.constellation_row.Contains(i) ? RebelSpecialRowHeight : RebelRowHeight;
					var row = AddNewRebelLine(false).Init(i, idleAnime);
					CurrentStages.Add(i, row);
					if (i == rowY) {
						row.SetStageItem(pos.x, info, rebelState);
					}
					if (i > AddedFirstRow) {
						AddedFirstRow = i;
					}
				}
				if (rebelState.mid > new_added_mid) {
					new_added_mid = rebelState.mid;
				}
			}
		}
		// Shifts the content instantly by moveDist so the visible items stay put. For example, two
		// normal rows inserted on top move it up by 368. Scrolling stays disabled until Update
		// sees no touch. With inBattle, link drawing and the callback are skipped, and only
		// movement is reopened.
		if (moveDist != 0) {
			_stageList.ScrollRect.enabled = false;
			AddMultiRebelLock = true;
			_listContent.DOLocalMoveY(_listContent.localPosition.y + moveDist, 0).OnComplete(() =>
			{
				_layoutContent.enabled = true;
				_sizeFitterContent.enabled = true;
				preY = 0;
				// Re-anchors the universe layer on the row that was at the edge before the insert,
				// because the content has jumped.
				var row = addRebelToTop ? preFirstRow : preLastRow;
				if (row > 0) {
					_Scheduler.Instance.PerformInNextFrame(() =>
					{
						var posY = DialogManager.GetDialogCamera().WorldToViewportPoint(CurrentStages[row].transform.position).y;
						_universe.Init(row, posY);
					});
				}
				if (!IsTouchDown) {
					_stageList.ScrollRect.enabled = true;
				}

				if (!inBattle) {
					RefreshLineUntilEndFrame(Uinfo.Instance.Stage.RebelStatesInfo);
					if (callback != null)
						callback();
					else
						WaitToOpenMoveSwitch();
				} else {
					WaitToOpenMoveSwitch();
				}
			});
		} else {
			if (!inBattle) {
				RefreshLineUntilEndFrame(Uinfo.Instance.Stage.RebelStatesInfo);
				if (callback != null)
					callback();
				else
					WaitToOpenMoveSwitch();
			} else {
				WaitToOpenMoveSwitch();
			}
		}
	}

	private _StageItem_Row AddNewRebelLine(bool addToBottom = true)
	{
		// Past the row cap, adding at the bottom drops the top row and lowers AddedFirstRow and
		// new_added_mid. Adding at the top drops the bottom row and raises AddedLastRow and
		// old_added_mid. Both use the mid returned by the removed row's Clear.
		if (CurrentStages.Count >= MaxAddedRowNum) {
			if (addToBottom) {
				var firstRow = CurrentStages[AddedFirstRow];
				_stageList.RemoveItem(firstRow);
				CurrentStages.Remove(AddedFirstRow);
				var minMid = firstRow.Clear(false);
				new_added_mid = minMid - 1;
				AddedFirstRow -= 1;
			} else {
				var lastRow = CurrentStages[AddedLastRow];
				_stageList.RemoveItem(lastRow);
				CurrentStages.Remove(AddedLastRow);
				var maxMid = lastRow.Clear(true);
				old_added_mid = maxMid + 1;
				AddedLastRow += 1;
			}
		}
		if (addToBottom) {
			return _stageList.AddItem<_StageItem_Row>();
		} else {
			return _stageList.InsertItem<_StageItem_Row>(-1);
		}
	}

	/// <summary>
	/// Only wins refresh the stage item and its link to the previous stage.
	/// </summary>
	private void BattleEnd(P_Battle battlelog)
	{
		if (battlelog == null || battlelog.win != 1) {
			return;
		}
		var rebelItem = GetRebelItem(battlelog.mid);
		rebelItem.RefreshUI();
		if (battlelog.mid > 1) {
			rebelItem.InitLine(GetRebelItem(battlelog.mid - 1));
		}
	}

	private void BattleReturn(P_Battle battlelog)
	{
		if (battlelog == null || battlelog.win != 1) {
			return;
		}
		// A first win on the current stage redraws the links. When both stage items are loaded and
		// initialised, it scrolls toward the next stage and plays the transition from the current
		// one. Any other win only refreshes the fought stage.
		if (battlelog.mid == cur_mid && GetRebelItem(battlelog.mid)._rebel_state.win_count == 1) {
			if (new_added_mid > 1) {
				RefreshNewLineUntilEndFrame();
			}
			var itemA = GetRebelItem(cur_mid);
			var itemB = GetRebelItem(next_mid);
			if (itemA == null || itemB == null || !itemA.Init || !itemB.Init) {
				return;
			}
			WaitToMoveToCenter(itemB);
			itemB.SetTransitionAnime(itemA);
		} else {
			var rebelItem = GetRebelItem(battlelog.mid);
			rebelItem.RefreshUI();
			if (battlelog.mid > 1) {
				rebelItem.InitLine(GetRebelItem(battlelog.mid - 1));
			}
		}
	}

	/// <summary>
	/// Next frame, re-anchors both backgrounds on the next stage's row. It then tweens the content
	/// over two seconds so the target reaches mid-viewport height. The tween is killed as soon as
	/// the normalized position leaves 0..1.
	/// </summary>
	private void WaitToMoveToCenter(_Stages_StageItem next_rebel)
	{
		_Scheduler.Instance.PerformInNextFrame(() =>
		{
			var row = Cfg.Rebel.GetRebelDugeonPos(next_mid).y;
			var posY = DialogManager.GetDialogCamera().WorldToViewportPoint(CurrentStages[row].transform.position).y;
			_constellation.Init(row, posY);
			_universe.Init(row, posY);

			var targetT = next_rebel.transform;
			var vec3 = new Vector3(0, 0.5f, transform.position.z);
			var offset = _listContent.position + _dialogCamera.ViewportToWorldPoint(vec3) - targetT.position;
			_tweener = _listContent.DOMoveY(offset.y, 2f).OnUpdate(() =>
			{
				var scroll = _stageList.ScrollRect;
				var pos = scroll.verticalNormalizedPosition;
				if (pos > 1) {
					scroll.verticalNormalizedPosition = 1;
					KillMoveTweener();
				} else if (pos < 0) {
					scroll.verticalNormalizedPosition = 0;
					KillMoveTweener();
				}
			});
		});
	}

	private void KillMoveTweener()
	{
		if (_tweener != null) {
			// Kill(true) completes the tween, so the content jumps to its end position.
			_tweener.Kill(true);
		}
	}

	private void KillArrowTweener()
	{
		var rebel = GetRebelItem(Cfg.Rebel.GetRebelDugeonPos(next_mid));
		if (rebel != null) {
			rebel.StopTransitionAnime();
		}
	}

	public void Update()
	{
		if (!this.IsShowing) {
			return;
		}
		// Tracks whether a mouse button or finger is down. Releasing it clears the insert lock.
		if (UnityEngine.Input.GetMouseButton(0) || UnityEngine.Input.touchCount > 0) {
			IsTouchDown = true;
		}
		else if (IsTouchDown) {
			IsTouchDown = false;
			AddMultiRebelLock = false;
		}
		// Re-enables a disabled scroll rect only when the user is idle and movement is allowed.
		// Velocity is zeroed so that the content shift does not carry momentum.
		if (!IsTouchDown && !AddMultiRebelLock && CanMove && !_stageList.ScrollRect.enabled) {
			_stageList.ScrollRect.enabled = true;
			_stageList.ScrollRect.velocity = Vector2.zero;
		}
	}

	protected override void InitRef()
	{
		_bgCanvas = Find<Canvas>("BG");
		_effectCanvas = Find<Canvas>("EffCnvas");
		_listContent = Find<RectTransform>("Scroll View/Viewport/Content");
		_layoutContent = _listContent.GetComponent<LayoutGroup>();
		_sizeFitterContent = _listContent.GetComponent<ContentSizeFitter>();
		_scrollRect = Find<RectTransform>("Scroll View");
		_stageList = ListView.Create<_StageItem_Row>(_scrollRect);

		_universe = new _Stage_UniverseBg();
		_universe.OnCreate(Find<Transform>("BG/Universe"));

		_constellation = Find("BG/Constellation").gameObject.AddBehaviour<_Stage_ConstellationBg>();
	}
}
