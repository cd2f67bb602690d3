/*
 * A building dialog with one registered tab, shown by default as tab index 1, plus side buttons
 * for a timed buff and a quick purchase. OnShow stores the building type and switches to the
 * requested tab, passing the building type when the index is 1. It then shows each side button or
 * its locked counterpart, depending on player level and VipShop.IsFuncStart(21). ShowTip lights a
 * red marker on the buff button once the player level reaches the config threshold for the current
 * barracks time level, and it reruns on every player level-up.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// 机器人工厂
/// </summary>
public class _D_RobotFactory : BuildingDialog
{
	Button _btnTab2;
	/// <summary>
	/// The tab registered in OnCreate; OnTeamIncreased forwards to it.
	/// </summary>
	_RobotFactoryTab3 _tab2;
	Button _robotQuickGet;//vip等级购买武装机器人
	Button _robotQuickGetLock;//vip未开通
	GameObject _btnAddTimeClose;
	Button _btnAddTime;
	public GameObject _tip;//按钮上的红色提醒

	
	public override bool IsFullScreen ()
	{
		return true;
	}
	
	protected override void InitRef ()
	{
		_btnTab2 = UI.Button("Btn_Tab2");
		_btnAddTimeClose = transform.Find("CloseBtn/Button_02Free").gameObject;
		_btnAddTime = transform.Find<Button>("CloseBtn/ButtonAddTime", true);
		_tip=transform.Find<Image>("CloseBtn/ButtonAddTime/ImageTip", true).gameObject;
		_robotQuickGet = transform.Find<Button>("CloseBtn/Button_01", true);
		_robotQuickGetLock = transform.Find<Button>("CloseBtn/Button_01Free", true);
	}
	
	protected override void OnCreate ()
	{
		base.OnCreate ();

		// 士兵制造界面
		_tab2 = UI.Transform("Tab_2").gameObject.AddBehaviour<_RobotFactoryTab3>();
		RegisterTab(_tab2,_btnTab2);

		// 功能帮助
		helpType = HelpType.Camp;

		
		// 监听玩家升级事件，改变按钮的红点情况
		EventCenter.Instance.PlayerLvUp.AddListener(ShowTip);
		InitButton();
	}
	
	public void InitButton()
	{
		_robotQuickGetLock.onClick.AddListener(()=>
		{
			cfg_vip_shop vipCfg=Cfg.VipShop.GetData(72);
			// The level in the message is the second '|'-separated field of that shop entry's
			// condition string.
			int num_vip=int.Parse(vipCfg.condition.Split('|')[1]);
			Alert.Ok(string.Format(Lang.Get("开启功能需要在商店购买士兵强征礼包，商店店娘亲密度{0}级会出售该礼包"),num_vip));
			
		});
		_robotQuickGet.onClick.AddListener(()=>
		{
					DialogManager.Show<_D_Mall>().OnShow(1);
					Close();
		});
	}
	
		private int BuildingType;
	
		public override int GetBuildingType ()
		{
			return BuildingType;
		}
	
		/// <summary>
		/// A tabIndex of -1 selects the default, tab 1.
		/// </summary>
		public void OnShow(int buildingType,int tabIndex = -1,int spare = 0)
		{
			BuildingType = buildingType;
			UpdateBuildingTitleLv();
	
			if(tabIndex!=-1)
			{
				SwitchTab(tabIndex);
			}
			else
			{
				SwitchTab(1);
			}
			// Below the unlock level from upgrade config row 1, the locked button replaces the
			// buff button.
			if(Uinfo.Instance.Player.Info.ulevel<Cfg.RobotFactoryUpgrade.GetData(1).ulv)
			{
				this._btnAddTimeClose.SetActive(true);
				_btnAddTime.gameObject.SetActive(false);
			}
			else
			{
				this._btnAddTimeClose.SetActive(false);
				_btnAddTime.gameObject.SetActive(true);
				// The handler reads BuildingType at click time, so it opens the buff dialog for
				// the type from the latest OnShow.
				_btnAddTime.onClick.SetListener(() =>
				                                {
					DialogManager.Show<_D_BarracksBuff>().OnShow (BuildingType);
				});
			}

			if(Uinfo.Instance.VipShop.IsFuncStart(21))
			{
				_robotQuickGet.gameObject.SetActive(true);
				_robotQuickGetLock.gameObject.SetActive(false);
			}
			else
			{
				_robotQuickGet.gameObject.SetActive(false);
				_robotQuickGetLock.gameObject.SetActive(true);
			}

			// 显示按钮上的红色提醒
			ShowTip();
			EndOnShow ();
        }

        public override void SwitchTab(int tabIndex)
        {
            // Index 1 goes through TabHelper so the tab receives the building type via its OnShow.
            // Other indexes use the base switch.
            if (tabIndex == 1)
            {
                _RobotFactoryTab3 tab = TabHelper.SwitchTab(tabIndex) as _RobotFactoryTab3;
                tab.OnShow(GetBuildingType());
            }
            else {
                base.SwitchTab(tabIndex);
            }
        }
	
		public void ShowTip()
		{
			int playerLevel=Uinfo.Instance.Player.Info.ulevel;
			int soldierBarrackTimeLv=Uinfo.Instance.Produce.Soldier1.barr_time_lv;
			// The threshold depends on Soldier1's barracks time level, so the marker can change
			// after that level rises as well as after a player level-up.
			if(playerLevel>=Cfg.RobotFactoryUpgrade.GetTipLv(soldierBarrackTimeLv))
			{
				_tip.SetActive(true);
			}
			else {
				_tip.SetActive(false);
			}
		}

		public void OnTeamIncreased()
        {
            _tab2.OnTeamIncreased();
        }
}
