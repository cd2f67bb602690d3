/*
 * Full-screen workshop dialog for building type 28, with a production tab and a third tab that can
 * be hidden. It also passes queue-count changes on to the production tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_Workshop : BuildingDialog {
	private Button _btnTab3;
	private Button _btnTab4;
	private _WorkshopTab3 _tab3;
	public _WorkshopTab4 _tab4;



	public override bool IsFullScreen() {
		return true;
	}

	protected override void InitRef() {
		this._btnTab3 = UI.Button("Btn_Tab2");
		this._btnTab4 = UI.Button("Btn_Tab3");
		this._tab3 = UI.Transform("Tab_2").gameObject.AddBehaviour<_WorkshopTab3>();
		this._tab4 = UI.Transform("Tab_3").gameObject.AddBehaviour<_WorkshopTab4>();
	}

	protected override void OnCreate() {
		base.OnCreate ();
		RegisterTab (_tab3, _btnTab3);
		RegisterTab (_tab4, _btnTab4);
		UpdateBuildingTitleLv ();
		helpType = HelpType.MatFactory;
		}


	public override int GetBuildingType() {
		return 28;
	}

	// tab = -1 根据建筑队是否在建造工场来选择tab
	public void OnShow(int tab=-1) {
	    // The button for tab index 2 is visible only while VipShop reports IsFuncStart(25) as
	    // true.
	    _btnTab4.gameObject.SetActive(Uinfo.Instance.VipShop.IsFuncStart(25));
		if (tab == -1) {
			// With no tab given, tab 0 is chosen only while building 28 is under construction and
			// no production queue is busy; otherwise the production tab opens. Any value other
			// than -1 or 1, including 0, opens index 2.
			if (Uinfo.Instance.BuildingTeam.IsConstructing (28) 
			    && Uinfo.Instance.Produce.Mat.GetBusyTeamNum () <= 0) {
				
				SwitchTab (0);
			} else {
				SwitchTab (1);
				_tab3.OnShow(28);
			}

		} else if (tab == 1) {
			SwitchTab (1);
			_tab3.OnShow(28);
		} else {
			SwitchTab (2);
			_tab4.OnShow (28);
		}
	}

	/// <summary>
	/// Indices 1 and 2 are switched through TabHelper and then told to show building 28; any other
	/// index uses the base switch.
	/// </summary>
	public override void SwitchTab(int tabIndex) {
		if (tabIndex == 1) {
			_WorkshopTab3 tab = TabHelper.SwitchTab (1) as _WorkshopTab3;
			tab.OnShow (28);
		} else if (tabIndex == 2) {
			_WorkshopTab4 tab = TabHelper.SwitchTab (2) as _WorkshopTab4;
			tab.OnShow (28);
		} else {
			base.SwitchTab (tabIndex);
		}
	}

    public void OnTeamIncreased() {
		_tab3.OnTeamIncreased ();
    }

}
