/*
 * Keeps the client's list of fleet actions, such as marches, battles and resource collection, and
 * exposes player-facing fleet commands. Server pushes on opcode 2015 add or replace an action and
 * opcode 2016 removes one; `RefreshInfo` rebuilds the whole list from an RPC. Each change bumps
 * `_updateVer`, so views can compare a cached version with `CheckNeedUpdate` and redraw only after
 * a change. Hostile actions raise `onHostileAttack` and `onHostileDelete`. The static helpers
 * `GotoLocation`, `SpeedUp` and `Return` work on one action and report server success through an
 * optional callback.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class WorldFleetInfo {
	/// <summary>
	/// Counts list changes since creation or logout; it only grows, and `ClearAll` resets it to 0.
	/// </summary>
	int _updateVer;
	public Action<P_FleetAction_common> onHostileAttack;
	public Action<P_FleetAction_common> onHostileDelete;

	static WorldFleetInfo _inst;

	public static WorldFleetInfo Inst {
		get {
			// The first access builds the instance and subscribes it to push and logout events;
			// after `ClearAll` sets `_inst` to null, the next access builds a fresh instance.
			if (_inst == null) {
				_inst = new WorldFleetInfo ();
				_inst.Init ();
			}
			return _inst;
		}
	}

	void Init ()
	{
		_updateVer = 0;
		EventCenter.Instance.Push.AddListener (Instance_EventPush);
		EventCenter.Instance.Logout.AddListener (ClearAll);
	}

	void Instance_EventPush (int opcode, string data)
	{
		if (opcode == 2015) {
			SetUpdateVer ();
			AddStringInfo (data);
		} else if (opcode == 2016) {
			SetUpdateVer ();
			// Opcode 2016 data is "id,type" text, for example "57,1", and both parts are parsed as
			// ints before the matching action is removed.
			string[] ss = data.Split (',');
			int target = int.Parse (ss [0]);
			int targetType = int.Parse (ss [1]);

			RemoveBattleByBid (target, targetType);
			EventCenter.Instance.FleetBackBase.Broadcast ();
		} else if (opcode == 2051) {
			WorldUtils.Inst.UpdateFleetBattleship ();
		}
	}

	void ClearAll ()
	{
		_updateVer = 0;
		_fleetList.Clear ();
		// Dropping the singleton makes the next `Inst` access start from an empty list at version
		// 0.
		_inst = null;
	}

	void SetUpdateVer ()
	{
		_updateVer++;
	}

	public int GetFleetUpdVer ()
	{
		return _updateVer;
	}

	public bool CheckNeedUpdate (int ver)
	{
		// Any difference counts as stale, not only a higher number, so a cached version from
		// before a logout reset still triggers a redraw.
		return ver != GetFleetUpdVer ();
	}

	/**
	 * - 获取舰队列表 （克隆，确保修改的操作不返回真实数据）
	 **/
	List<P_FleetAction_common> _fleetList = new List<P_FleetAction_common> ();

	public List<P_FleetAction_common> GetFleetsInfo ()
	{
		List<P_FleetAction_common> cloneList = new List<P_FleetAction_common> ();
		// Each entry is cloned, so callers can edit the result without touching the stored
		// actions.
		_fleetList.ForEach (i => cloneList.Add (i.Clone ()));
		return cloneList;
	}

	/**
	 * - 是否有舰队空闲（卡战舰）
	 **/

	public bool CheckFleetFree ()
	{
		var list = GetPlayerFleetAction ();
		// True only when the player has no actions of their own, because `GetPlayerFleetAction`
		// returns null rather than an empty list.
		return list == null;
	}

	//打开窗口前检测，有护盾时给出二次确认提示校验
	public void CheckFleet_Alert (P_WorldUnitInfo targetInfo, Action callBackPositive, Action callBackNagetive = null, bool skipProtectCheck = false, bool firstAttack = true)
	{
		// The confirmation runs only while the player's protection timestamp is still in the
		// future; otherwise the positive callback runs at once.
		if (!skipProtectCheck && Uinfo.Instance.Player.Info.protect_ts > TimeManager.ServerTimestamp) {
			string title = "";
			PlanetType planet_type = PlanetTypeID.GetPlanetType (targetInfo.land_type);
			if (planet_type == PlanetType.Player) {
				if (firstAttack) {
					title = string.Format (Lang.Get ("宣战{0}会使您的基地失去保护。"), targetInfo.GetPlanetLvName ());
				} else {
					// Joining an attack on a player base of the player's own `ustate` does not
					// show the protection warning, and the positive callback runs directly.
					if (targetInfo.state == Uinfo.Instance.Player.Info.ustate) {
						if (callBackPositive != null) {
							callBackPositive ();
						}
						return;
					} else {
						title = string.Format (Lang.Get ("加入进攻{0}会使您的基地失去保护。"), targetInfo.GetPlanetLvName ());
					}	
				}
			} else if (planet_type == PlanetType.NPC) {
				if (firstAttack) {
					title = string.Format (Lang.Get ("宣战{0}会使您的基地失去保护。"), targetInfo.planet_name2);
				} else {
					title = string.Format (Lang.Get ("加入进攻{0}会使您的基地失去保护。"), targetInfo.planet_name2);
				}
			} else {
				title = string.Format (Lang.Get ("进攻{0}会使您的基地失去保护。"), targetInfo.GetPlanetLvName ());
			}

			// The dialog gets `protect_ts` so it can count down the remaining protection; both
			// callbacks are handed to it, and this method does not call either of them on this
			// path.
			DialogManager.Show<_D_ConfirmTimeCount> ().OnShow (title,
				Lang.Get ("主动进攻基地、天体、资源矿会导致保护失效，确定继续么"),
				Uinfo.Instance.Player.Info.protect_ts, 
				callBackPositive, 
				callBackNagetive);
			return;
		}
		if (callBackPositive != null) {
			callBackPositive ();
		}
	}

	public int GetActionTeamID (P_FleetAction_common actionData)
	{
		// Holds the team of the last matched ship and stays 0 if no id in `ship_ids` matches a
		// used ship.
		int actionTeamID = 0;
		int tempTeamID = 0;
		if (actionData != null && Uinfo.Instance != null && !string.IsNullOrEmpty (actionData.ship_ids)) {
			var shipList = Uinfo.Instance.ShipYard.UsedShips;
			string[] tempIDs = actionData.ship_ids.Split (',');	//fleetID
			foreach (var item1 in tempIDs) {
				int shipIDTemp = int.Parse (item1);
				for (int j = 0; j < shipList.Count; j++) {
					if (shipList [j].ship_id == shipIDTemp) {
						actionTeamID = shipList [j].team_id;
						if (tempTeamID == 0) {
							tempTeamID = actionTeamID;
						} else {
							// Ships from two different teams collapse the result to 10, which is
							// returned at once so later ids cannot overwrite it.
							if (actionTeamID != tempTeamID) {
								return 10;
							}
						}
					}
				}
			}
		}
		return actionTeamID;
	}

	/**
	 * - 取自己的战舰数据，要求编组不能有重复使用，Key :编组ID,value: 战舰操作
	 **/
	public Dictionary<int,P_FleetAction_common> GetPlayerFleetActionS ()
	{
		Dictionary<int,P_FleetAction_common> dic = new Dictionary<int,P_FleetAction_common> ();
		List<P_ShipInfo> _myUsedShips = Uinfo.Instance.ShipYard.UsedShips;
		for (int i = 0; i < _fleetList.Count; i++) {
			if (_fleetList [i].uid_atk == User.Uid) {
				// Maps each team id to the first of the player's own actions that uses a ship of
				// that team, so a later action that reuses the team cannot replace it.
				int teamtype = i;
				string[] shipids = _fleetList [i].ship_ids.Split (',');
				foreach (var item in shipids) {
					int shipid = int.Parse (item);
					for (int k = 0; k < _myUsedShips.Count; k++) {
						if (_myUsedShips [k].ship_id == shipid) {
							teamtype = _myUsedShips [k].team_id;
							if (!dic.ContainsKey (teamtype)) {
								dic.Add (teamtype, _fleetList [i]);
							}
						}
					}				
				}
			}							
		}
		// Null instead of an empty dictionary, so callers must check for null before use.
		if (dic.Count == 0) {
			dic = null;
		}
		return dic;
	}

	public List<P_FleetAction_common> GetPlayerFleetAction ()
	{
		List<P_FleetAction_common> actions = new List<P_FleetAction_common> ();
		for (int i = 0; i < _fleetList.Count; i++) {
			if (_fleetList [i].uid_atk == User.Uid) {
				actions.Add (_fleetList [i]);
			}
		}		
		if (actions.Count == 0) {
			actions = null;
		}
		return actions;
	}


	public List<P_FleetAction_common> GetHostileFleesInfo ()
	{
		List<P_FleetAction_common> hostileFleetList = new List<P_FleetAction_common> ();
		for (int i = 0; i < _fleetList.Count; i++) {
			// These are live references, not clones, unlike `GetFleetsInfo`.
			if (IsHostileFleet (_fleetList [i])) {
				hostileFleetList.Add (_fleetList [i]);
			}
		}
		return hostileFleetList;
	}

	public static int IsSameFleet (P_FleetAction_common f1, P_FleetAction_common f2)
	{
		// Returns 1 when id, status and end time all match, 0 when only the id matches (an updated
		// copy), and -1 for a different action.
		if (f1.GetIdCode () == f2.GetIdCode ()) {
			if (f1.GetStu () == f2.GetStu () && f1.GetEndTs () == f2.GetEndTs ()) {
				return 1;
			} else {
				return 0;
			}
		} else {
			return -1;
		}
	}

	public void AddFeetLine (Vector2 start, Vector2 end, long start_ts, long end_ts, int type)
	{
		AddFeetLine (WorldPositionCul.WorldPosToPlanetId (start), WorldPositionCul.WorldPosToPlanetId (end), start_ts, end_ts, type);
	}

	public void AddFeetLine (int start, int end, long start_ts, long end_ts, int type)
	{
		P_FleetAction_common fleetInfo = new P_FleetAction_common ();
		// Creates a local action of type 1 from the player's own state; the long timestamps are
		// cast to int, and the end time also fills the arrival time.
		fleetInfo.ts_start = (int)start_ts;
		fleetInfo.ts_end = (int)end_ts; ;
		fleetInfo.ts_arrive = (int)end_ts; ;
		fleetInfo.ori_pos = start;
		fleetInfo.aim_pos = end;
		fleetInfo.atk_state = Uinfo.Instance.Player.Info.ustate;
		fleetInfo.b_type = 1;
		AddFleetInfo (fleetInfo);
		SetUpdateVer ();
	}

	void AddFleetInfo (P_FleetAction_common fleet1)
	{
		for (int i = 0; i < _fleetList.Count; i++) {
			// Any entry with the same id code, changed or not, is replaced; the new copy always
			// goes to the end of the list.
			if (IsSameFleet (_fleetList [i], fleet1) >= 0) {
				_fleetList.RemoveAt (i);
				break;
			}
		}
		_fleetList.Add (fleet1);
		// This fires on every add of a hostile action, including updates that replace an existing
		// entry.
		if (IsHostileFleet (fleet1) && onHostileAttack != null) {
			onHostileAttack (fleet1);
		}
	}

	bool IsHostileFleet (P_FleetAction_common fleetInfo)
	{
		// An action counts as hostile only when it targets the current user and its type is 98.
		if (fleetInfo.GetTgtUid () == User.Uid && fleetInfo.b_type == 98) {
			return true;
		}
		return false;
	}

	void AddFleetInfo (List<P_FleetAction_common> fList)
	{
		for (int i = 0; i < fList.Count; i++) {
			AddFleetInfo (fList [i]);
		}
	}

	/// <summary>
	/// Removes the battle by bid.
	/// </summary>
	/// <param name="bid">action id</param>
	public void RemoveBattleByBid (int bid, int btype)
	{
		// The scan runs from the end and stops after removing the first match, so at most one
		// action is removed per call.
		for (int i = _fleetList.Count - 1; i >= 0; i--) {			
			P_FleetAction_common fInfo = _fleetList [i];
			if (fInfo.GetId () == bid && fInfo.GetBattleType () == btype) {
				if (IsHostileFleet (fInfo) && onHostileDelete != null) {
					onHostileDelete (fInfo);
				}
				// When another player's action that defended the current user ends, the shipyard
				// and soldier data are refreshed.
				if (fInfo.GetUid () != User.Uid) {
					if (fInfo.uid_def == User.Uid) {
						Uinfo.Instance.ShipYard.Refresh (null); //更新基地舰船编组信息
						Uinfo.Instance.Soldier.Refresh (null);
					}
				}
				_fleetList.Remove (_fleetList [i]);
				return;
			}
		}
	}

	/// <summary>
	/// Removes the battle by bid.
	/// </summary>
	/// <param name="bidList">List<int> 多位多个战斗主键id</param>
	public void RemoveBattleByBid (List<int> bidList)
	{
		for (int i = 0; i < bidList.Count; i++) {
			// Every id in the list is removed with battle type 1.
			RemoveBattleByBid (bidList [i], 1);
		}
	}

	void MsgHnd (List<P_FleetAction_common> data, Action<List<P_FleetAction_common>, int> callback)
	{
		MsgHnd (data);
		// The callback gets the live list rather than clones, together with the version already
		// bumped by `RefreshInfo`.
		callback (_fleetList, GetFleetUpdVer ());
	}

	void MsgHnd (List<P_FleetAction_common> data)
	{
		// A full response replaces the list; entries are re-added one at a time, so hostile
		// entries raise `onHostileAttack` again.
		_fleetList.Clear ();
		foreach (var action in data) {
			AddFleetInfo (action);
		}
	}

	void CheckAttackPirate (P_FleetAction_common data)
	{
		// When the action belongs to the player and has status 1, pirate data is refreshed and
		// push 10001 is broadcast.
		if (data.GetUid () == User.Uid && data.GetStu () == 1) //是自己的海盗舰队
		{
			//刷新海盗信息
			WorldUtils.Inst.RefreshPirateWinLv ();

			EventCenter.Instance.Push.Broadcast (10001, "");
		}
	}

	public void AddStringInfo (string data)
	{
		P_FleetAction_common fleetInfo = JsonMapper.ToObject<P_FleetAction_common> (data);
		CheckAttackPirate (fleetInfo);
		AddFleetInfo (fleetInfo);
	}

	public void RefreshInfo (Action<List<P_FleetAction_common>,int> callback)
	{
		string methodPath = "getMyShipBattleInfo";
		Rpc.Send<List<P_FleetAction_common>> (methodPath, Json.ToJsonString (new object[] { "" }), 
			(List<P_FleetAction_common> data) => {
				// The version is raised before the list is rebuilt, so the callback already sees
				// the new number.
				SetUpdateVer ();
				MsgHnd (data, callback);
			}, true, false, 0);
	}

	public static void GotoLocation (P_FleetAction_common _fleetInfo, Action a = null)
	{
		_GameSceneManager.Instance.SwitchScene ("World");
		WorldTrigger.Inst.SetNextTargetPos (_fleetInfo.GetEndCid ());
		if (a != null) {
			a ();
		}
	}

	public static void SpeedUp (P_FleetAction_common _fleetInfo, Action a = null)
	{
		DialogManager.Show<_D_BuyProp> ().SetFleetAction (_fleetInfo).OnShow_2 (PropType.FleetTransition, (itemId, usetype, price) => {		
			string param = "";
			int use_state = 0;
			// The use state starts at 1 for item 11003 and 2 for others, and item 12002 forces 5.
			// Otherwise buying adds 2, so a bought item other than 11003 sends 4.
			if (itemId == 11003) {
				use_state = 1;
			} else {
				use_state = 2;							
			}
			if (itemId == 12002) {
				use_state = 5;
			} else {
				if (usetype == SelectUseItem.BUY_USE) {
					use_state += 2;
				}
			}
			param = Json.ToJsonString (new object[] {
				_fleetInfo.GetId (),
				use_state
			});
			Rpc.SendWithTouchBlocking ("fastMarchTime", param, (data) => {
				// A first response element of 1 means success; only then is the local gold or item
				// count reduced, and on failure the second element is shown as a message.
				if ((int)data [0] == 1) {
					if (a != null) {
						a ();
					}
					if (usetype == SelectUseItem.BUY_USE) {
						Uinfo.Instance.Player.AddGold (-price);
					} else {
						Uinfo.Instance.AddItem (itemId, -1, false);
					}
				} else {
					Alert.Ok (Lang.TranslateJsonString (data [1].ToString ()));
				}
			});
		});
	}

	public static void Return (P_FleetAction_common _fleetInfo, Action a = null)
	{
		if (_fleetInfo.GetBattleType () == 5) {// 正在回收资源
			_AlertYesNo ayn = Alert.YesNo (Lang.Get ("确定撤回正在回收资源的战舰么？"));

			ayn.SetYesCallback (() => {
				string param = "";
				param = Json.ToJsonString (new object[] {
				_fleetInfo.GetId ()
			});
				Rpc.SendWithTouchBlocking ("callResBack", param, (data) => {
					ayn.Close ();
					if ((int)data [0] == 1) {
						if (a != null) {
							a ();
						}
					} else {
						Alert.Ok (Lang.TranslateJsonString (data [1].ToString ()));
					}
				});
			});

		} else {
			// A free recall is offered only when the server time is past the arrival time and the
			// arrival time is after the start time.
			if (TimeManager.ServerTimestamp > _fleetInfo.GetReachTs () && _fleetInfo.GetReachTs () > _fleetInfo.GetStartTs ()) {

				string param = "";
				int use_state = 5;
				// Battle types above 90 send [0, state, id, create time]; other types send [id,
				// state, 0, 0].
				if (_fleetInfo.GetBattleType () > 90) {
					// 0 己方飞船，use_type ,actionid, createts;
					param = Json.ToJsonString (new object[] {
					0,
					use_state, 
					_fleetInfo.GetId (),
					_fleetInfo.GetCreateTs ()
				});
				} else { //非协同
					param = Json.ToJsonString (new object[] {
					_fleetInfo.GetId (),
					use_state, 
					0,
					0
				});
				}		
				_AlertYesNo ayn = Alert.YesNo (Lang.Get ("确定要撤回舰队么，舰队已抵达攻击位置，本次撤回无需消耗任何资源。"));
				ayn.SetYesCallback (() => {
					Rpc.SendWithTouchBlocking ("callMarchBack", param, (data) => {
						if ((int)data [0] == 1) {
							if (a != null) {
								a ();
							}
						} else {
							Alert.Ok (Lang.TranslateJsonString (data [1].ToString ()));
						}
					});
					ayn.Close ();
				});

			} else {
				DialogManager.Show<_D_BuyProp> ().SetFleetAction (_fleetInfo).OnShow_2 (PropType.FleetRecall, (itemId, use_type, price) => {
					string param = "";
					int item_type = 0;
					// The item type is 6, 1 or 2 by item id, plus 2 when the item is bought, so a
					// bought item other than 12001 or 11005 gives 4.
					if (itemId == 12001) { //免费撤回卡 6
						item_type = 6;
					} else if (itemId == 11005) { //军团航迹修改器 1
						item_type = 1;
					} else {
						item_type = 2;
					}
					if (use_type == SelectUseItem.BUY_USE) {// +2购买      
						item_type += 2;
					}
					if ((_fleetInfo.GetBattleType () > 90)) {
						param = Json.ToJsonString (new object[] {
					0, //己方存在协同飞船编号,
					item_type,
					_fleetInfo.GetId (),
					_fleetInfo.GetCreateTs ()
				});
					} else {
						param = Json.ToJsonString (new object[] {
					_fleetInfo.GetId (),
					item_type,
					0,
					0
			});
					}				
					Rpc.SendWithTouchBlocking ("callMarchBack", param, (data) => {
						if ((int)data [0] == 1) {
							if (a != null) {
								a ();
							}
							if (use_type == SelectUseItem.BUY_USE) {
								Uinfo.Instance.Player.AddGold (-price);
							} else {
								Uinfo.Instance.AddItem (itemId, -1, false);
							}
						} else {
							Alert.Ok (Lang.TranslateJsonString (data [1].ToString ()));
						}
					});
				});		
			}			
		}
	}

	public string GetActionName (P_FleetAction_common actionInfo, P_WorldUnitInfo planet = null)
	{
		string str = "";
		// Any status of 1 or more is labelled as returning to base, whatever the battle type.
		if (actionInfo.GetStu () >= 1) {
			str = Lang.Get ("返回基地");
		} else {
			if (planet == null) {
				int btype = actionInfo.GetBattleType ();
				switch (btype) {
				case 99:
					str = string.Format (Lang.Get ("星球战"));
					break;
				case 98:
					str = string.Format (Lang.Get ("玩家战"));
					break;
				case 3:
					str = string.Format (Lang.Get ("回收资源"));
					break;
				default:
					str = string.Format (Lang.Get ("进攻海盗"));					
					break;
				}
			} else {
				switch (actionInfo.GetBattleType ()) {
				case 99:
					// For types 99 and 98, a planet with the player's own `ustate` is labelled as
					// defended, and any other planet as attacked.
					if (planet.state == Uinfo.Instance.Player.Info.ustate) {
						str = string.Format (Lang.Get ("防守{0}"), planet.planet_name2);
					} else {
						str = string.Format (Lang.Get ("进攻{0}"), planet.planet_name2);
					}								
					break;
				case 98:
					if (planet.state == Uinfo.Instance.Player.Info.ustate) {
						str = string.Format (Lang.Get ("防守{0}"), planet.planet_name2);
					} else {
						str = string.Format (Lang.Get ("进攻{0}"), planet.planet_name2);
					}	
					break;
				case 3:
					str = string.Format (Lang.Get ("回收{0}"), planet.planet_name2);
					break;
				default:
					str = string.Format (Lang.Get ("进攻海盗"));	
					break;
				}
			}
		}
		return str;
	}
}
