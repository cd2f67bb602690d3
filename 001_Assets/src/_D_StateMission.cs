/*
 * Shows the player's state store levels and daily state missions. Once a second it updates a
 * countdown to the mission refresh. When that time has passed, it asks for a refresh and re-shows
 * the dialog. The collect button draws the stored metal and crystal through an RPC, refreshes the
 * missions, adds both amounts to the inventory and shows them as rewards. Push code 2060 also
 * triggers a re-show.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _D_StateMission : Dialog
{
	private Button _btnGetRes;
	private Slider _crySlider;
	private Slider _metalSlider;
	private Text _cryCount;
	private Text _metalCount;
	private Text _refreshTime;

	private _StateMissionItem[] _stateMission;

	private ListView _ListView;

	private P_StateStore _storageInfo;

	private cfg_lv_state _lv_state;

	private List<P_StateMission> _missions;

	long RefreshTime;

	public override bool IsFullScreen()
	{
		return true;
	}

	protected override void OnCreate()
	{
		_missions = new List<P_StateMission>(3);

		TimeManager.Instance.TimePassSecond += (ts) => {
			if( RefreshTime-TimeManager.ServerTimestamp>0)
			{
				_refreshTime.text = Lang.Get("任务刷新倒计时")+"  "+GLobal.TimeFormat(RefreshTime-TimeManager.ServerTimestamp,false,true);
			} else {
				Uinfo.Instance.StateMission.Refresh(() => {
					OnShow();
				});
			}
		};
		_btnGetRes.onClick.AddListener(()=> {
			Rpc.Send<P_CheckRes> ("drawResourceFromStateStore", null, (data) => {
				Uinfo.Instance.StateMission.Refresh(()=> {
					OnShow();
				});
				// Reward strings are built as "type|amount", with 1 paired with metal and 2 with
				// crystal.
				var metal = string.Format("{0}|{1}",1,data.add_metal);
				var crystal = string.Format("{0}|{1}",2,data.add_crystal);
				Uinfo.Instance.AddItem(metal,true,false);
				Uinfo.Instance.AddItem(crystal,true,false);
				MessageManager.ShowRewards(metal);
				MessageManager.ShowRewards(crystal);
			},true,false,0);
		});
		EventCenter.Instance.Push.AddListener((code,data) => {
			if(code == 2060)
			{
				OnShow();
			}
		});
	}

	protected override void InitRef ()
	{
		_btnGetRes = transform.Find<Button>("Tab_01/Banner/Button", true);
		_crySlider = transform.Find<Slider>("Tab_01/Banner/SliderCry", true);
		_metalSlider = transform.Find<Slider>("Tab_01/Banner/SliderMetal", true);
		_cryCount = transform.Find<Text>("Tab_01/Banner/SliderCry/Text", true);
		_metalCount = transform.Find<Text>("Tab_01/Banner/SliderMetal/Text", true);
		_refreshTime = transform.Find<Text>("Tab_01/Text/Text", true);

		var listRoot = transform.Find("Tab_01/Scroll View");
		_ListView = ListView.Create<_StateMissionItem>(listRoot);

	}

	/// <summary>
	/// The store and mission requests run independently. The mission list is cleared and rebuilt
	/// only after the missions arrive.
	/// </summary>
	public void  OnShow()
	{
		GetStateStoreInfo(null);
		GetStateMissionInfo(()=> {
			_ListView.Clear();
			var count = _missions.Count;
			for(int i = 0;i<count;i++)
			{
				_ListView.AddItem<_StateMissionItem>().OnShow(_missions[i]);
			}
		});
	}

	/// <summary>
	/// Needs both _storageInfo and _lv_state, which GetStateStoreInfo sets before calling it. Each
	/// slider is stored amount over capacity: 300 of 1200 crystal gives 0.25.
	/// </summary>
	public void ShowResInfo()
	{
		_cryCount.text = _storageInfo.store_crystal +"/"+ _lv_state.store_crystal;
		_metalCount.text = _storageInfo.store_metal+"/"+ _lv_state.store_metal;
		_crySlider.value = _storageInfo.store_crystal*1.0f/_lv_state.store_crystal;
		_metalSlider.value = _storageInfo.store_metal*1.0f /_lv_state.store_metal;
	}

	public void GetStateMissionInfo(System.Action callback)
	{
		Uinfo.Instance.StateMission.Refresh(()=> {
			RefreshTime = Uinfo.Instance.StateMission.GetRefreshTime();
			_missions = Uinfo.Instance.StateMission.GetDailyMission();

			if (callback != null) {
				callback();
			}
		});
	}

	public void GetStateStoreInfo(System.Action callback)
	{
		Uinfo.Instance.StateStore.Refresh(()=> {
			_storageInfo = Uinfo.Instance.StateStore.GetStoreStatu();
			_lv_state = Cfg.State.GetStateLvData( Uinfo.Instance.State.Info.state_lv );
			ShowResInfo();
			if (callback != null) {
				callback();
			}
		});
	}
}

/// <summary>
/// Server reply to drawResourceFromStateStore, carrying the metal and crystal amounts added.
/// </summary>
class P_CheckRes
{
	public int add_metal;
	public int add_crystal;
}
