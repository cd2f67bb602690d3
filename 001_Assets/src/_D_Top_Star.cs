/*
 * Shows the detail panel for a tapped world-map unit, picking one of several page views from the
 * unit's planet type and how it relates to the player. InitRef attaches each page behaviour to its
 * named child and gives it this dialog, and OnCreate passes creation on to the pages. Each OnShow
 * closes every page, stores the P_WorldUnitInfo and lets SelectPage open one page with it. The
 * collect button toggles a coordinate bookmark, swapping its label and click handler after each
 * server reply.
 */
using UnityEngine;
using UnityEngine.UI;
public class _D_Top_Star : Dialog {
	private _PlnDlg_me _PD_me;
	private _PlnDlg_Friend _PD_friend;
	private _PlnDlg_Enemy _PD_enemy;
	private _PlnDlg_Res _PD_res;
	private _PlnDlg_pirate _PD_monst_pirate;
	private _PlnDlg_Npc_friend _PD_npc_friend;
	private _PlnDlg_Npc_enemy _PD_npc_enemy;
	private _PlnDlg_Grid _PD_grid;
	private _PlnDlg_farmRes _PD_farmres;
	private _PlanetPage _showPage;
	private P_WorldUnitInfo _planetInfo;
	/// <summary>
	/// Each page is added to its child object, then given that same object plus this dialog; the
	/// farm-resource page is a plain object built from an ObjectGroup and gets no OnCreate call.
	/// </summary>
	protected override void InitRef() {
		_PD_me = UI.Get<Transform>("_PD_me").gameObject.AddBehaviour<_PlnDlg_me> ();
		_PD_friend = UI.Get<Transform> ("_PD_friend").gameObject.AddBehaviour<_PlnDlg_Friend> ();
		_PD_enemy = UI.Get<Transform> ("_PD_enemy").gameObject.AddBehaviour<_PlnDlg_Enemy> ();
		_PD_res = UI.Get<Transform> ("_PD_res").gameObject.AddBehaviour<_PlnDlg_Res> ();
		_PD_monst_pirate = UI.Get<Transform> ("_PD_monst_pirate").gameObject.AddBehaviour<_PlnDlg_pirate> ();
		_PD_npc_friend = 
			UI.Get<Transform> ("_PD_npc_friend").gameObject.AddBehaviour<_PlnDlg_Npc_friend> ();
		_PD_npc_enemy =
			UI.Get<Transform> ("_PD_npc_enemy").gameObject.AddBehaviour<_PlnDlg_Npc_enemy> ();
		_PD_grid = UI.Get<Transform> ("_PD_grid").gameObject.AddBehaviour<_PlnDlg_Grid> ();
		_PD_me.Init (UI.Get<Transform> ("_PD_me").gameObject, this);
		_PD_friend.Init (UI.Get<Transform> ("_PD_friend").gameObject, this);
		_PD_enemy.Init (UI.Get<Transform> ("_PD_enemy").gameObject, this);
		_PD_res.Init (UI.Get<Transform> ("_PD_res").gameObject, this);
		_PD_monst_pirate.Init (UI.Get<Transform> ("_PD_monst_pirate").gameObject, this);
		_PD_npc_friend.Init (UI.Get<Transform> ("_PD_npc_friend").gameObject, this);
		_PD_npc_enemy.Init (UI.Get<Transform> ("_PD_npc_enemy").gameObject, this);
		_PD_grid.Init (UI.Get<Transform> ("_PD_grid").gameObject, this);

		_PD_farmres = new _PlnDlg_farmRes ();
		_PD_farmres.InitRef (UI.Get<ObjectGroup> ("_PD_farmRes"),this);

	}

	public override bool IsFullScreen() {
		return false;
	}

	public override bool NeedBlurBackground()
	{
		return false;
	}

	protected override void OnCreate() {
		_PD_me.OnCreate();
		_PD_friend.OnCreate ();
		_PD_enemy.OnCreate ();
		_PD_res.OnCreate ();
		_PD_monst_pirate.OnCreate ();
		_PD_npc_friend.OnCreate ();
		_PD_npc_enemy.OnCreate ();
		_PD_grid.OnCreate ();
	}

	/// <summary>
	/// Needs an earlier OnShow, because _showPage is only set in SelectPage.
	/// </summary>
	public void DoClose(){
		_showPage.OnClose ();
		Close ();
	}

    public void SelectPage(bool isShowDefense)
    {
        int ustate = Uinfo.Instance.Player.Info.ustate;
        _showPage = null;
        // _PD_me is the fallback page; the FarmRes case returns before changing it, so a later
        // DoClose calls _PD_me.OnClose.
        _showPage = _PD_me;
        switch (PlanetTypeID.GetPlanetType(_planetInfo.land_type)) {
            case PlanetType.Player:
                // Player planets: the player's own castle gets _PD_me, a planet whose state
                // matches the player's ustate gets the friend page, and any other planet gets the
                // enemy page.
                if (_planetInfo.planet_id == Uinfo.Instance.Player.Info.castle_id) {
                    _showPage = _PD_me;
                } else if (_planetInfo.state == ustate) {
                    _showPage = _PD_friend;
                } else {
                    _showPage = _PD_enemy;
                }
                break;
            case PlanetType.NPC:
                // NPC planets whose state is 0 or below get the enemy page; a positive state equal
                // to ustate gets the friend page.
                if (_planetInfo.state > 0) {
                    if (_planetInfo.state == Uinfo.Instance.Player.Info.ustate) {
                        _showPage = _PD_npc_friend;
                    } else {
                        _showPage = _PD_npc_enemy;
                    }
                } else {
                    _showPage = _PD_npc_enemy;
                }
                break;
            case PlanetType.Pirate:
                _showPage = _PD_monst_pirate;
                break;
            case PlanetType.Res:
                _showPage = _PD_res;
                break;
            case PlanetType.Grid:
                _showPage = _PD_grid;
                break;
            case PlanetType.FarmRes:
                // Farm-resource units are shown by the separate _PD_farmres object, so the shared
                // OnShow call below is skipped.
                _PD_farmres.Show (_planetInfo);
                return;
            case PlanetType.GREAT_WALL:
                // GREAT_WALL units and unknown types only show a localized alert and close the
                // dialog, with no page opened.
                Alert.Ok (Lang.Get ("失落的上古文明修建的星际遗迹，阻断了所有已知的太空航行科技，只能从别处寻找突破口"));
                Close ();
                return;
            default:
                Alert.Ok (Lang.Get ("未知属性天体，暂无相关信息"));
                Close ();
                return;
        }
        JDDebug.Dump(_planetInfo);
        _showPage.OnShow(_planetInfo);
    }

	/// <summary>
	/// Calls OnClose on every page, the farm-resource view included, before a new page is chosen.
	/// </summary>
	private void CloseAll(){
		_PD_me.OnClose ();
		_PD_friend.OnClose ();
		_PD_enemy.OnClose ();
		_PD_res.OnClose ();
		_PD_monst_pirate.OnClose ();
		_PD_npc_enemy.OnClose ();
		_PD_npc_friend.OnClose ();
		_PD_grid.OnClose ();
		_PD_farmres.OnClose ();
	}

	public void OnShow(P_WorldUnitInfo planetInfo) {
		CloseAll ();
		JDDebug.Dump (planetInfo);
		this._planetInfo = planetInfo;

		SelectPage (false);

	}
	public void OnShow(P_WorldUnitInfo planetInfo, bool isShowDefense) {
		CloseAll ();
		JDDebug.Dump (planetInfo);
		this._planetInfo = planetInfo;

		SelectPage (isShowDefense);

	}



	/// <summary>
	/// The collected state is looked up by map position, but adding and removing use planet_id; the
	/// label and click handler are set to match that state.
	/// </summary>
	public void InitCollectButton(Button btn) {
		bool isCollected = Uinfo.Instance.MapSearch.IsCollected (_planetInfo.pos_x, _planetInfo.pos_y);
		if (isCollected) {
			btn.GetComponentInChildren<Text> ().text = Lang.Get ("取消收藏");
			SetUnCollection (btn);
		} else {
			btn.GetComponentInChildren<Text> ().text = Lang.Get ("收藏坐标");
			SetCollection (btn);
		}
	}

	/// <summary>
	/// Replaces all listeners with one that removes the bookmark; only in the server callback do
	/// the label and handler flip, so each press alternates between the two states.
	/// </summary>
	private void SetUnCollection(Button btn)
	{
		btn.onClick.RemoveAllListeners ();
		btn.onClick.AddListener (() => {
			Uinfo.Instance.MapSearch.RemoveCollection (_planetInfo.planet_id, () => {
				MessageManager.Show(Lang.Get ("已将{0}取消收藏"),
					WorldPositionCul.PlanetId_to_WorldPos_String(_planetInfo.planet_id));
				btn.GetComponentInChildren<Text> ().text = Lang.Get ("收藏坐标");
				SetCollection (btn);
			});
		});
	}

	/// <summary>
	/// Mirror of SetUnCollection: adds the bookmark, shows the formatted world position, then puts
	/// the button in its remove state.
	/// </summary>
	private void SetCollection(Button btn)
	{
		btn.onClick.RemoveAllListeners ();
		btn.onClick.AddListener (() => {
			Uinfo.Instance.MapSearch.AddCollection (_planetInfo.planet_id, () => {
				MessageManager.Show (Lang.Get ("已将{0}加入收藏"),
					WorldPositionCul.PlanetId_to_WorldPos_String(_planetInfo.planet_id));
				btn.GetComponentInChildren<Text> ().text = Lang.Get ("取消收藏");
				SetUnCollection (btn);
			});
		});
	}

}
