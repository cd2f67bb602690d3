/*
 * Base list row for one production queue slot. Refresh stores the shared team object and the slot
 * data, then DoRefresh picks which child group to show from the slot's state and fills the name,
 * time, slider and buttons. OnCreate must run before any refresh, because it finds every child
 * widget and wires the harvest and speed-up buttons. Those button handlers read the current _info
 * and _produce at click time. Subclasses supply the product name, and the Use state hands setup to
 * a concrete subclass. Construction-finish and new-buff events also re-run the refresh.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public abstract class ProduceListItem : ListItem
{
	[Tooltip("生产状态的列表项")]
	protected GameObject _busy;
	
	[Tooltip("空闲状态的列表项")]
	protected GameObject _free;
	
	[Tooltip("扩建生产队列")]
	protected GameObject _extend;
	
	[Tooltip("操作项")]
	protected GameObject _normal;
	
	[Tooltip("正在生产的产品名称")]
	protected Text _name;
	
	[Tooltip("生产完成剩余时间")]
	protected Text _leftTime;
	
	[Tooltip("生产加速按钮")]
	protected Button _btnSpeedUp;
	
	[Tooltip("生产收获按钮")]
	protected Button _btnHarvest;
	
	[Tooltip("扩建队列按钮")]
	protected Button _bteExtend;
	
	[Tooltip("扩建队列说明")]
	protected Text _bteExtendCount;
	
	[Tooltip("生产进度条")]
	public Slider _slider;

	public Color _colorOk;

	public Color _colorResLack;

	[HideInInspector]
	public P_ProduceItem _info;

	private ProduceTeamInfo _produce;

	[HideInInspector]
	public SoldierProduceInfo _soldierProduce;

	protected abstract string GetProductionName(P_ProduceItem info);

	public virtual void Refresh(ProduceTeamInfo produceList, P_ProduceItem info)
	{
		this._produce = produceList;
		this._info = info;
		this.DoRefresh();
	}

	public override void OnCreate()
	{
		// These paths are fixed child names; a missing child makes Find return null and the
		// gameObject access throw.
		this._busy = base.transform.Find("Busy").gameObject;
		this._free = base.transform.Find("Free").gameObject;
		this._extend = base.transform.Find("Extend").gameObject;
		this._normal = base.transform.Find("normal").gameObject;
		this._name = base.transform.Find<Text>("Busy/TextName", true);
		this._leftTime = base.transform.Find<Text>("Busy/TextLeftTime", true);
		this._btnSpeedUp = base.transform.Find<Button>("Busy/BtnSpeedup", true);
		this._btnHarvest = base.transform.Find<Button>("Busy/ButtonHarvest", true);
		this._bteExtend = base.transform.Find<Button>("Extend/Button", true);
		this._bteExtendCount = base.transform.Find<Text>("Extend/Text_01", true);
		this._slider = base.transform.Find<Slider>("Busy/Slider", true);
		this._colorOk = new Color(0f, 255f, 51f, 255f);
		this._colorResLack = Color.red;
		// Listeners are added once here rather than on each refresh, so the handlers must read the
		// fields instead of slot data captured at creation.
		this.InitButtons();
	}

	private void SetState(ProduceState state)
	{
		// Busy, Finish and Wait all show the same Busy group; DoRefresh sets their differences
		// afterwards.
		switch (state)
		{
		case ProduceState.Free:
			this._busy.SetActive(false);
			this._free.SetActive(true);
			this._extend.SetActive(false);
			this._normal.SetActive(false);
			return;
		case ProduceState.Busy:
			this._busy.SetActive(true);
			this._free.SetActive(false);
			this._extend.SetActive(false);
			this._normal.SetActive(false);
			return;
		case ProduceState.Finish:
			this._busy.SetActive(true);
			this._free.SetActive(false);
			this._extend.SetActive(false);
			this._normal.SetActive(false);
			return;
		case ProduceState.Extend:
			this._busy.SetActive(false);
			this._free.SetActive(false);
			this._extend.SetActive(true);
			this._normal.SetActive(false);
			return;
		case ProduceState.Wait:
			this._busy.SetActive(true);
			this._free.SetActive(false);
			this._extend.SetActive(false);
			this._normal.SetActive(false);
			return;
		case ProduceState.Use:
			this._busy.SetActive(false);
			this._free.SetActive(false);
			this._extend.SetActive(false);
			this._normal.SetActive(true);
			return;
		default:
			throw new Exception("Undefiend produceState: " + this._info.used);
		}
	}

	private void RefreshName()
	{
		// Rows at position 28 keep their existing name text here; DoRefresh writes the name again
		// later when the text widget exists.
		if (this._info.building_pos != 28)
		{
			this._name.text = this.GetProductionName(this._info) + " <color=#00ff00> " + this._info.count + "</color>";
		}
	}

	public void DoRefresh()
	{
		switch (this._info.used)
		{
		case ProduceState.Free:
			this.SetState(ProduceState.Free);
			return;
		case ProduceState.Busy:
			this.SetState(ProduceState.Busy);
			this.RefreshName();
			this.RefreshTime(this._info.left_time);
			if (this._name)
			{
				this._name.text = this.GetProductionName(this._info) + " <color=#00ff00> " + this._info.count + "</color>";
			}
			this._btnSpeedUp.gameObject.SetActive(true);
			this._btnHarvest.gameObject.SetActive(false);
			// Positions 21 to 23 and 28 expose the speed-up button through ExposedUI and return;
			// other positions just leave the switch.
			if (this._info.building_pos == 21 || this._info.building_pos == 22 || this._info.building_pos == 23)
			{
				ExposedUI.Expose(new S_SolderEmploySpeedUpBtn(this._btnSpeedUp));
				return;
			}
			if (this._info.building_pos == 28)
			{
				ExposedUI.Expose(new S_SolderEmploySpeedUpBtn(this._btnSpeedUp));
				return;
			}
			break;
		case ProduceState.Wait:
			this.SetState(ProduceState.Wait);
			this.RefreshName();
			this._btnSpeedUp.gameObject.SetActive(false);
			this._btnHarvest.gameObject.SetActive(false);
			this._leftTime.text = Lang.Get("等待前一队列完成");
			this._slider.normalizedValue = 0f;
			this._slider.interactable = false;
			if (this._name)
			{
				this._name.text = this.GetProductionName(this._info) + " <color=#00ff00> " + this._info.count + "</color>";
				return;
			}
			break;
		case ProduceState.Finish:
			this.SetState(ProduceState.Finish);
			this.RefreshName();
			this._leftTime.text = Lang.Get("完成");
			// left_time is zeroed on the shared slot object, so later reads of this item also see
			// it as done.
			this._info.left_time = 0;
			this._slider.normalizedValue = 1f;
			this._slider.interactable = false;
			this._btnSpeedUp.gameObject.SetActive(false);
			this._btnHarvest.gameObject.SetActive(true);
			if (this._name)
			{
				// out_put_rewards is read as comma-separated id|count pairs, and only the first
				// pair is shown. For example, "5|3,7|1" shows item 5's name with 3. A malformed
				// pair makes int.Parse throw.
				if (!string.IsNullOrEmpty(this._info.out_put_rewards))
				{
					string[] rewards = this._info.out_put_rewards.Split(new char[]
					{
						','
					});
					int itemId = int.Parse(rewards[0].Split(new char[]
					{
						'|'
					})[0]);
					int itemCount = int.Parse(rewards[0].Split(new char[]
					{
						'|'
					})[1]);
					this._name.text = Cfg.Item.GetItemName(itemId) + " <color=#00ff00> " + itemCount + "</color>";
					return;
				}
				this._name.text = this.GetProductionName(this._info) + " <color=#00ff00> " + this._info.count + "</color>";
				return;
			}
			break;
		case ProduceState.Extend:
			this.SetState(ProduceState.Extend);
			if (this._info.building_pos == 21 || this._info.building_pos == 22 || this._info.building_pos == 23)
			{
				// The capacity bonus shown comes from the team's AddedProduceListNum, looked up in
				// the robot factory config.
				this._bteExtendCount.text = Lang.Get("扩建队列") + "（" + Lang.Get("兵营容量") + "+" + Cfg.RobotFactory.GetRobotIncreaseCap(this._produce.AddedProduceListNum) + "）";
				UguiExtension.SetListener(this._bteExtend.onClick, delegate
				{
					DialogManager.Show<_D_BarracksExtend>().OnShow(this._produce, this._info);
				});
				return;
			}
			if (this._info.building_pos == 28)
			{
				this._bteExtendCount.text = Lang.Get("扩建队列");
				UguiExtension.SetListener(this._bteExtend.onClick, delegate
				{
					// Position 28 checks the limit at click time and shows an alert instead of the
					// dialog once AddedProduceListNum reaches MaxWorkShopIncreasedTeamNum.
					if (this._produce.AddedProduceListNum >= this._produce.MaxWorkShopIncreasedTeamNum)
					{
						Alert.Ok(Lang.Get("已经扩展到最大数目了！"));
						return;
					}
					DialogManager.Show<_D_WorkShopExtend>().OnShow(this._produce, this._info);
				});
				return;
			}
			break;
		case ProduceState.Use:
			this.SetState(ProduceState.Use);
			if (Uinfo.Instance.Produce.IsRobotProduceTeam(this._info.building_pos))
			{
				// The cast requires this row to be a _soldierProduceListItem; otherwise it throws
				// InvalidCastException.
				_soldierProduceListItem soldierProduceListItem = (_soldierProduceListItem)this;
				soldierProduceListItem.InitUse();
				return;
			}
			if (this._info.building_pos == 28)
			{
				_MatProduceItem matProduceItem = (_MatProduceItem)this;
				matProduceItem.InitUse();
				return;
			}
			break;
		default:
			throw new Exception("Undefiend produceState: " + this._info.used);
		}
	}

	private void InitButtons()
	{
		this._btnHarvest.onClick.AddListener(delegate
		{
			// Soldier teams announce the harvested count for position 21, 22 or 23, and other
			// positions show no message. All of them then harvest and reopen the robot factory
			// dialog if one exists.
			if (this._produce.Type == ProduceType.Soldier)
			{
				int building_pos = this._info.building_pos;
				if (building_pos != 21)
				{
					if (building_pos != 22)
					{
						if (building_pos == 23)
						{
							MessageManager.Show(Lang.Get("{0}士兵已编入{1}"), new object[]
							{
								this._info.count,
								Lang.Get("第3兵营")
							});
						}
					}
					else
					{
						MessageManager.Show(Lang.Get("{0}士兵已编入{1}"), new object[]
						{
							this._info.count,
							Lang.Get("第2兵营")
						});
					}
				}
				else
				{
					MessageManager.Show(Lang.Get("{0}士兵已编入{1}"), new object[]
					{
						this._info.count,
						Lang.Get("第1兵营")
					});
				}
				this._produce.HarvestWithAction(this._info.id, delegate
				{
					_D_RobotFactory instanceOfDialog = DialogManager.GetInstanceOfDialog<_D_RobotFactory>();
					if (instanceOfDialog != null)
					{
						instanceOfDialog.OnShow(this._info.building_pos, -1, 0);
					}
				});
				return;
			}
			if (this._produce.Type == ProduceType.Mat)
			{
				this._produce.HarvestWithAction(this._info.id, delegate
				{
					_D_Workshop instanceOfDialog = DialogManager.GetInstanceOfDialog<_D_Workshop>();
					if (instanceOfDialog != null)
					{
						instanceOfDialog.OnShow(1);
					}
				});
				return;
			}
			this._produce.Harvest(this._info.id, null);
		});
		this._btnSpeedUp.onClick.AddListener(delegate
		{
			// Soldier teams always go through the speed-up selection dialog; other team types pay
			// gold directly.
			if (this._produce.Type == ProduceType.Soldier)
			{
				DialogManager.Show<_D_SelectSpeedUp>().OnShowSoldier(this._info, this._produce);
				return;
			}
			// Cost is the gold price for the team's remaining time. With the prompt flag off and a
			// cost below 200, the speed-up is bought at once. Otherwise a confirmation is shown,
			// and its prompt checkbox value is saved under promptId when Yes is pressed.
			int goldConsumeBuyTime = DataItem.GetGoldConsumeBuyTime(this._produce.GetLeftTime(this._info.id), this._produce.Type);
			int promptId = 3;
			bool prompt = Uinfo.Instance.Prompt.GetValue(promptId);
			if (!prompt && goldConsumeBuyTime < 200)
			{
				if (new ItemGold(goldConsumeBuyTime).CheckWithFalseHandle(null))
				{
					this._produce.Speedup(this._info.id, null);
					return;
				}
			}
			else
			{
				_AlertYesNoWithPrompt alert = _AlertWithPrompt.YesNo(string.Format(Lang.Get("是否花费{0}{1}进行加速?"), goldConsumeBuyTime, Cfg.Item.GetItemName(10)), (float)goldConsumeBuyTime, prompt);
				alert.SetYesCallback(delegate
				{
					Uinfo.Instance.Prompt.SetPrompt(promptId, alert.setPrompt);
					if (new ItemGold(goldConsumeBuyTime).CheckWithFalseHandle(null))
					{
						alert.Close();
						this._produce.Speedup(this._info.id, null);
						return;
					}
					alert.Close();
				});
			}
		});
		// Both listeners call back into this row for as long as it stays registered, using
		// whatever slot data it holds at that moment.
		EventCenter.Instance.ConstructingFinish.AddListener(new Action<P_BuildingTeamInfo>(this.OnConstructingFinish));
		EventCenter.Instance.GetNewBuff.AddListener(new Action(this.DoRefresh));
	}

	private void OnConstructingFinish(P_BuildingTeamInfo info)
	{
		this.Refresh(this._produce, this._info);
	}

	public void RefreshTime(int leftTime)
	{
		string text = GLobal.TimeFormat((float)Math.Max(leftTime, 0), false, true);
		// Progress is the elapsed share: 30 seconds left of 120 gives 1 - 30/120 = 0.75. Only the
		// displayed text clamps negative times to zero.
		this._slider.normalizedValue = 1f - (float)leftTime / (float)this._info.total_time;
		this._leftTime.text = text;
	}

	public int GetTeamId()
	{
		return this._info.id;
	}

	public bool IsFree()
	{
		// A row with no slot data counts as both free and usable, so FindFirstFreeItem and
		// FindUseItem can pick it.
		return this._info == null || this._info.used == ProduceState.Free;
	}

	public bool IsUse()
	{
		return this._info == null || this._info.used == ProduceState.Use;
	}

	public ProduceState GetProduceState()
	{
		return this._info.used;
	}
}
