/*
 * Keeps the client's copy of the player's ship roster, which Refresh fetches with the
 * getShipYardInfo RPC into _info. It also holds each ship's equipment lists in _equipDic, and each
 * ship's tech clone tree and attribute bonuses in two caches. Most public methods send an RPC and,
 * in its callback, patch the local objects in place, then broadcast EventCenter events. Roster
 * order follows seq and is re-sorted by ShipSortCompare after changes; status 0 ships count as
 * idle, and status 1 ships form AttackShips. Lookups read _info, so a Refresh reply must have
 * arrived first. Tech clone progress is parsed from each ship's tech_clone string of
 * comma-separated type|pro_id pairs.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

[System.Serializable]
public class ShipYardInfo : DataModel {
	public const int EQUIP_TECH_CLONE_TYPE = 0;

	/// <summary>
	/// Last server snapshot from Refresh; null until the first reply arrives, which
	/// OnShipEquipInfoChangeByPush checks for.
	/// </summary>
	private P_ShipYardInfo _info;

	/// <summary>
	/// Maps a ship id to the equipment on it. Key 0 holds the equipment worn by no ship, since
	/// PutOnEquip and TakeOffEquip move items there. Entries are created lazily by GetShipEquip and
	/// IsDataOverdue.
	/// </summary>
	private Dictionary<int, List<P_ShipEquip>> _equipDic = new Dictionary<int, List<P_ShipEquip>>();

	/// <summary>
	/// Returns the live list inside _info, so Remove or index assignment on it changes the roster
	/// itself.
	/// </summary>
	public List<P_ShipInfo> UsedShips { get { return _info.all_ships; } }

	// 出战舰只们
	private List<P_ShipInfo> _attackShips = new List<P_ShipInfo> (6);
	/// <summary>
	/// Rebuilds the shared _attackShips list from status 1 ships on every read. Every caller gets
	/// the same list object, so a later read clears what an earlier caller holds.
	/// GetGuideEquipShipInfo and GetGuideReformShipInfo read that list without rebuilding it.
	/// </summary>
	public List<P_ShipInfo> AttackShips {
		get {
			_attackShips.Clear ();
			List<P_ShipInfo> allShips = UsedShips;
			for (int i = 0, length = allShips.Count; i < length; i ++) {
				P_ShipInfo curInfo = allShips[i];
				if (curInfo.status == 1) {
					_attackShips.Add (curInfo);
				}
			}
			return _attackShips;
		}
	}

	/// <summary>
	/// Goes through the AttackShips getter, which rebuilds the shared list, and then scans it
	/// linearly for the id.
	/// </summary>
	public bool IsAttackShip (int shipId) {
		List<P_ShipInfo> attackShips = AttackShips;
		foreach (var item in attackShips) {
			if (item.ship_id == shipId) {
				return true;
			}
		}
		return false;
	}

	// 所有空闲的舰只
	private List<P_ShipInfo> _idleShips = new List<P_ShipInfo> ();
	/// <summary>
	/// Same reuse pattern as AttackShips, filtering status 0 ships into one shared list.
	/// </summary>
	public List<P_ShipInfo> IdleShips {
		get {
			_idleShips.Clear ();
			List<P_ShipInfo> allShips = UsedShips;
			for (int i = 0, length = allShips.Count; i < length; i ++) {
				P_ShipInfo curInfo = allShips[i];
				if (curInfo.status == 0) {
					_idleShips.Add (curInfo);
				}
			}
			return _idleShips;
		}
	}
	// 当前最大攻击舰数量
	public int MaxAtkShipSlots {
		// Overwrites _info.max_ships from finished techs on every read, so a value given to the
		// setter lasts only until the next read. Tech 9002 gives 3, otherwise 9001 gives 2,
		// otherwise 1.
		get {
			TechInfo techInfo = Uinfo.Instance.Tech;
			if (techInfo.HasFinished (9002)) {
				_info.max_ships = 3;
			} else if (techInfo.HasFinished (9001)) {
				_info.max_ships = 2;
			} else {
				_info.max_ships = 1;
			}
			return _info.max_ships;
		}
		set { _info.max_ships = value; }
	}

	// 当前支持的最大舰船数（进攻 + 防守）
	public int MaxFleetCount {
		// Also recomputed and written back on every read. The highest finished tech among 21004
		// down to 21001 gives 6 down to 3. With none of them, a player level of 9 or more gives 2,
		// otherwise 1. For example, level 12 with only 21002 finished yields 4.
		get {
			TechInfo techInfo = Uinfo.Instance.Tech;
			if (techInfo.HasFinished (21004)) {
				_info.max_fleetCount = 6;
			} else if (techInfo.HasFinished (21003)) {
				_info.max_fleetCount = 5;
			} else if (techInfo.HasFinished (21002)) {
				_info.max_fleetCount = 4;
			} else if (techInfo.HasFinished (21001)) {
				_info.max_fleetCount = 3;
			} else if (Uinfo.Instance.Player.Info.ulevel >= 9) {
				_info.max_fleetCount = 2;
			} else {
				_info.max_fleetCount = 1;
			}
			return _info.max_fleetCount;
		}
		set { _info.max_fleetCount = value;	}
	}

	/// <summary>
	/// Subtracts only status 1 ships: MaxFleetCount 4 with 3 attacking ships gives 1. Status 2
	/// ships, counted by DefShipsNum, are not subtracted.
	/// </summary>
	public int FreeShipSlots { get { return MaxFleetCount - AtkShipsNum; } }

	/// <summary>
	/// Counts status 1 ships without building the AttackShips list, so the shared list is left
	/// untouched.
	/// </summary>
	public int AtkShipsNum {
		get {
			int num = 0;
			List<P_ShipInfo> allShips = UsedShips;
			int length = allShips.Count;
			for (int i = 0; i < length; i ++) {
				P_ShipInfo curInfo = allShips[i];
				if (curInfo.status == 1) {
					num ++;
				}
			}
			return num;
		}
	}

	public int DefShipsNum {
		get {
			int num = 0;
			List<P_ShipInfo> allShips = UsedShips;
			int length = allShips.Count;
			for (int i = 0; i < length; i ++) {
				P_ShipInfo curInfo = allShips[i];
				if (curInfo.status == 2) {
					num ++;
				}
			}
			return num;
		}
	}
	/// <summary>
	/// Player level below which CanUpgradeShipModel returns false.
	/// </summary>
	public readonly int UnlockReformLv = 20;

	public bool Inited { get; set; }

	/// <summary>
	/// Replaces the whole _info snapshot with the reply, so objects taken earlier from UsedShips or
	/// FindShip no longer belong to the roster. The new roster is sorted by seq before the callback
	/// runs.
	/// </summary>
	public void Refresh (Action callback = null) {
		Rpc.Send<P_ShipYardInfo>("getShipYardInfo", null, (data) => {
			Inited = false;
			_info = data;
			ShipSortCompare();
			if (callback != null) {
				callback();
			}
		});
	}

	public override void OnCreate () {
		InitEvent ();
	}

	private void InitEvent () {
		// On push opcode 2040, and only in the main city, refetches the roster and refreshes any
		// open _D_Fleet dialog once the reply arrives. Soldier data is refreshed at the same time
		// without waiting. Pushes in other game states are ignored.
		EventCenter.Instance.Push.AddListener ((opcode, msg) => {
			if (opcode == 2040) {
				if (Game.Instance.CurrentGameState != GameState.MainCity) {
					return;
				}
				Refresh (() => {
					_D_Fleet defenceFleet = DialogManager.GetInstanceOfDialog<_D_Fleet> ();
					if (defenceFleet != null) {
						defenceFleet.Refresh ();
					}
				});
				Uinfo.Instance.Soldier.Refresh (null);
			}
		});
		// After loading, rebuilds the tech clone tree and bonus sums for every ship, followed by
		// one UpdateFleetInfo broadcast. Passing false only caches the sums and does not add them
		// onto ship stats.
		EventCenter.Instance.LoadingFinish.AddListener (delegate {
			for (int i = 0, length = UsedShips.Count; i < length; i ++) {
				int curShipId = UsedShips[i].ship_id;
				RefreshShowTechClone (curShipId);
				RefreshTechClonesAddValue (curShipId, false);
			}
			EventCenter.Instance.UpdateFleetInfo.Broadcast ();
		});
	}

	/// <summary>
	/// Linear search by ship_id that returns null when the id is absent. GetShipLv, GetShipQua,
	/// RemoveUsedShip and ModifyShipLocalAtrri read the result directly, so they need an existing
	/// id.
	/// </summary>
	public P_ShipInfo FindShip(int shipId)
	{
		List<P_ShipInfo> allShips = _info.all_ships;
		for (int i = 0; i < allShips.Count; i++)
		{
			P_ShipInfo curShip = allShips[i];
			if (curShip.ship_id == shipId)
			{
				return curShip;
			}
		}
		return null;
	}

	/// <summary>
	/// Matches only status 0 ships; a ship with that id in any other status gives null.
	/// </summary>
	public P_ShipInfo FindIdleShip(int shipId)
	{
		List<P_ShipInfo> allShips = _info.all_ships;
		for (int i = 0; i < allShips.Count; i++)
		{
			P_ShipInfo curShip = allShips[i];
			if (curShip.status == 0)
			{
				if (curShip.ship_id == shipId) {
					return curShip;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Counterpart of FindIdleShip that matches only ships whose status is not 0.
	/// </summary>
	public P_ShipInfo FindBusyShip(int shipGuid)
	{
		List<P_ShipInfo> allShips = _info.all_ships;
		for (int i = 0; i < allShips.Count; i++)
		{
			P_ShipInfo curShip = allShips[i];
			if (curShip.status != 0)
			{
				if (curShip.ship_id == shipGuid) {
					return curShip;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Drops the ship only when it is idle; busy ships and unknown ids are left alone, and no seq
	/// is renumbered.
	/// </summary>
	public void RemoveIdleShip(int shipId)
	{
		P_ShipInfo shipInfo = FindIdleShip (shipId);
		if (shipInfo != null)
		{
			UsedShips.Remove (shipInfo);
		}
	}
	
	/// <summary>
	/// Returns the first nonzero value in the order cannon, laser, plane, missile; a ship with all
	/// four at zero throws.
	/// </summary>
	public int GetWeaponDmg(P_ShipInfo info)
	{
		if (info.cannon != 0)
		{
			return info.cannon;
		}
		else if (info.laser != 0)
		{
			return info.laser;
		}
		else if (info.plane != 0)
		{
			return info.plane;
		}
		else if (info.missile != 0)
		{
			return info.missile;
		}
		else
		{
			throw new Exception("power error");
		}
	}
	
	/// <summary>
	/// Moves a busy ship to idle locally and closes the gap it leaves. Every ship still in its old
	/// status with a higher seq moves down one, so removing seq 2 from seqs 1, 2, 3 leaves 1, 2.
	/// The removed ship is skipped because its status is already 0 when the loop runs.
	/// </summary>
	public void RemoveUsedShip(int id)
	{
		List<P_ShipInfo> allShips = _info.all_ships;
		P_ShipInfo shipInfo = FindBusyShip(id);
		int oldState = shipInfo.status;
		int oldSeq = shipInfo.seq;
		// 100 is also what ShipSortCompare substitutes for seq 0, so this ship sorts after any
		// ship with a lower seq.
		shipInfo.seq = 100;
		shipInfo.status = 0;
		//编队前移
		for (int i = 0; i < allShips.Count; i++)
		{
			P_ShipInfo curShip = allShips[i];
			if (curShip.status == oldState)
			{
				if (curShip.seq > oldSeq)
				{
					curShip.seq--;
				}
			}
		}
	}

	/// <summary>
	/// After the server accepts, updates the local roster with Switch2PosOfShips, passing
	/// replaceShipId first. A replaceShipId of 0 puts shipId into a free place in teamId. Then it
	/// re-sorts, closes the change-fleet dialog, notifies listeners and runs the callback.
	/// </summary>
	public void SwitchToAtk (int shipId, int replaceShipId, int teamId, Action callback = null)
	{
		Rpc.SendWithTouchBlocking<P_FleetChange >("battleShipEnableAtk", Json.ToJsonString(shipId, replaceShipId, teamId), (data) => {
			Switch2PosOfShips(replaceShipId, shipId, teamId);
			ShipSortCompare();
			DialogManager.CloseDialog<_D_Top_ChangeFleet>();
			EventCenter.Instance.ChangeFleetAtk.Broadcast ();
			if (callback != null) {
				callback ();
			}
		});
	}

	public void SwitchToDef (int shipId, int replaceShipId,  Action callback = null)
	{
	}

	/// <summary>
	/// shipState is the status before the call and only picks the event: 1 raises ChangeFleetAtk,
	/// any other value ChangeFleetDef.
	/// </summary>
	public void SwitchToIdle (int shipId, int shipState, Action action)
	{
		Rpc.SendWithTouchBlocking <P_FleetChange>("battleShipToIdle",  Json.ToJsonString(shipId), (data) => {
			RemoveUsedShip(shipId);
			ShipSortCompare();
			if (shipState == 1) {
				EventCenter.Instance.ChangeFleetAtk.Broadcast();
			} else {
				EventCenter.Instance.ChangeFleetDef.Broadcast ();
			}
			if (action != null) {
				action ();
			}
		});
	}

	/// <summary>
	/// The reply is an untyped array. Element 0 equal to 1 means success, and element 1 then
	/// carries the soldier count, written into the ship's hp. Otherwise element 1 is a message key,
	/// translated and passed to failedAction.
	/// </summary>
	public void RecoverSoldier (int id, Action callback, Action<string> failedAction = null)
	{
		Rpc.SendWithTouchBlocking("addSoldierForShip", Json.ToJsonString(id), (data) => {
			if ((int)data[0] == 1) {
				P_AddSoliderToShip addSoldierToShip = Rpc.ToObject<P_AddSoliderToShip>(data[1]);
				P_ShipInfo shipInfo = FindShip(id);
				shipInfo.hp = addSoldierToShip.soldier;
				Uinfo.Instance.Soldier.Refresh (null);
				if (callback != null) {
					callback ();
				}
			} else {
				if (failedAction != null) {
					failedAction (Lang.TranslateJsonString (data[1].ToString ()));
				}
			}
		});
	}

	/// <summary>
	/// Ensures repeated RefreshAllShipEquip calls register the push listener only once.
	/// </summary>
	private bool _hasAddListern = false;
	public void RefreshAllShipEquip(Action callback)
	{
		if (!_hasAddListern) {
			EventCenter.Instance.Push.AddListener (OnShipEquipInfoChangeByPush);
			_hasAddListern = true;
		}

		// Appends every returned item to the list for its uship_id without clearing existing
		// lists, so calling this again adds the items a second time.
		Rpc.SendWithTouchBlocking<List<P_ShipEquip>> ("getAllShipEquipInfo", null, (List<P_ShipEquip> data) => {
			for (var i = 0; i < data.Count; ++i) {
				var equip = data[i];

				if (!_equipDic.ContainsKey (equip.uship_id)) {
					_equipDic.Add (equip.uship_id, new List<P_ShipEquip>());
				}
				_equipDic[equip.uship_id].Add(equip);
			}

			if (callback != null) {
				callback();
			}
		});
	}

	/// <summary>
	/// Serves a cached list whenever the key exists, even an empty one created by GetShipEquip.
	/// Only a missing key triggers getShipEquipInfo, whose reply is stored and announced before the
	/// callback.
	/// </summary>
	public void RefreshShipEquip(int id, Action<List<P_ShipEquip>> callback)
	{
		if (_equipDic.ContainsKey (id)) {
			if (callback != null) {
				callback (_equipDic[id]);
			}
		} else {
			Action<List<P_ShipEquip>> func = delegate(List<P_ShipEquip> data) {
				_equipDic.Add(id, data);
				EventCenter.Instance.ShipEquipUpgrade.Broadcast(0);
				EventCenter.Instance.ShipAttributeChanged.Broadcast();
				if (callback != null) {
					callback(data);
				}
			};
			Rpc.SendWithTouchBlocking<List<P_ShipEquip>>("getShipEquipInfo", Json.ToJsonString(id), func);
		}
	}

	/// <summary>
	/// r_indexid is 0 when no item is being replaced. On success, r_equip (if any) moves from its
	/// ship's list into the spare pool under key 0. Then equip leaves the list its uship_id names
	/// and joins shipId at slot, and the reply's stats are copied onto the local ship.
	/// </summary>
	public void PutOnEquip(int shipId, int slot, P_ShipEquip equip, P_ShipEquip r_equip, Action callback = null)
	{
		int r_indexid = r_equip == null ? 0 : r_equip.ue_id;
		Action<P_ShipInfo> func = delegate(P_ShipInfo data) {
			if(r_equip != null)
			{
				_equipDic[r_equip.uship_id].Remove(r_equip);
				r_equip.uship_id = 0;
				r_equip.uship_slot = 0;
				GetShipEquip(0).Add(r_equip);
			}

			_equipDic[equip.uship_id].Remove(equip);
			equip.uship_id = shipId;
			equip.uship_slot = slot;
			GetShipEquip (shipId).Add(equip);
			// Uses the ship id from the reply to find the local ship whose stats are overwritten.
			ModifyShipLocalAtrri(data.ship_id, data);
			EventCenter.Instance.ShipEquipUpgrade.Broadcast(0);
			EventCenter.Instance.ShipAttributeChanged.Broadcast();
			if (callback != null) {
				callback ();
			}
		};
		Rpc.SendWithTouchBlocking<P_ShipInfo>("putOnEquip", Json.ToJsonString(slot, shipId, equip.ue_id, r_indexid), func);
	}

	/// <summary>
	/// Mirror of PutOnEquip: on success the item moves from its ship's list into the spare pool
	/// under key 0, and the ship's stats are overwritten from the reply.
	/// </summary>
	public void TakeOffEquip(P_ShipEquip equip, Action callback = null)
	{
		Action<P_ShipInfo> func = delegate(P_ShipInfo data) {
			GetShipEquip(equip.uship_id).Remove(equip);
			equip.uship_id = 0;
			equip.uship_slot = 0;
			GetShipEquip(0).Add(equip);
			ModifyShipLocalAtrri(data.ship_id, data);
			EventCenter.Instance.ShipEquipUpgrade.Broadcast(0);
			EventCenter.Instance.ShipAttributeChanged.Broadcast();
			if (callback != null) {
				callback ();
			}
		};
		Rpc.SendWithTouchBlocking<P_ShipInfo>("takeOffEquip", Json.ToJsonString(equip.ue_id), func);
	}

	/// <summary>
	/// Files a newly received item under its uship_id. If the temporary store has no such item, the
	/// spare pool under key 0 is refetched from the server instead.
	/// </summary>
	public void AddEquip(int id)
	{
		P_ShipEquip equip = Uinfo.Instance.Temp.PopEquipInfo (id);
		if (equip != null) {
			GetShipEquip(equip.uship_id).Add(equip);
		} else { // 数据出问题了 就强制刷新了
			ForceRefreshShipEquip (0, null);
		}
	}

	/// <summary>
	/// Listener added by RefreshAllShipEquip. Opcode 2050 refetches the spare pool under key 0;
	/// pushes that arrive before the first Refresh reply are dropped.
	/// </summary>
	private void OnShipEquipInfoChangeByPush (int opCode, string data)
	{
		if (_info == null) {
			return;
		}

		switch (opCode) {
		case 2050:
			ForceRefreshShipEquip (0, null);
			break;
		default:
			break;
		}
	}


	/// <returns><c>true</c>, if data is overdue, <c>false</c> 数据没有过期 不需要刷新.</returns>
	/// <param name="shipid">Shipid.</param>
	/// <param name="lv">Lv.</param>
	public bool IsDataOverdue(int shipid, int lv)
	{
		// Compares the number of distinct slots in the ship's list with lv / 10, capped at 9.
		// Level 47 expects 4, so 3 distinct slots returns false and 4 or more returns true. An
		// unknown ship gets an empty list, which returns true only when lv is below 10.
		if (!_equipDic.ContainsKey (shipid)) {
			_equipDic.Add(shipid, new List<P_ShipEquip>());
		}

		List<P_ShipEquip> equipList = _equipDic [shipid];
		int equipLen = equipList.GroupBy((x) => x.uship_slot).Count ();
		int nowEquipCount = lv / 10 > 9 ? 9 : lv / 10;
		if (equipLen < nowEquipCount)
			return false;

		return true;
	}

	/// <summary>
	/// Always asks the server and replaces any cached list for id, unlike RefreshShipEquip, then
	/// broadcasts ShipNewEquip with that id. An id of 0 refetches the spare pool.
	/// </summary>
	public void ForceRefreshShipEquip(int id, Action<List<P_ShipEquip>> callback)
	{
		Action<List<P_ShipEquip>> func = delegate(List<P_ShipEquip> data) {
			if (_equipDic.ContainsKey (id)) {
				_equipDic [id] = data;
			} else {
				_equipDic.Add (id, data);
			}
			EventCenter.Instance.ShipNewEquip.Broadcast(id);
			if (callback != null) {
				callback(data);
			}
		};
		
		Rpc.SendWithTouchBlocking<List<P_ShipEquip>>("getShipEquipInfo", Json.ToJsonString(id), func);
	}


	/// <summary>
	/// Never returns null: a missing key gets a new empty list stored in _equipDic, so items added
	/// to the returned list are kept.
	/// </summary>
	public List<P_ShipEquip> GetShipEquip(int shipId)
	{
		if (_equipDic.ContainsKey (shipId)) {
			return _equipDic [shipId];
		} else {
			_equipDic.Add(shipId, new List<P_ShipEquip>());
			return _equipDic[shipId];
		}
	}


	/// <summary>
	/// 根据ship_id,ue_id，来获取指定的装备信息
	/// </summary>
	/// <returns>The ship equip.</returns>
	/// <param name="ship_id">Ship identifier.</param>
	/// <param name="ue_id">Ue identifier.</param>
	public P_ShipEquip GetShipEquip(int ship_id, int ue_id)
	{
		// Searches only the given ship's cached list and returns null if the list or the ue_id is
		// absent; unlike the one-argument overload it creates nothing.
		if (_equipDic.ContainsKey (ship_id)) {
			List<P_ShipEquip> data = _equipDic[ship_id];
			for (int i = 0; i < data.Count; i ++) {
				P_ShipEquip cur = data[i];
				if (cur.ue_id == ue_id) {
					return cur;
				}
			}
		}
		return null;
	}

	public int GetShipQua (int shipid)
	{
		P_ShipInfo shipInfo = FindShip (shipid);
		return shipInfo.qua;
	}

	/// <summary>
	/// Replaces the roster entry by index with the reply object, so references to the old object
	/// held elsewhere keep the values from before the upgrade.
	/// </summary>
	public void ReformShip(int shipid, Action callback)
	{
		Rpc.SendWithTouchBlocking<P_ShipInfo>("upgradeShip", Json.ToJsonString(shipid), (P_ShipInfo info) => {
			for(int i = 0; i < UsedShips.Count; i++)
			{
				P_ShipInfo cur = UsedShips[i];
				if(cur.ship_id == info.ship_id)
				{
					UsedShips[i] = info;
					break;
				}
			}
			if(callback != null)
			{
				callback();
			}
		});
	}

	public void UpGradeEquip(int ue_id, int shipid, EquipType etype, int model, int star, int addValue, int slot, Action callback)
	{
		// On success, need_items from the reply go to AddItem, the ship's stats are copied from
		// ship_detail, and the matching equip in shipid's cached list gets model plus one. slot is
		// broadcast through ShipEquipUpgrade. The cached list for shipid must already exist.
		Rpc.SendWithTouchBlocking<P_ShipEquipUpgrade>("upgradeEquip", Json.ToJsonString(ue_id), (data) => {	
			P_ShipInfo shipInfo = data.ship_detail;
			Uinfo.Instance.AddItem(data.need_items, false, false);
			ModifyShipLocalAtrri(shipid, shipInfo);
			ModifyEquipAtrri(_equipDic[shipid], ue_id);
			EventCenter.Instance.ShipEquipUpgrade.Broadcast(slot);
			EventCenter.Instance.ShipAttributeChanged.Broadcast();
			if (callback != null) {
				callback ();
			}
		});
	}

	public void UpgradeShip (int shipid, int itemid, int costType, Action callback)
	{
		// Refuses locally with an alert, sending no request, when the ship level is already at or
		// above the player level. On success, costType 1 removes one itemid from the bag and any
		// other value subtracts the reply's gold. Level and attribute events fire only when
		// ship_lv changed, while ShipExpChanged always fires.
		P_ShipInfo p_shipInfo = FindShip (shipid);
		Debug.Assert (p_shipInfo != null, "shipInfo should not null");
		if (p_shipInfo.ship_lv >= Uinfo.Instance.Player.Info.ulevel) {
			Alert.Ok(Lang.Get("战舰等级不能超过指挥官等级"));
			return;
		}
		Rpc.SendWithTouchBlocking<P_ShipUpgrade >("upgradeShipLv", Json.ToJsonString(shipid, itemid, costType), (message) => {
			P_ShipInfo p_newShipInfo = message.ship_info;
			if (costType == 1) {
				Uinfo.Instance.AddItem (itemid, -1, false);
			} else {
				Uinfo.Instance.Player.AddGold(-message.gold);
			}
			JDDebug.Dump("指定战舰" + p_newShipInfo.ship_id + " " + p_newShipInfo.status, "");
			for (int i = 0; i < UsedShips.Count; i++) {
				P_ShipInfo curInfo = UsedShips[i];
				if (curInfo.ship_id == p_newShipInfo.ship_id) {
					JDDebug.Dump("找到了指定升级战舰", "");
					UsedShips[i] = p_newShipInfo;
					int oldLv = curInfo.ship_lv;
					int newLv = p_newShipInfo.ship_lv;
					if (oldLv == newLv) {
						break;
					} else {
						EventCenter.Instance.ShipLvChanged.Broadcast ();
						EventCenter.Instance.ShipAttributeChanged.Broadcast ();
						break;
					}
				}
			}
			EventCenter.Instance.ShipExpChanged.Broadcast ();
			if (callback != null) {
				callback ();
			}
		});
	}

	public bool CanUpgradeShipModel (int shipid)
	{
		// Returns false below UnlockReformLv, when disable_update_star is 1, at both maximum
		// quality and maximum star, or when config gives 0 pieces for the next star. Otherwise it
		// compares the bag count of the ship's item with that number: 30 needed and 25 owned gives
		// false, and a missing bag entry counts as 0.
		if (Uinfo.Instance.Player.Info.ulevel < UnlockReformLv) {
			return false;
		}
		P_ShipInfo p_shipInfo = FindShip (shipid);
		if (p_shipInfo.disable_update_star == 1)
		{
			return false;
		}
		if (p_shipInfo.qua == p_shipInfo.GetMaxQua () && p_shipInfo.star_lv == p_shipInfo.max_star_lv) {
			return false;
		}
		int pickNum = Cfg.Ship.GetNextLvPickNum (p_shipInfo.ship_id, p_shipInfo.star_lv);
		if (pickNum == 0) {
			return false;
		}
		P_ItemInBag p_item = Uinfo.Instance.Bag.GetItem (Cfg.Ship.GetPlayerShipData (p_shipInfo.ship_id).itemid);
		int itemTotalNum = p_item != null ? p_item.count : 0;
		return itemTotalNum >= pickNum;
	}

	public bool CanUpgradeEquip (int shipid)
	{
		// Returns true as soon as a worn item can level up per config. Failing that, it takes the
		// slot positions unlocked at the ship's level and removes the ones already filled. It
		// returns true if the spare pool holds an item whose e_id equals the equip type of an open
		// position.
		List<P_ShipEquip> shipEquips = GetShipEquip (shipid);
		List<P_ShipEquip> equip2List = Uinfo.Instance.ShipYard.GetShipEquip (0);
		bool[] existSlots = new bool[9];
		for (int i = 0; i < shipEquips.Count; i++) {
			P_ShipEquip cur = shipEquips [i];
			// uship_slot is treated as 1-based here: slot 1 maps to index 0, and a value outside
			// 1..9 throws.
			existSlots [cur.uship_slot - 1] = true;
			if (Cfg.Equip.IsLvUpEnough (cur.e_id, cur.model)) {
				return true;
			}
		}

		// GetRange keeps the first N positions of the ship's unlock order, where N is the slot
		// count for its level; it throws if N exceeds the order's length.
		List<int> slots = Cfg.Ship.GetEquipPosUnlockOrder (shipid).GetRange (0, Cfg.Equip.UnlockEquipSlotNum (Uinfo.Instance.ShipYard.GetShipLv (shipid)));
		for (int i = 0; i < shipEquips.Count; i++) {
			P_ShipEquip cur = shipEquips[i];
			int slot = Cfg.Ship.GetEquipPos(shipid, cur.uship_slot);
			if (slots.Contains (slot)) {
				slots.Remove (slot);
			}
		}
		for (int i = 0; i < slots.Count; i++) {
			int equipType = (int)(Cfg.Ship.GetEquipType (shipid, slots [i]));
			foreach (var equip2 in equip2List) {
				if ((int)equip2.e_id == equipType) {
					return true;
				}
			}
		}

		return false;
	}

	private void ModifyShipLocalAtrri(int guid, P_ShipInfo info)
	{
		// Copies server stats onto the existing roster object instead of replacing it, so
		// references held elsewhere see the new values. Fire power comes from the first positive
		// value in the order cannon, laser, plane, missile. If none is positive, the local fire
		// power is left unchanged.
		P_ShipInfo localInfo = FindShip(guid);
		localInfo.ship_lv = info.ship_lv;
		localInfo.star_lv = info.star_lv;
		localInfo.qua = info.qua;
		localInfo.shield = info.shield;
		localInfo.ship_exp = info.ship_exp;
		
		localInfo.status = info.status;
		localInfo.anti_aircraft = info.anti_aircraft;
		localInfo.atk_interval = info.atk_interval;
		localInfo.gold = info.gold;
		localInfo.hp = info.hp;
		localInfo.hp_max = info.hp_max;
		localInfo.in_attack = info.in_attack;
		localInfo.miss = info.miss;
		if (info.cannon > 0) {
			localInfo.SetFirePower (info.cannon);
		} else if (info.laser > 0) {
			localInfo.SetFirePower (info.laser);
		} else if (info.plane > 0) {
			localInfo.SetFirePower (info.plane);
		} else if (info.missile > 0) {
			localInfo.SetFirePower (info.missile);
		}
	}

	private void ModifyEquipAtrri(List<P_ShipEquip> equipList, int ue_id)
	{
		// Raises the model of the equip with this ue_id by one; if no item in the list matches, a
		// KeyNotFoundException is thrown.
		int model = 0;
		int star = 0;
		for (int i = 0; i < equipList.Count; i++) {
			P_ShipEquip cur = equipList[i];
			if (cur.ue_id == ue_id) {
				cur.model++;
				return;
			}
		}
		throw new KeyNotFoundException("cannot find the upgrade equip: " + model + "|" + star);
	}

	public void AddShip(int shipId, bool blockShowShip = false)
	{
		// Takes the ship from the temporary store and adds it unless the roster already has that
		// id. If the store has nothing, a full Refresh runs instead and the display waits for its
		// callback. The display dialog gets OnNextShow when already shown, otherwise OnShow,
		// unless blockShowShip is set.
		P_ShipInfo info =  Uinfo.Instance.Temp.PopShipInfo(shipId);
		if (info != null)
		{
			if (FindShip(shipId) == null)
			{
				_info.all_ships.Add(info);
			}
			if (!blockShowShip) {
				if (DialogManager.IsDialogShown ("_D_ShipDisplay")) {
					DialogManager.Show<_D_ShipDisplay> ().OnNextShow (shipId);
				} else {
					DialogManager.Show<_D_ShipDisplay> ().OnShow (shipId);
				}
			}
		}
		else
		{
			Action action = () => {
				if (!blockShowShip) {
					if (DialogManager.IsDialogShown ("_D_ShipDisplay")) {
						DialogManager.Show<_D_ShipDisplay> ().OnNextShow (shipId);
					} else {
						DialogManager.Show<_D_ShipDisplay> ().OnShow (shipId);
					}
				}
			};
			Refresh (action);
		}
	}

	private void Switch2PosOfShips (int id1, int id2, int teamId)
	{
		// Local mirror of a fleet swap, in which id2 enters team teamId and must not be 0. With
		// id1 0, id2 moves to the end of the roster and takes a seq one above the count of ships
		// already listed in teamId. That count includes id2 itself if it was already there. id2
		// then gets status 1, and ships of its old nonzero team with a higher seq are decremented.
		List<P_ShipInfo> roster = _info.all_ships;
		int i = -1;
		int o = -1;
		P_ShipInfo s1 = null;
		P_ShipInfo s2 = null;
		if (id2 == 0) {
			throw new Exception("switch ship wrong, id2 = 0");
		}
		if (id1 == 0) {//从空闲舰队放到舰队
			P_ShipInfo n2 = FindShip (id2);
			int oTeamId = n2.team_id;
			int oSeq = n2.seq;
			roster.Remove (n2);
			roster.Add (n2);
			int count = 0;
			for (int m = 0; m < roster.Count; m ++) {
				P_ShipInfo cur = roster[m];
				if (cur.team_id == teamId) {
					count ++;
				}
			}
			n2.seq = count + 1;
			n2.team_id = teamId;
			n2.status = 1;
			if (oTeamId != 0) {//原本不在空闲舰队里
				for (int m = 0; m < roster.Count; m ++) {
					P_ShipInfo cur = roster[m];
					if (cur.team_id == oTeamId) {
						if (cur.seq > oSeq) {
							cur.seq--;
						}
					}
				}
			}
			return;
		} else {
			// Both ids must be found in the roster; otherwise the check below throws.
			for (int k = 0; k < roster.Count; k++) {
				P_ShipInfo curInfo = roster [k];
				if (curInfo.ship_id == id1) {
					i = k;
					s1 = curInfo;
				} else if (curInfo.ship_id == id2) {
					s2 = curInfo;
					o = k;
				}
			}
		}
		
		if (i == -1 || o == -1) {
			throw new Exception("switch ship wrong, shipIds = " + id1 + " and " + id2);
		} else {
			// Removing and reinserting at the stored indexes swaps the two entries: with s1 at 0
			// and s2 at 3, s1 ends at 3 and s2 at 0. seq and status are then exchanged, s1 takes
			// s2's old team id, and s2 joins teamId.
			roster.Remove (s1);
			roster.Insert (o, s1);
			roster.Remove (s2);
			roster.Insert (i, s2);
			int s1Seq = s1.seq;
			int s1Status = s1.status;
			s1.seq = s2.seq;
			s1.status = s2.status;
			s2.seq = s1Seq;
			s2.status = s1Status;
			if (s2.team_id != 0) {
				s1.team_id = s2.team_id;
			} else {
				s1.team_id = 0;
			}
			s2.team_id = teamId;
		}
	}

	private void ShipSortCompare ()
	{
		// Sorts in place by seq ascending, breaking ties by higher star_lv and then higher ship_lv
		// first. The comparer also rewrites a seq of 0 to 100 on each ship it compares, changing
		// the stored data.
		_info.all_ships.Sort((a, b) => {
			a.seq = a.seq == 0 ? 100 : a.seq;
			b.seq = b.seq == 0 ? 100 : b.seq;
			if (a.seq < b.seq) {
				return -1;
			} else if (a.seq > b.seq) {
				return 1;
			} else {
				if (a.star_lv > b.star_lv) {
					return -1;
				} else if (a.star_lv == b.star_lv) {
					if (a.ship_lv > b.ship_lv) {
						return -1;
					} else if (a.ship_lv < b.ship_lv) {
						return 1;
					} else {
						return 0;
					}
				} else {
					return 1;
				}
			}
		});
	}

	public P_ShipInfo GetGuideEquipShipInfo (int model, int star)
	{
		// Scans the list last built by AttackShips. It returns the first ship whose equip count is
		// below ship_lv / 10 (level 35 needs 3), or that holds an item below model, or an item at
		// that model with star below star. Returns null when every ship passes.
		for (int i = 0; i < _attackShips.Count; i++) {
			P_ShipInfo ship = _attackShips[i];
			List<P_ShipEquip> shipEquips = GetShipEquip (ship.ship_id);
			if (shipEquips.Count < Mathf.Floor((ship.ship_lv / 10))) {
				return ship;
			}
			bool flag = true;
			for (int j = 0; j < shipEquips.Count; j++) {
				P_ShipEquip equip = shipEquips [j];
				if (equip.model > model) {
					flag = true;
				} else if (equip.model < model) {
					flag = false;
				} else {
					flag = equip.star >= star;
				}
				if (!flag) {
					break;
				}
			}
			if (!flag) {
				return ship;
			}
		}
		return null;
	}

	public P_ShipInfo GetGuideReformShipInfo (int starLv)
	{
		// Returns the first ship in the list last built by AttackShips whose star_lv is below
		// starLv, or null if none is.
		for (int i = 0; i < _attackShips.Count; i++) {
			P_ShipInfo ship = _attackShips[i];
			bool flag;
			if (ship.star_lv >= starLv) {
				flag = true;
			} else {
				flag = false;
			}
			if (!flag) {
				return ship;
			}
		}
		return null;
	}

	public bool HasShip (int shipid)
	{
		// Same linear search as FindShip, reduced to a bool.
		for (int i = 0; i < UsedShips.Count; i++) {
			if (UsedShips [i].ship_id == shipid) {
				return true;
			}
		}
		return false;
	}

	public int GetShipLv (int shipId) {
		return FindShip (shipId).ship_lv;
	}

	/// <summary>
	/// Returns -1 for an unknown ship instead of throwing.
	/// </summary>
	public int GetShipTeamId (int shipId) {
		P_ShipInfo shipInfo = FindShip (shipId);
		if (shipInfo != null) {
			return shipInfo.team_id;
		}
		return -1;
	}

	public void ActiveTechClone (int shipid, string cloneid, Action callback) {
		// Reply element 0 nonzero means success, and the tree for shipid must already be cached.
		// The ship's tech_clone string then replaces type|(pro_id-1) with type|pro_id when
		// present, or else appends the pair after a comma. For example "1|2,3|1" becomes "1|2,3|2"
		// for type 3, pro_id 2. The tree and bonuses are then rebuilt, with deltas applied to
		// stats.
		Rpc.SendWithTouchBlocking ("openShipTechClone", Json.ToJsonString (shipid, cloneid), (data) => {
			if ((int)data [0] != 0) {
				_allShipTechClones [shipid][cloneid].state = TechCloneStateType.Actived;
				P_ShipInfo ship = FindShip (shipid);
				cfg_ship_tech_clone newTech = Cfg.ShipTechClone.GetShipTechClone (cloneid);
				string newCondition = newTech.type + "|" + newTech.pro_id;
				string oldCondition = newTech.type + "|" + (newTech.pro_id - 1);
				if (!string.IsNullOrEmpty (ship.tech_clone) && ship.tech_clone.Contains (oldCondition)) {
					ship.tech_clone = ship.tech_clone.Replace (oldCondition, newCondition);
				} else {
					ship.tech_clone += string.IsNullOrEmpty (ship.tech_clone) ? "" : ",";
					ship.tech_clone += newCondition;
				}
				RefreshShowTechClone (shipid);
				RefreshTechClonesAddValue (shipid);
				if (callback != null) {
					callback ();
				}
			} else {
				Alert.Ok (Lang.TranslateJsonString ((string)data [1]));
			}
		});
	}

	/// <summary>
	/// Returns the cached tree, or builds and caches it through RefreshShowTechClone.
	/// </summary>
	public Dictionary<string, cfg_ship_tech_clone> GetShowTechClone (int shipid) {
		if (_allShipTechClones.ContainsKey (shipid)) {
			return _allShipTechClones [shipid];
		}
		return RefreshShowTechClone(shipid);
	}

	/// <summary>
	/// On a cache miss, RefreshTechClonesAddValue runs with its default, so the computed sums are
	/// also added onto the ship's stats.
	/// </summary>
	public Dictionary<string, int> GetTechClonesAddValue (int shipid) {
		if (_allShipTechCloneValues.ContainsKey (shipid)) {
			return _allShipTechCloneValues [shipid];
		}
		return RefreshTechClonesAddValue (shipid);
	}

	/// <summary>
	/// True when any node has state Unlock, meaning its condition holds but it is not yet active.
	/// </summary>
	public bool CheckHasTechCloneUnlock (int shipid) {
		Dictionary<string, cfg_ship_tech_clone> showTech = GetShowTechClone (shipid);
		return showTech.Values.Any (clone => clone.state == TechCloneStateType.Unlock);
	}

	public Dictionary<string, int> RefreshTechClonesAddValue (int shipid, bool calculateAttris = true) {
		// Sums attribute bonuses over every pair in tech_clone and caches the result. With
		// calculateAttris, each stat moves by the new sum minus the previously cached one, so
		// repeated calls do not stack. A cached shield bonus of 10 and a new sum of 15 adds 5, and
		// the first computation adds the full sum.
		Dictionary<string, int> valueResult = new Dictionary<string, int> ();
		string techtree = FindShip (shipid).tech_clone;
		Dictionary<string, int> preAttris = null;
		if (_allShipTechCloneValues.ContainsKey (shipid)) {
			preAttris = _allShipTechCloneValues [shipid];
		}
		if (!string.IsNullOrEmpty(techtree)) {
			// Each comma-separated entry splits on | into a type and a pro_id, both parsed as
			// ints, so a non-numeric part throws.
			string[][] info = GLobal.ParseWithMarks (techtree, ',', '|');
			List<string> temps = new List<string>();
			foreach (string[] strs in info) {
				string tempid = Cfg.ShipTechClone.GetShipTechClone (shipid, int.Parse (strs [0]), int.Parse (strs [1])).id;
				temps.Add (tempid);
			}
			 
			foreach (string tempid in temps) {
				Dictionary<string, int> fvalues = Cfg.ShipTechClone.GetShipTechClone (tempid).GetAttri ();
				foreach (KeyValuePair<string, int> pair in fvalues) {
					if (valueResult.ContainsKey (pair.Key)) {
						valueResult [pair.Key] += pair.Value;
					} else {
						valueResult.Add (pair.Key, pair.Value);
					}
				}
			}
		}

		if (_allShipTechCloneValues.ContainsKey (shipid)) {
			_allShipTechCloneValues [shipid] = valueResult;
		} else {
			_allShipTechCloneValues.Add (shipid, valueResult);
		}

		if (calculateAttris) {
			Dictionary<string, int> afterAttris = valueResult;
			P_ShipInfo ship = FindShip (shipid);
			// Bonus keys are matched against labels from Lang.Get, so config attribute keys must
			// use the same localized text.
			string firePower = Lang.Get ("火力强度");
			string defenceCapability = Lang.Get ("护盾抗性");
			string antiAircraftCapability = Lang.Get ("防空性能");
			string soldierCapacity = Lang.Get ("士兵载量");
			if (preAttris == null) {
				ship.SetFirePower (ship.GetFirePower () +
				(afterAttris.ContainsKey (firePower) ? afterAttris [firePower] : 0));
				ship.shield += 
				(afterAttris.ContainsKey (defenceCapability) ? afterAttris [defenceCapability] : 0);
				ship.anti_aircraft +=
				(afterAttris.ContainsKey (antiAircraftCapability) ? afterAttris [antiAircraftCapability] : 0);
				ship.hp_max +=
				(afterAttris.ContainsKey (soldierCapacity) ? afterAttris [soldierCapacity] : 0);
			} else {
				ship.SetFirePower (ship.GetFirePower () +
				(afterAttris.ContainsKey (firePower) ? afterAttris [firePower] : 0) -
				(preAttris.ContainsKey (firePower) ? preAttris [firePower] : 0));
				ship.shield += 
				(afterAttris.ContainsKey (defenceCapability) ? afterAttris [defenceCapability] : 0) -
				(preAttris.ContainsKey (defenceCapability) ? preAttris [defenceCapability] : 0);
				ship.anti_aircraft +=
				(afterAttris.ContainsKey (antiAircraftCapability) ? afterAttris [antiAircraftCapability] : 0) -
				(preAttris.ContainsKey (antiAircraftCapability) ? preAttris [antiAircraftCapability] : 0);
				ship.hp_max +=
				(afterAttris.ContainsKey (soldierCapacity) ? afterAttris [soldierCapacity] : 0) -
				(preAttris.ContainsKey (soldierCapacity) ? preAttris [soldierCapacity] : 0);
			}
			EventCenter.Instance.ShipAttributeChanged.Broadcast ();
		}
		EventCenter.Instance.TechCloneUpdate.Broadcast ();
		return valueResult;
	}

	public Dictionary<string, cfg_ship_tech_clone> RefreshShowTechClone (int shipid) {
		// Throws for an unknown ship. It loads the ship's nodes from config and marks each Unlock
		// or Lock by its condition, which also writes done and finish progress onto the node. Then
		// every node named in tech_clone is marked Actived, and the display set from config is
		// cached and returned.
		P_ShipInfo ship = FindShip (shipid);
		if (ship == null) {
			throw new AccessViolationException ("Can't find the ship，id=" + shipid);
		}

		Dictionary<string, cfg_ship_tech_clone> showTech = Cfg.ShipTechClone.GetShipTeches (shipid);
		foreach (cfg_ship_tech_clone tech in showTech.Values) {
			tech.state = CheckTechCloneCondition (tech) ? TechCloneStateType.Unlock : TechCloneStateType.Lock;
		}

		if (!string.IsNullOrEmpty (ship.tech_clone)) {
			string [][] actived = GLobal.ParseWithMarks (ship.tech_clone, ',', '|');
			List<string> activeTemps = new List<string>();
			foreach (string[] strs in actived) {
				activeTemps.Add (Cfg.ShipTechClone.GetShipTechClone (shipid, int.Parse (strs [0]), int.Parse (strs [1])).id);
			}
			foreach (string cloneId in activeTemps) {
				// The indexer throws if an active id is missing from the config set for this ship.
				cfg_ship_tech_clone tech = showTech [cloneId];
				tech.state = TechCloneStateType.Actived;
			}
		}

		showTech = Cfg.ShipTechClone.GetShowShipTeches (shipid, showTech);
		if (_allShipTechClones.ContainsKey (shipid)) {
			_allShipTechClones [shipid] = showTech;
		} else {
			_allShipTechClones.Add (shipid, showTech);
		}
		return showTech;
	}

	/// <summary>
	/// Unlike the LoadingFinish handler, passes true, so bonus deltas are applied to ship stats.
	/// </summary>
	public void RefreshAllShowTechClone () {
		List<P_ShipInfo> infos = UsedShips;
		foreach (P_ShipInfo info in infos) {
			RefreshShowTechClone (info.ship_id);
			RefreshTechClonesAddValue (info.ship_id, true);
		}
	}
	/// <summary>
	/// 传入战舰id， 更换装备前品质，更换的品质， 返回满足的科技树节点
	/// 例： 2(魔改2)=> 3(魔改3)无满足，3->2满足返回魔改 3
	/// </summary>
	/// <returns>The tech clone condition when change equip.</returns>
	/// <param name="shipid">Shipid.</param>
	/// <param name="qua">Qua.</param>
	/// <param name="changeQua">Change qua.</param>
	public cfg_ship_tech_clone CheckTechCloneConditionWhenChangeEquip (int shipid, int qua, int changeQua) {
		// Returns null unless the quality goes down. It also returns null if an active node's
		// condition matches 100, followed by a digit from qua+1 to 9. Otherwise, among active type
		// 100 nodes that hold now but would fail with one item dropping from qua to changeQua, it
		// returns the one with the lowest pro_id.
		if (changeQua >= qua) {
			return null;
		}
		string zeroDoubleTechRegex = "100,";
		string zeroSingleTechRegex = "100," + "[" + (qua + 1) +"-9]";
		List<cfg_ship_tech_clone> teamTree =  _allShipTechClones [shipid].Values.ToList<cfg_ship_tech_clone>();
		cfg_ship_tech_clone result = null;
		foreach (cfg_ship_tech_clone tech in teamTree) {
			if (Regex.IsMatch (tech.condition, zeroSingleTechRegex) && tech.state == TechCloneStateType.Actived) {
				return null;
			}
			if (tech.condition.Contains (zeroDoubleTechRegex) && tech.state == TechCloneStateType.Actived
				&& CheckTechCloneCondition (tech) && !CheckTechCloneCondition (tech, qua, changeQua)) {
				if (result == null || result.pro_id > tech.pro_id) {
					result = tech;
				}
			}
		}
		return result;
	}
	/// <summary>
	/// only change the string,please refresh when need
	/// </summary>
	public void MotifyTechCloneEquipTakeOff (cfg_ship_tech_clone tech) {
		// Edits only the tech_clone string. For each failing node of the same type, removes the
		// given tech's own type|pro_id entry with one adjoining comma. Among nodes that still
		// hold, the one with the highest pro_id is appended if its pair is missing. For example
		// "1|3,2|1", with 1|3 failing and 1|2 holding, becomes "2|1,1|2".
		P_ShipInfo ship = FindShip (tech.ship_id);
		List<cfg_ship_tech_clone> teamTree =  Cfg.ShipTechClone.GetShipTeches (tech.ship_id, tech.type);
		cfg_ship_tech_clone curMaxTechClone = null;

		foreach (cfg_ship_tech_clone techTemp in teamTree) { 
			if (!CheckTechCloneCondition (techTemp)) {
				string condition = tech.type + "|" + tech.pro_id;
				if (ship.tech_clone.Contains (condition + ",")) {
					ship.tech_clone = ship.tech_clone.Replace (condition + ",", "");
				} else if (ship.tech_clone.Contains ("," + condition)) {
					ship.tech_clone = ship.tech_clone.Replace ("," + condition, "");
				} else if (ship.tech_clone.Contains (condition)) {
					ship.tech_clone = ship.tech_clone.Replace (condition, "");
				}
			} else if (curMaxTechClone == null || techTemp.pro_id > curMaxTechClone.pro_id) {
				curMaxTechClone = techTemp;
			}
		}

		if (curMaxTechClone != null) {
			string condition = curMaxTechClone.type + "|" + curMaxTechClone.pro_id;
			if (!ship.tech_clone.Contains (condition)) {
				ship.tech_clone += ship.tech_clone == "" ? condition : ("," + condition);
			}
		}
	}

	// 检查战舰是否符合激活科技树的条件
	private bool CheckTechCloneCondition(cfg_ship_tech_clone techClone
		, int curQua = 0, int changeQua = 0) {
		// Field 0 of condition picks the rule and progress goes into done, with the target in
		// finish. Code 100 counts the ship's items whose config quality is at least field 1,
		// needing field 2 of them. Code 200 counts roster ships of type field 1 with quality at
		// least field 2, needing field 3. Any other code throws.
		string[] info = techClone.condition.Split (',');
		int shipId = techClone.ship_id;
		int num = 0;
		techClone.done = 0;
		int allNum;
		switch (info [0]) {
		case "100":
			// A ship with no cached equipment list fails here, before finish is set.
			if (!_equipDic.ContainsKey (shipId)) {
				return false;
			}
			int equipQua = int.Parse (info [1]);
			allNum = int.Parse (info [2]);
			techClone.finish = allNum;
			List<P_ShipEquip> equips = _equipDic [shipId];
			for (int i = 0, length = equips.Count; i < length; i ++) {
				P_ShipEquip cur = equips[i];
				if (Cfg.Equip.GetEquipQua (cur.e_id, cur.model) >= equipQua) {
					++ num;
					// When the threshold equipQua lies in changeQua+1..curQua, one item would stop
					// counting after the change, so one extra match is required: allNum 3 then
					// needs 4.
					if (curQua > 0 && equipQua <= curQua && equipQua > changeQua) {
						if ((num - 1) >= allNum) {
							techClone.done = num;
							return true;
						}
					} else {
						if (num >= allNum) {
							techClone.done = num;
							return true;
						}
					}
				}
			}
			techClone.done = num;
			return false;
		case "200":
			int shipType = int.Parse (info [1]);
			int shipQua = int.Parse (info [2]);
			allNum = int.Parse (info [3]);
			techClone.finish = allNum;
			for (int i = 0, length = UsedShips.Count; i < length; i ++) {
				P_ShipInfo curInfo = UsedShips[i];
				if (curInfo.type == shipType && curInfo.qua >= shipQua) {
					num ++;
				}
			}
			techClone.done = num;
			if (num >= allNum) {
				return true;
			}
			return false;
		default:break;
		}
		throw new AccessViolationException ("cannot read this condition");
	}

	/// <summary>
	/// Null until a RefreshDefendFleet or CopyDefendFleet reply arrives.
	/// </summary>
	private List<P_CopyShip> _copyShips;

	public List<P_CopyShip> CopyShips { get { return _copyShips; } }

	/// <summary>
	/// Per-ship tree of clone nodes keyed by clone id, filled by RefreshShowTechClone and marked
	/// active by ActiveTechClone.
	/// </summary>
	private readonly Dictionary<int, Dictionary<string, cfg_ship_tech_clone>> _allShipTechClones = 
	new Dictionary<int, Dictionary<string, cfg_ship_tech_clone>> ();

	/// <summary>
	/// Per-ship bonus sums keyed by localized attribute label; the stored value is what
	/// RefreshTechClonesAddValue subtracts on the next run.
	/// </summary>
	private readonly Dictionary<int, Dictionary<string, int>> _allShipTechCloneValues = 
	new Dictionary<int, Dictionary<string, int>> ();

	//敌方防守舰队
	public void RefreshDefendFleet (Action <P_GetYardCopyShipInfo> callback) {
		// Replaces _copyShips with the reply's copy_ship list and broadcasts RefreshDefendShips
		// before the callback receives the whole reply.
		Rpc.Send <P_GetYardCopyShipInfo >("getYardCopyShipInfo", null, (data) => {
			_copyShips = data.copy_ship;
			EventCenter.Instance.RefreshDefendShips.Broadcast ();
			if (callback != null) {
				callback (data);
			}
		});
	}

	//复制防守舰队
	public void CopyDefendFleet (Action<List <P_CopyShip>> callback) {
		// Replaces _copyShips with the returned list and broadcasts CopyDefendShips before the
		// callback.
		Rpc.SendWithTouchBlocking <List<P_CopyShip> >("copyBattleShip", null, (data) => {
			_copyShips = data;
			EventCenter.Instance.CopyDefendShips.Broadcast ();
			if (callback != null) {
				callback (data);
			}
		});
	}

}
