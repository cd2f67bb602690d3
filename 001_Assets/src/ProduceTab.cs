/*
 * Tab that builds the production slot list for one building position and keeps it in step with
 * production events. DoShow fetches the team, clears both list views and fills at most one of them
 * in a fixed order: existing slot rows, one Use row, the remaining Free rows, then an Extend row
 * while the team can still grow. Positions 21 to 23 use soldier rows and other positions use Mat
 * rows. Position 28 first waits on a Mat data refresh. Event handlers then find rows by team id
 * and refresh, replace or add them, and a bought team adds a new Free row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ProduceTab : TabViewBase
{
	private ListView _listViewSolider;
	
	private ListView _listViewMat;
	
	[Tooltip("空闲队列数量")]
	private Text _textFreeTeamNum;
	
	[Tooltip("生产中队列数量")]
	private Text _textBusyTeamNum;

	[Tooltip("增加新队列")]
	protected Button _buttonIncreaseTeam;

	/// <summary>
	/// Team for the shown position. It stays null until the first DoShow, and NeedHandle relies on
	/// that to ignore early events.
	/// </summary>
	protected ProduceTeamInfo _produce;
	
	protected int _buildingPos;

	protected ObjectGroup UI;

	public override void Awake()
	{
		this.UI = ObjectGroup.AddOrGet(this.gameObject);
	}
	
	public override void OnCreate()
	{
		this.gameObject.SetActive(true);
		Transform transform = base.transform.Find("Scroll View");
		this._listViewSolider = ListView.Create<_soldierProduceListItem>(transform);
		this._listViewMat = ListView.Create<_MatProduceItem>(transform);
		this._textFreeTeamNum = this.UI.Text("__TextFreeTeam");
		this._textBusyTeamNum = this.UI.Text("__TextBusyTeam");
		this._buttonIncreaseTeam = this.UI.Button("__BtnIncreaseTeam");
		this.InitButtons();
		this.InitEvents();
	}

	public virtual void OnShow(int buildingPos)
	{
		// Position 28 waits for the Mat refresh callback before building rows; other positions
		// build immediately.
		if (buildingPos == 28)
		{
			Uinfo.Instance.Produce.Mat.Refresh(delegate
			{
				this.DoShow(buildingPos);
			});
			return;
		}
		this.DoShow(buildingPos);
	}

	public virtual void OnShow(int buildingPos, int tab, Action callback)
	{
		// Only tab 3 does anything here: it refreshes the Mat data and then runs callback. Other
		// tabs neither refresh nor call it.
		if (tab == 3)
		{
			Uinfo.Instance.Produce.Mat.Refresh(delegate
			{
				if (callback != null)
				{
					callback();
				}
			});
		}
	}
	
	private void DoShow(int buildingPos)
	{
		this._produce = Uinfo.Instance.Produce.GetProduceTeam(buildingPos);
		this._buildingPos = buildingPos;
		this._listViewSolider.Clear();
		this._listViewMat.Clear();
		this.RefreshTeamNum();
		int count = this._produce.Infos.Count;
		// freeCount is total teams minus existing slots. For example, 5 teams with 2 slots gives 2
		// slot rows, 1 Use row and 2 Free rows. With freeCount 0, neither the Use row nor any Free
		// row is added.
		int freeCount = this._produce.GetTotalTeamNum() - this._produce.Infos.Count;
		List<P_ProduceItem> infos = this._produce.Infos;
		// Positions that are neither robot teams nor 28 leave both lists empty.
		if (Uinfo.Instance.Produce.IsRobotProduceTeam(buildingPos))
		{
			for (int i = 0; i < count; i++)
			{
				this.AddBusyTeam(infos[i]);
			}
			if (freeCount > 0)
			{
				this.AddUseTeam(buildingPos);
			}
			for (int j = 0; j < freeCount - 1; j++)
			{
				this.AddFreeTeam(this._buildingPos);
			}
			if (this._produce.AddedProduceListNum < this._produce.MaxIncreasedTeamNum)
			{
				this.AddExtendTeam(this._buildingPos);
				return;
			}
		}
		else if (buildingPos == 28)
		{
			for (int k = 0; k < count; k++)
			{
				this.AddBusyTeam(infos[k]);
			}
			if (freeCount > 0)
			{
				this.AddUseTeam(buildingPos);
			}
			for (int l = 0; l < freeCount - 1; l++)
			{
				this.AddFreeTeam(buildingPos);
			}
			if (this._produce.AddedProduceListNum < this._produce.MaxWorkShopIncreasedTeamNum)
			{
				this.AddExtendTeam(this._buildingPos);
			}
		}
	}
	
	private void AddBusyTeam(P_ProduceItem info)
	{
		// Positions 21 to 23 get soldier rows and all others get Mat rows; the Free, Extend and
		// Use helpers below use the same split.
		if (info.building_pos == 21 || info.building_pos == 22 || info.building_pos == 23)
		{
			_soldierProduceListItem listItem = this._listViewSolider.AddItem<_soldierProduceListItem>();
			listItem.Refresh(this._produce, info);
			return;
		}
		_MatProduceItem listItem2 = this._listViewMat.AddItem<_MatProduceItem>();
		listItem2.Refresh(this._produce, info);
	}
	
	private void AddFreeTeam(int pos)
	{
		if (pos == 21 || pos == 22 || pos == 23)
		{
			_soldierProduceListItem listItem = this._listViewSolider.AddItem<_soldierProduceListItem>();
			listItem.Refresh(this._produce, this.CreateFreeProduceItem(pos));
			return;
		}
		_MatProduceItem listItem2 = this._listViewMat.AddItem<_MatProduceItem>();
		listItem2.Refresh(this._produce, this.CreateFreeProduceItem(pos));
	}
	
	private void AddExtendTeam(int pos)
	{
		if (pos == 21 || pos == 22 || pos == 23)
		{
			_soldierProduceListItem listItem = this._listViewSolider.AddItem<_soldierProduceListItem>();
			listItem.Refresh(this._produce, this.CreateExtendProduceItem(pos));
			return;
		}
		_MatProduceItem listItem2 = this._listViewMat.AddItem<_MatProduceItem>();
		listItem2.Refresh(this._produce, this.CreateExtendProduceItem(pos));
	}
	
	private void AddUseTeam(int pos)
	{
		if (pos == 21 || pos == 22 || pos == 23)
		{
			_soldierProduceListItem listItem = this._listViewSolider.AddItem<_soldierProduceListItem>();
			listItem.Refresh(this._produce, this.CreateEUseProduceItem(pos));
			return;
		}
		_MatProduceItem listItem2 = this._listViewMat.AddItem<_MatProduceItem>();
		listItem2.Refresh(this._produce, this.CreateEUseProduceItem(pos));
	}

	public int GetFreeTeamNum()
	{
		return this._produce.GetFreeTeamNum();
	}

	private void RefreshTeamNum()
	{
		// Skips when CanIncreaseProduceTeam returns false or the free-count text is missing; both
		// counts come from the team object.
		if (!this.CanIncreaseProduceTeam() || this._textFreeTeamNum == null)
		{
			return;
		}
		int busyTeamNum = this._produce.GetBusyTeamNum();
		int freeTeamNum = this._produce.GetFreeTeamNum();
		this._textBusyTeamNum.text = busyTeamNum.ToString();
		this._textFreeTeamNum.text = freeTeamNum.ToString();
	}

	private bool NeedHandle(ProduceType type, int buildingPos)
	{
		// Events pass only for an active tab whose team type matches. A building position of 0
		// matches any position; otherwise it must equal the one shown.
		return this.gameObject.activeSelf && this._produce != null && type == this._produce.Type && (buildingPos == 0 || buildingPos == this._buildingPos);
	}
	
	private void InitEvents()
	{
		// Start refreshes the counts before filling a slot. Time updates and finishes require the
		// row to exist and throw otherwise.
		EventCenter.Instance.ProduceStart.AddListener(delegate(ProduceType type, P_ProduceItem data)
		{
			if (!this.NeedHandle(type, data.building_pos))
			{
				return;
			}
			this.RefreshTeamNum();
			this.OnProduceStart(data);
		});
		EventCenter.Instance.ProduceTimeUpdate.AddListener(delegate(ProduceType type, P_ProduceItem data)
		{
			if (!this.NeedHandle(type, data.building_pos))
			{
				return;
			}
			ProduceListItem produceListItem = this.FindItem(data, true);
			produceListItem.Refresh(this._produce, data);
		});
		EventCenter.Instance.ProduceFinish.AddListener(delegate(ProduceType type, P_ProduceItem data)
		{
			if (!this.NeedHandle(type, data.building_pos))
			{
				return;
			}
			this.OnProduceFinish(data);
		});
		EventCenter.Instance.Harvest.AddListener(delegate(ProduceType type, P_ProduceItem data)
		{
			if (!this.NeedHandle(type, data.building_pos))
			{
				return;
			}
			this.OnHarvest(data);
		});
	}
	
	protected virtual void OnProduceFinish(P_ProduceItem data)
	{
		ProduceListItem produceListItem = this.FindItem(data, true);
		produceListItem.Refresh(this._produce, data);
	}
	
	protected virtual void OnProduceStart(P_ProduceItem data)
	{
		// Slot selection order: a row already holding this id, which must be in Wait; else the
		// first Free row; else the Use row converted to Free. If none is found, it throws.
		ProduceListItem produceListItem = this.FindItem(data, false);
		if (produceListItem != null && produceListItem.GetProduceState() != ProduceState.Wait)
		{
			throw new Exception(string.Format("The produceItem state should be Wait, type={0}, id={1}", this._produce.Type, data.id));
		}
		if (produceListItem == null)
		{
			produceListItem = this.FindFirstFreeItem(data);
		}
		if (produceListItem == null)
		{
			produceListItem = this.FindUseItem(data);
		}
		if (produceListItem == null)
		{
			throw new Exception(string.Format("Can't find the produceItem, type={0}, id={1}", this._produce.Type, data.id));
		}
		produceListItem.Refresh(this._produce, data);
	}

	protected void RemoveExtentItem()
	{
	}

	protected virtual void OnHarvest(P_ProduceItem data)
	{
		this.RefreshTeamNum();
		// The harvested row is removed from the list for its position and replaced by a new Free
		// row from AddFreeTeam. The counts refresh before the removal.
		ProduceListItem produceListItem = this.FindItem(data, true);
		if (data.building_pos == 28)
		{
			this._listViewMat.RemoveItem(produceListItem);
		}
		else
		{
			this._listViewSolider.RemoveItem(produceListItem);
		}
		this.AddFreeTeam(data.building_pos);
	}
	
	private P_ProduceItem CreateFreeProduceItem(int pos)
	{
		return new P_ProduceItem
		{
			used = ProduceState.Free,
			building_pos = pos
		};
	}
	
	private P_ProduceItem CreateExtendProduceItem(int pos)
	{
		return new P_ProduceItem
		{
			used = ProduceState.Extend,
			building_pos = pos
		};
	}
	
	private P_ProduceItem CreateEUseProduceItem(int pos)
	{
		return new P_ProduceItem
		{
			used = ProduceState.Use,
			building_pos = pos
		};
	}

	private void InitButtons()
	{
		if (this._buttonIncreaseTeam == null)
		{
			return;
		}
		this._buttonIncreaseTeam.onClick.AddListener(delegate
		{
			// The cap is MaxWorkShopIncreasedTeamNum for position 28 and MaxIncreasedTeamNum
			// otherwise. At the cap a message is shown and no purchase dialog opens.
			if (this._produce.AddedProduceListNum >= ((this._buildingPos == 28) ? this._produce.MaxWorkShopIncreasedTeamNum : this._produce.MaxIncreasedTeamNum))
			{
				MessageManager.Show(Lang.Get("当前没有空闲队列"), new object[0]);
				return;
			}
			string sourceStr = string.Format(Lang.Get("是否花费{0}氪晶购买一个生产队列?"), this._produce.GetIncreaseTeamPrice());
			string teamTipStr = Lang.Get("生产队列+1");
			// Robot factory positions use the recruit-queue wording for both the question and the
			// success message.
			if (Cfg.Building.IsRobotFactory(this._buildingPos))
			{
				sourceStr = string.Format(Lang.Get("是否花费{0}氪晶购买一个征兵队列?"), this._produce.GetIncreaseTeamPrice());
				teamTipStr = Lang.Get("征兵队列+1");
			}
			_AlertYesNo alert = Alert.YesNo(sourceStr);
			alert.SetYesCallback(delegate
			{
				// The price is read again when Yes is pressed. On success the team grows, and
				// OnTeamIncreased adds a Free row before the message shows.
				if (new ItemGold(this._produce.GetIncreaseTeamPrice()).CheckWithFalseHandle(null))
				{
					alert.Close();
					this._produce.IncreaseTeam(delegate
					{
						this.OnTeamIncreased();
						MessageManager.Show(teamTipStr, new object[0]);
					});
					return;
				}
				alert.Close();
			});
		});
	}
	
	protected virtual ProduceListItem FindItem(P_ProduceItem data, bool mustExiest = true)
	{
		List<ListItem> list;
		if (data.building_pos == 28)
		{
			list = this._listViewMat._listItems;
		}
		else
		{
			list = this._listViewSolider._listItems;
		}
		// Rows are matched by team id, in the Mat list for position 28 and in the soldier list
		// otherwise. The cast assumes every row is a ProduceListItem. With mustExiest false, a
		// miss returns null.
		ProduceListItem produceListItem = list.Cast<ProduceListItem>().FirstOrDefault((ProduceListItem info) => info.GetTeamId() == data.id);
		if (mustExiest && produceListItem == null)
		{
			throw new Exception(string.Format("Can't find the produce team item, type={0}, id={1}", this._produce.Type, data.id));
		}
		return produceListItem;
	}
	
	protected virtual ProduceListItem FindFirstFreeItem(P_ProduceItem data)
	{
		List<ListItem> list;
		if (data.building_pos == 28)
		{
			list = this._listViewMat._listItems;
		}
		else
		{
			list = this._listViewSolider._listItems;
		}
		for (int i = 0; i < list.Count; i++)
		{
			ProduceListItem produceListItem = (ProduceListItem)list[i];
			if (produceListItem.IsFree())
			{
				return produceListItem;
			}
		}
		return null;
	}
	
	protected virtual ProduceListItem FindUseItem(P_ProduceItem data)
	{
		List<ListItem> list;
		if (data.building_pos == 28)
		{
			list = this._listViewMat._listItems;
		}
		else
		{
			list = this._listViewSolider._listItems;
		}
		for (int i = 0; i < list.Count; i++)
		{
			ProduceListItem produceListItem = (ProduceListItem)list[i];
			if (produceListItem.IsUse())
			{
				// The Use row is switched to Free and redrawn before it is returned, so the
				// caller's Refresh replaces a row that already looks free.
				produceListItem._info.used = ProduceState.Free;
				produceListItem.DoRefresh();
				return produceListItem;
			}
		}
		return null;
	}

	protected virtual bool CanIncreaseProduceTeam()
	{
		return true;
	}
	
	protected void MoveToCenter()
	{
		int busyTeamNum = this._produce.GetBusyTeamNum();
		int freeTeamNum = this._produce.GetFreeTeamNum();
		// The Extend and Free placeholder rows each add one slot. Example: 4 busy, 5 free and both
		// extras give 11 slots and (11 - 4) / 11 ≈ 0.64, already inside the 0.3 to 0.7 clamp.
		// Twelve or more busy, or three or fewer free, sets 0. Any finished team overrides
		// everything with 1.
		int extendSlot = (this._produce.AddedProduceListNum < this._produce.MaxIncreasedTeamNum) ? 1 : 0;
		int freeSlot = (freeTeamNum > 0) ? 1 : 0;
		int totalSlots = busyTeamNum + freeTeamNum + extendSlot + freeSlot;
		float scrollPos = 1f;
		if (busyTeamNum >= 4)
		{
			scrollPos = (float)(totalSlots - busyTeamNum) / (float)totalSlots;
			scrollPos = Mathf.Clamp(scrollPos, 0.3f, 0.7f);
		}
		if (busyTeamNum >= 12 || freeTeamNum <= 3)
		{
			scrollPos = 0f;
		}
		if (this._produce.HasFinishedTeam())
		{
			scrollPos = 1f;
		}
		this._listViewMat.ScrollRect.verticalNormalizedPosition = scrollPos;
		this._listViewSolider.ScrollRect.verticalNormalizedPosition = scrollPos;
	}

	public virtual void OnTeamIncreased()
	{
		this.RefreshTeamNum();
		this.AddFreeTeam(this._buildingPos);
	}
}
