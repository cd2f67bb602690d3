/*
 * Drives the scrolling world map: it loads map cells around the current view position from the
 * server, keeps one pooled scene object per occupied cell in planetList, and removes objects that
 * drift out of range. Setup runs in a fixed order: InitObjectGourp binds scene objects and loads
 * assets, Awake wires helpers, events and the empty-cell unit, and Start moves the view to the
 * player's base and does the first load. Each frame, Update polls WorldTrigger flags for jumps,
 * refreshes, transitions and pending focus. Server pushes and events refetch single cells or the
 * whole view and play base-warp leave and entry animations. moveGround keeps the touch panel, grid
 * and area-border labels aligned with the view.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _World : IUpdate
{

	ObjectGroup _worldAnchor;

	ObjectGroup _cameraAnchor;
	GameObject _gameObject;
	Transform _unitAnchor;

	_AreaBoard _areaBoard;

	Transform transform;
	public Transform worldCameraAnchor;
	Vector2 WorldPos;
	public Transform GridTsm;
	public Transform TouchPanel;

	[SerializeField]
	Transform _dgRoot;
	[SerializeField]
	Transform _gridRoot;
	[SerializeField]
	Transform[] _bLine;
	[SerializeField]
	RectTransform[] _bCanvas;
	[SerializeField]
	Text[] _bText;
	[SerializeField]
	_WorldMeteors _meteor;
	[Tooltip("地图视角移动")]
	[SerializeField]
	WorldMove _myWorldMove;
	WorldTouchHandler _myTouchHandle;
	[SerializeField]
	_WorldFleetControl _fleetControl;
	[SerializeField]
	_SpaceScroll _mySceneBG;
	[SerializeField]
	WorldTransitionsController _worldTransition;
	[SerializeField]
	_WorldMainMenu _myMainMenu;
	[SerializeField]
	GameObject _grid0;
	[SerializeField]
	GameObject _gridWZ0;
	[SerializeField]
	GameObject _gridUI0;
	[SerializeField]
	Material[] _gridMat;
	[SerializeField]
	RuntimeAnimatorController _baseWarpLeave;
	[SerializeField]
	_WorldUnit _eptUnit;

	/// <summary>
	/// Cell id waiting to be focused or clicked; Update holds it until the cell's unit is loaded or
	/// the view is in the center area, then resets it to 0.
	/// </summary>
	int _nextFocusCid;
	/// <summary>
	/// Cell id of the focused cell, or 0 when nothing is focused; taken from the clicked position,
	/// not from the unit's own planet id.
	/// </summary>
	int _focusCid;
	/// <summary>
	/// Last seen pirate attack level; when WorldUtils reports a different one, Update refreshes the
	/// affected units' UI.
	/// </summary>
	int _pirateAtkLv;

	public GameObject GetGameObject()
	{
		return _gameObject;
	}

	/* 绑定物体 */
	public void InitObjectGourp(ObjectGroup worldAnchor, ObjectGroup cameraAnchor)
	{
		// Must run before Awake, which reads _worldAnchor, _cameraAnchor, _dgRoot, _gridRoot and
		// the grid assets set here.
		_worldAnchor = worldAnchor;
		_cameraAnchor = cameraAnchor;
		_areaBoard = _worldAnchor.Get<ObjectGroup>("pfb_WorldMainMenu").Get<_AreaBoard>("AreaboardTag");

		_gameObject = worldAnchor.Get<Transform>("World__").gameObject;
		transform = worldAnchor.Get<Transform>("World__");
		worldCameraAnchor = cameraAnchor.Get<Transform>("CameraAnchor");
		GridTsm = worldAnchor.Get<Transform>("GridTsm");
		TouchPanel = worldAnchor.Get<Transform>("TouchPanel");
		_dgRoot = worldAnchor.Get<Transform>("_dgRoot");
		_gridRoot = worldAnchor.Get<Transform>("_gridRoot");
		_mySceneBG = cameraAnchor.Get<_SpaceScroll>("Scene");

#region 碰撞框标签
		// Index 0 of the border arrays serves the top or bottom edge, index 1 the left or right
		// edge, and _bCanvas/_bText index 2 the corner label, as moveGround uses them.
		_bLine = new Transform[2];
		for (int i = 0; i < 2; i++)
			_bLine[i] = worldAnchor.Get<Transform>("_bLine" + i);
		_bCanvas = new RectTransform[3];
		for (int i = 0; i < 3; i++)
			_bCanvas[i] = worldAnchor.Get<RectTransform>("_bCanvas" + i);
		_bText = new Text[3];
		for (int i = 0; i < 3; i++)
			_bText[i] = worldAnchor.Get<Text>("_bText" + i);
#endregion

		_worldTransition = new WorldTransitionsController();
		_worldTransition.Init(cameraAnchor.Get<Transform>("_worldTransition").gameObject);

		_meteor = new _WorldMeteors();
		_meteor.Init(_worldAnchor);

		_myWorldMove = new WorldMove();
		_myTouchHandle = new WorldTouchHandler();
		_fleetControl = new _WorldFleetControl();
		_myMainMenu = new _WorldMainMenu();

		_grid0 = JDResources.Load<GameObject>("pfb_centerareaGrid_new");
		_gridWZ0 = JDResources.Load<GameObject>("pfb_centerareaGrid_WarpZone");
		_gridUI0 = JDResources.Load<GameObject>("pfb_gridUI");

		// Loads mat_world_grid_1 through mat_world_grid_3 into indexes 0 to 2.
		_gridMat = new Material[3];
		for (int i = 0; i < 3; i++)
		{
			_gridMat[i] = JDResources.Load<Material>("mat_world_grid_" + (i + 1));
		}

		_baseWarpLeave = JDResources.Load<RuntimeAnimatorController>("player_Scale");

		// Parent under which every unit object is placed by AddWorldUnit.
		_unitAnchor = transform.FindChild("UnitAnchor").transform;
	}

	//获取沿网格偏移量修正后的触摸位置
	public Vector3 GetGridPos()
	{
		// moveGround keeps TouchPanel at the exact view position plus gridOffset, so its local
		// position tracks the current view.
		return TouchPanel.transform.localPosition;
	}

	public void RemoveFocus()
	{
		// Only clears the highlight when a unit is stored under the focused cell id; the id is
		// reset either way.
		if (planetList.ContainsKey(_focusCid) && planetList[_focusCid] != null)
			planetList[_focusCid].SetFocus(false);
		_focusCid = 0;
	}

	public void RemoveClickArea()
	{
		RemoveFocus();
		_eptUnit.QuitClick();
	}

	public bool CheckInClick()
	{
		return _focusCid != 0;
	}

	P_WorldUnitInfo GetEmptyUnitInfo()
	{
		// A land_type and land_lv of -1 mark a cell with no unit.
		return new P_WorldUnitInfo { land_type = -1, land_lv = -1 };
	}

	/// <summary>
	/// Builds the empty-cell info from the truncated position and shows it on the shared empty
	/// unit. Center-area cells go through the grid controller: if the grid has attack states and
	/// the player's state equals either its conqueror state or any comma-separated attack state, a
	/// join-battle dialog opens; otherwise detail info is fetched and the top-star dialog opens.
	/// Cells outside the center area just trigger the empty unit's click. int.Parse throws if an
	/// attack-state entry is not numeric.
	/// </summary>
	public void ClickEmpty(Vector2 pos)
	{
		int x = (int)pos.x;
		int y = (int)pos.y;
		P_WorldUnitInfo emptyInfo = GetEmptyUnitInfo();
		emptyInfo.planet_id = WorldPositionCul.XY_to_CastleId(x, y);
		emptyInfo.pos_x = x;
		emptyInfo.pos_y = y;
		_eptUnit.SetInfo(emptyInfo);
		int pid = WorldPositionCul.WorldPosToPlanetId(pos);
		if (WorldPositionCul.GetAreaIndex(pid) == WorldConfig.CENTER_AREA_INDEX)
		{
			_World_CenterAreaGridsController.Inst.TryGetGridInfo(pid,
				(P_GridInfo gInfo)=>{
					if (!string.IsNullOrEmpty(gInfo.atk_state))
					{
						if (gInfo.cqr_state == Uinfo.Instance.Player.Info.ustate)
						{
							DialogManager.Show<_D_JoinBattle>().OnShow(gInfo.ToWorldUnit());
							return;
						}
						string[] states = gInfo.atk_state.Split(',');
						foreach (string state in states)
						{
							if (int.Parse(state) == Uinfo.Instance.Player.Info.ustate)
							{
								DialogManager.Show<_D_JoinBattle>().OnShow(gInfo.ToWorldUnit());
								return;
							}
						}
					}
					gInfo.ToWorldUnit_Detail(
						(P_WorldUnitInfo unitInfo)=>{
							DialogManager.Show<_D_Top_Star>().OnShow(unitInfo);
							_eptUnit.OnClickNull();
						}
					);
				}
			);
			return;
		}
		_eptUnit.OnClick();
	}

	public bool InFocus()
	{
		return _focusCid == 0;
	}

	/// <summary>
	/// Rounds each axis to the nearest integer with Floor(v + 0.5), so 3.5 becomes 4 and 3.4
	/// becomes 3. The first unit whose covered positions include that cell gets the highlight, and
	/// the cell's id, not the unit's, becomes _focusCid.
	/// </summary>
	public void FocusArea(Vector2 pos)
	{
		RemoveFocus();
		pos.x = Mathf.Floor(pos.x + 0.5f);
		pos.y = Mathf.Floor(pos.y + 0.5f);
		int cid = WorldPositionCul.XY_to_CastleId((int)pos.x, (int)pos.y);
		foreach (_WorldUnit unit in planetList.Values)
		{
			if (unit.CheckMyPositions(pos))
			{
				unit.SetFocus(true);
				_focusCid = cid;
				return;
			}
		}
	}

	/// <summary>
	/// Ignored while a scene animation is running. Freezes map movement and clears the old
	/// selection. A unit covering the rounded cell with land_type above 100 opens the top-star
	/// dialog; otherwise the cell is handled as empty. Then the view scrolls there over 0.5 and the
	/// cell is focused.
	/// </summary>
	public void ClickArea(Vector2 pos)
	{
		if (WorldTrigger.Inst.CheckSceneInAnimation())
			return;
		_myWorldMove.Freeze();
		RemoveClickArea();
		pos.x = Mathf.Floor(pos.x + 0.5f);
		pos.y = Mathf.Floor(pos.y + 0.5f);
		bool found = false;
		foreach (_WorldUnit unit in planetList.Values)
		{
			if (unit.CheckMyPositions(pos) && unit.GetPlanetInfo().land_type > 100)
			{
				DialogManager.Show<_D_Top_Star>().OnShow(unit.GetPlanetInfo(), false);
				found = true;
				break;
			}
		}
		if (!found)
			ClickEmpty(pos);
		WorldTrigger.Inst.SetNextTargetPos_scroll(WorldPositionCul.WorldPosToPlanetId(pos), 0.5f);
		FocusArea(pos);
	}

	public bool _enableUpdate = true;
	/// <summary>
	/// Cells farther than this from WorldPos on either axis are unloaded by CheckUnitPos.
	/// </summary>
	int recieveDist = 5;

	/// <summary>
	/// Keyed by planet id; key 0 holds the empty-cell unit from InitEptUnit, and the cleanup loops
	/// skip keys below 1 so it is kept.
	/// </summary>
	public Dictionary<int, _WorldUnit> planetList = new Dictionary<int, _WorldUnit>(); //planets
	/// <summary>
	/// Great-wall cells seen so far, used by GetBorderGreatWall to find neighbouring wall segments;
	/// entries are only ever added here.
	/// </summary>
	Dictionary<int, P_WorldUnitInfo> _WallList = new Dictionary<int, P_WorldUnitInfo>(); //防止重复创建

	/// <summary>
	/// Cells of the view window built by the last UpdateWorld; CheckFarmRes walks this list.
	/// </summary>
	List<Vector2> _updateList = new List<Vector2>(); //当前每帧参与更新的世界那单位
	List<P_WorldUnitInfo> _updateWallList = new List<P_WorldUnitInfo>(); //当前每帧参与更新的墙壁
	/// <summary>
	/// Cell ids expected to arrive through a base warp; AddWorldUnit consumes them to play the
	/// entry animation instead of showing the unit at once.
	/// </summary>
	List<int> _flashPos = new List<int>(); //传送时的单位

	/// <summary>
	/// Scene-space offset added to both the touch panel and the grid positions in moveGround.
	/// </summary>
	public Vector2 gridOffset = new Vector2 (-5.4f, -9.6f);
	public Vector2 gridPos = new Vector2();

	void CheckUnitPos()
	{
		// Keys are collected first and removed afterwards because a Dictionary cannot be changed
		// while it is being enumerated.
		List<int> arr = new List<int>();
		foreach (KeyValuePair<int, _WorldUnit> unit in planetList)
		{
			Vector2 pos = unit.Value.GetWorldPos();
			if ((Mathf.Abs(pos.x - WorldPos.x) > recieveDist) || (Mathf.Abs(pos.y - WorldPos.y) > recieveDist))
			{
				// The selection is dropped before its unit is removed, so no focus is left on a
				// unit that is gone.
				if (unit.Value.GetPlanetInfo().planet_id == _focusCid)
					RemoveClickArea();
				if (unit.Key > 0) arr.Add(unit.Key);
			}
		}
		foreach (int cid in arr)
		{
			RemoveWorldUnit(cid);
		}
	} //end of CheckUnitPos

	/* 清除查看的世界地图上单位 */
	public void RemoveWorldUnit(int cid)
	{
		if (planetList.ContainsKey(cid) && planetList[cid] != null)
		{
			_WorldUnit item = planetList[cid];
			item.RmoveFromAnchor();
			planetList.Remove(cid);
		}
	}

	/* 查看自己周边，更新世界地图上单位 */
	static int step = 1;
	/// <summary>
	/// Center of the last map request; ResetMapPosOld sets it to (-100, -100), far enough off the
	/// 1..500 map that every visible cell counts as new.
	/// </summary>
	Vector2 map_pos_old;
	public void UpdateWorld()
	{
		UpdateWorld(() => { });
	}

	public void UpdateWorld(Action f_callback)
	{
		if (!_enableUpdate)
			return;
		WorldPos = WorldPosition.Inst.Position();
		string arr = "";

		// Scans the square of 2*SEE_RADIUS+1 cells around the view, keeping only coordinates 1 to
		// 500. A cell is requested only if it is farther than SEE_RADIUS from the previous request
		// center, is not the pending next base position and has no live unit. For example, after a
		// reset every cell in the window is sent as one comma-separated id list.
		_updateList.Clear();
		for (int i = (int)WorldPos.x - WorldConfig.SEE_RADIUS; i <= (int)WorldPos.x + WorldConfig.SEE_RADIUS; i++)
		{
			for (int j = (int)WorldPos.y - WorldConfig.SEE_RADIUS; j <= (int)WorldPos.y + WorldConfig.SEE_RADIUS; j++)
			{
				if (i > 0 && j > 0 && i < 501 && j < 501)
				{
					_updateList.Add (new Vector2 (i, j));
					if (WorldPositionCul.GetPositionDistance (new Vector2 (i, j), map_pos_old) > WorldConfig.SEE_RADIUS) {
						int cid = WorldPositionCul.XY_to_CastleId (i, j);
						if (cid != WorldUtils.Inst.GetNextBasePos ()) {
							if (!planetList.ContainsKey (cid) || planetList [cid] == null) {
								if (string.IsNullOrEmpty (arr))
									arr = cid.ToString ();
								else
									arr += "," + cid;
							}
						}
					}
				}
			}
		}

		// Recording the new center here stops the MoveWorld call inside ShowMapInfo from
		// triggering another load for the same spot.
		map_pos_old.x = WorldPos.x;
		map_pos_old.y = WorldPos.y;
		WorldNetwork.Inst.std_getLocalMapByPos(arr, true, ShowMapInfo, f_callback);

		// Out-of-range units are unloaded right after the request is issued, using the WorldPos
		// just read.
		CheckUnitPos();

		_mySceneBG.SetBG(WorldPosition.Inst.GetNowAreaIndex() == WorldConfig.CENTER_AREA_INDEX);
	}

	public bool HasPlanetId(int planet_id)
	{
		return planetList.ContainsKey (planet_id);
	}

	public _WorldUnit GetPlanetId(int planet_id)
	{
		if (planetList.ContainsKey (planet_id))
			return planetList [planet_id];
		return null;
	}

	/// <summary>
	/// Clears the selection first when the removed cell is the focused one.
	/// </summary>
	public void RemovePlanetId(int planet_id)
	{
		if (HasPlanetId (planet_id)) {
			if (_focusCid == planet_id)
				RemoveClickArea ();
			RemoveWorldUnit (planet_id);
		}
	}
		
	//直接刷新某个pid处
	public void UpdatePosWithClean(int planet_id)
	{
		// Drops the cell's current unit and asks the server for just that cell, with the reply
		// going through ShowMapInfo as usual.
		RemovePlanetId (planet_id);
		WorldNetwork.Inst.getLocalMapByPos(planet_id, true, ShowMapInfo);
	}

	//清空当前星系所有单位
	public void UpdateWorldWithClean()
	{
		// Clearing the selection before CleanAll keeps focus from pointing at a removed unit;
		// CleanAll resets map_pos_old so UpdateWorld requests the whole window again.
		RemoveClickArea();
		CleanAll();
		UpdateWorld();
	}

	//清空当前所有单位
	private void CleanAll()
	{
		List <int> cidArr = new List<int>();
		foreach (KeyValuePair<int, _WorldUnit> unit in planetList)
		{
			if (unit.Key > 0) cidArr.Add(unit.Key);
		}
		foreach (int cid in cidArr)
		{
			RemoveWorldUnit(cid);
		}
		ResetMapPosOld();
	}

	private void ResetMapPosOld(){
		map_pos_old = new Vector2 (-100f, -100f);
	}

	/// <summary>
	/// Repositions the ground, touch panel and border labels, updates the main menu's default
	/// position, loads new cells when the view has moved a full step, then moves the camera and
	/// flags the fleet view for an update.
	/// </summary>
	public void MoveWorld()
	{
		moveGround();
		WorldPos = WorldPosition.Inst.Position();
		_myMainMenu.SetDefaulPos(WorldPos);
		if (Mathf.Abs(map_pos_old.x - WorldPos.x) >= step || Mathf.Abs(map_pos_old.y - WorldPos.y) >= step)
			UpdateWorld();
		MoveCamera();
		_fleetControl.SetUpdate();
	}

	public void MoveCamera()
	{
		Vector2 pos = WorldPosition.Inst.WorldPosToScenePos(WorldPosition.Inst.Position());
		// Scene coordinates map x to x and y to z, so the camera anchor moves on the ground plane.
		worldCameraAnchor.localPosition = new Vector3(pos.x, 0f, pos.y);
	}

	/* 捕获服务器传进来的数据(主邮) */
	void ShowMapInfo(List <P_WorldUnitInfo> data, Action f_callback)
	{		
		int nowAreaIndex = WorldPosition.Inst.GetNowAreaIndex();
		int preAreaIndex = WorldPositionCul.GetAreaIndex(map_pos_old);
		if (nowAreaIndex != preAreaIndex)
			EventCenter.Instance.EntryGalaxyArea.Broadcast(nowAreaIndex);
		int mapAreaIndex = WorldPositionCul.GetAreaIndex(WorldPosition.Inst.Position ());
		_updateWallList.Clear ();
		for (int i=0; i<data.Count; ++i) {
			RemoveWorldUnit (data [i].planet_id);
			int areaIndex = WorldPositionCul.GetAreaIndex (data [i].getPos ());
			if (areaIndex == mapAreaIndex) {
				if (PlanetTypeID.GetPlanetType(data[i].land_type)==PlanetType.GREAT_WALL) {
					if (!_WallList.ContainsKey(data[i].planet_id))
						_WallList.Add (data [i].planet_id, data [i]);
					_updateWallList.Add(data[i]);
				} else {					
					AddWorldUnit (data [i]);
				}
			}
		}
		MoveWorld ();
		f_callback.Invoke ();
		CallGreatWallCheck ();
		CheckFarmRes ();
	}

	//增加世界单位(表数据和实际对象分离)
	private void AddWorldUnit(P_WorldUnitInfo unitInfo)
	{		
		// Gets a pooled object for the unit; when the pool returns null the unit is skipped and
		// nothing is recorded.
		_WorldUnit pl = WorldObjPool.Inst.Get_PlanetObj(unitInfo);
		if (pl != null)
		{
			pl.SetObjAnchor (_unitAnchor);
			planetList.Add(unitInfo.planet_id, pl);
			pl.SetInfo(unitInfo);
			// If the new unit covers the focused cell, the click is replayed so the selection and
			// dialog reflect the fresh data.
			if (pl.CheckMyPositions (WorldPositionCul.PlanetId_to_WorldPos (_focusCid))) {
				RemoveClickArea ();
				ClickArea (unitInfo.getPos ());
			}
			if (_flashPos.Contains (unitInfo.planet_id)) {
				_flashPos.Remove (unitInfo.planet_id);
				// A warped-in cell only animates when it is a player base; other warped-in units
				// are left unshown here.
				if (PlanetTypeID.GetPlanetType (unitInfo.land_type) == PlanetType.Player)
					SetPlanetWarpEntry (unitInfo.planet_id);
			} else {
				pl.ShowAll();//全局创建，开销略带
			}
		}
	}

	//查找主邮所有的移动物体
	void CheckFarmRes(){
		int pid;
		List <Vector2> arr = new List<Vector2> ();
		foreach (Vector2 pos in _updateList) {
			pid=WorldPositionCul.WorldPosToPlanetId(pos);
			if (planetList.ContainsKey (pid) && PlanetTypeID.GetPlanetType (planetList [pid].GetPlanetInfo ().land_type) != PlanetType.FarmRes) {
				foreach (Vector2 p in planetList [pid].GetPlanetInfo ().GetPositions ()) {
					Uinfo.Instance.FarmRes.SetPosition (WorldPositionCul.WorldPosToPlanetId (p), false);
				}
			} else {
				Uinfo.Instance.FarmRes.SetPosition(pid,true);
				arr.Add (pos);
			}
		}
		int newPid;
		foreach (Vector2 pos in arr) {
			newPid = WorldPositionCul.WorldPosToPlanetId (pos);
			Vector2 cPos = WorldPositionCul.PlanetId_to_WorldPos (Uinfo.Instance.Player.Info.castle_id);
			if (Mathf.Abs (WorldPosition.Inst.Position ().x - cPos.x) < 7 && Mathf.Abs (WorldPosition.Inst.Position ().y - cPos.y) < 7) {
				Dictionary<int, P_FarmRes> cdic = Uinfo.Instance.FarmRes.GetResList();
				foreach (KeyValuePair<int, P_FarmRes> kv in cdic) {
					P_FarmRes info = kv.Value;
					if(newPid == info.planet_id){
						if (planetList.ContainsKey (info.planet_id)) {
							if (Uinfo.Instance.FarmRes.GetResInfo (planetList [info.planet_id].GetPlanetInfo ().cqr_uid).IsSame (info)) {
								break;
							}
							RemoveWorldUnit (info.planet_id);
							AddWorldUnit(info.ToWorldUnitInfo ());
							break;
						}
						AddWorldUnit(info.ToWorldUnitInfo());
						break;
					}
				}
			}
		}
	}

	//查找所有长城
	public void CallGreatWallCheck(){
		// For each deferred wall, the prefab is chosen from its wall neighbours. With exactly two,
		// both straight above and below, for example at offsets (0,-1) and (0,1), both x offsets
		// are 0 and the R prefab is used; two neighbours on the same row use the U prefab. Any
		// other count or layout keeps the forts prefab.
		Transform parent = transform.FindChild("UnitAnchor").transform;
		foreach (P_WorldUnitInfo p in _updateWallList) {
			List <int> borders = GetBorderGreatWall (p.planet_id);
			string _wallPath = "PFB_world_Obstruct_Obstruct_forts";
			if (borders.Count == 2) {
				Vector2 dirA = WorldPositionCul.PlanetId_to_WorldPos (borders [0])-p.getPos();
				Vector2 dirB = WorldPositionCul.PlanetId_to_WorldPos (borders [1]) - p.getPos ();
				if (dirA.x==0 && dirB.x==0) {
					_wallPath = "PFB_world_Obstruct_R_General";
				} else if (dirA.y==0 && dirB.y == 0) {
					_wallPath = "PFB_world_Obstruct_U_General";
				}
			}
			_WorldUnit unit;
			unit =  WorldObjPool.Inst.Get_PlanetObj (_wallPath);
			if (unit != null) {
				unit.gameObject.name = _wallPath;
				unit.SetObjAnchor (parent);
				// ShowMapInfo removed each incoming id beforehand, so this Add does not collide
				// with a previous unit of the same cell.
				planetList.Add (p.planet_id, unit);
				unit.SetInfo (p);
			}
		}
	}
		
	//万里长城专用API
	public List <int> GetBorderGreatWall(int pid){
		List <int> borderGreatWall = new List<int>();
		foreach (int i in	WorldUtils.GetBorderPos(pid)) {
			if (_WallList.ContainsKey (i))
				borderGreatWall.Add (i);
		}
		return borderGreatWall;
	}

	//建立基地传送界面脉冲
	void AddPlanetFlash(int planetId,bool _isEntry=false)
	{
		// Places a pooled pulse effect at the cell's scene position. In entry mode the effect is
		// given the unit's object, so the cell must already be in planetList or the lookup throws.
		// A z-scale tween to 1 serves as a timer that returns the effect to the pool after
		// _warpFlashDur.
		Transform parent = transform.FindChild("UnitAnchor").transform;
		GameObject effectAnim = WorldObjPool.Inst.Get_PlanetEffect ("pfb_PlanetFlash");
		effectAnim.transform.SetParent (parent);

		Vector2 pos = WorldPosition.Inst.WorldPosToScenePos(WorldPositionCul.PlanetId_to_WorldPos (planetId));

		_BaseWarpEffectControl ctrl=effectAnim.GetComponent<_BaseWarpEffectControl> ();
		ctrl.Reset ();
		if (_isEntry)
			ctrl.Init (_isEntry, planetList [planetId].GetPlanetObj ());
		else
			ctrl.Init (false, null);
		effectAnim.transform.localPosition = new Vector3 (pos.x,0,pos.y);

		effectAnim.transform.DOScaleZ (1,_BaseWarpEffectControl._warpFlashDur).OnComplete(
			()=>{
				WorldObjPool.Inst.Store_EffectObj("pfb_PlanetFlash",effectAnim);
			}
		);
	}

	//建立基地传送离开动画
	void SetPlanetWarpLeave(int oid)
	{
		if (!planetList.ContainsKey (oid))
			return;
		AddPlanetFlash (oid);
		GameObject obj = planetList [oid].GetPlanetObj ();
		Animator ant = obj.AddComponent<Animator> ();
		ant.runtimeAnimatorController = _baseWarpLeave;
		planetList [oid].GetUI ().HideNamePanel ();
		_dgRoot.transform.DOScaleZ (1f, _BaseWarpEffectControl._warpFlashDur_leave).OnComplete(()=>{
			GameObject.Destroy (ant);
			RemoveWorldUnit (oid);
			UpdatePosWithClean (oid);
		});
	}

	//建立基地传送进入动画
	void SetPlanetWarpEntry(int pid){
		if (!planetList.ContainsKey (pid))
			return;
		_WorldUnit unit = planetList [pid];
		unit.HidePlanet ();
		planetList [pid].GetUI ().ShowNamePanel ();

		unit.gameObject.transform.DOScaleZ (1f, _BaseWarpEffectControl._warpFlashDur_enter).OnComplete(()=>{
			unit.ShowAll();
			WorldUtils.Inst.ResetNextBasePos();
		});
		AddPlanetFlash(unit.GetPlanetInfo().planet_id,true);
	}

	//绑定事件
	void InitEvent()
	{
		// Each area entry shows that area's name on the area board.
		EventCenter.Instance.EntryGalaxyArea.AddListener(
			(int index)=>{
				_areaBoard.ShowArea(Cfg.CastleName.GetAreaName(index));
			}
		);

		// Handles moving the player base from oid to cid. The target is added to _flashPos so its
		// arrival plays the entry animation, and the scene-animation flag blocks clicks meanwhile.
		// If the old base is visible it plays the leave animation, the new cell is fetched after
		// the enter delay, and the flag clears after the delay plus the flash time. Otherwise the
		// new cell is fetched at once, castle_id is updated here, and the flag clears after the
		// flash time.
		EventCenter.Instance.MovePlanet.AddListener(
			(int oid, int cid)=>{
				RemoveClickArea();
				_myWorldMove.Freeze();
				_flashPos.Add(cid);
				WorldPosition.Inst.SetPosition(cid);
				WorldTrigger.Inst.SetSceneInAnimation(true);
				if (planetList.ContainsKey(oid))
				{
					SetPlanetWarpLeave(oid);
					_dgRoot.transform.DOScaleZ (1f, _BaseWarpEffectControl._warpFlashDur_enterDelay).OnComplete(()=>{
						UpdatePosWithClean(cid);
					});
					_dgRoot.transform.DOScaleZ (1f, _BaseWarpEffectControl._warpFlashDur_enterDelay + _BaseWarpEffectControl._warpFlashDur).OnComplete(()=>{
						WorldTrigger.Inst.SetSceneInAnimation(false);
					});
				}
				else
				{
					UpdatePosWithClean(cid);
					Uinfo.Instance.Player.Info.castle_id = cid;
					_dgRoot.transform.DOScaleZ (1f, _BaseWarpEffectControl._warpFlashDur).OnComplete(()=>{
						WorldTrigger.Inst.SetSceneInAnimation(false);
					});
				}
			}
		);

		// Push data is parsed with int.Parse, which throws on non-numeric text. One code plays the
		// leave animation unless the id is the warp base position. Another treats 0 as a full
		// refresh, ignores the next and warp base positions, and otherwise refetches the cell,
		// marking it for the warp-entry animation when it is not currently shown. The last handled
		// code sets a victory effect on the given center-area grid cell.
		EventCenter.Instance.Push.AddListener(
			(code, data2)=>{
				switch (code)
				{
				case 2052:
					int oid = int.Parse(data2);
					if(oid != WorldUtils.Inst.GetWarpBasePos()){
					SetPlanetWarpLeave(oid);
					}
					break;
				case 2018:
					int pid = int.Parse(data2);
					if (pid == 0)
						UpdateWorldWithClean ();
					else if (pid == WorldUtils.Inst.GetNextBasePos () || pid == WorldUtils.Inst.GetWarpBasePos ()) {
					} else {
						if (!planetList.ContainsKey (pid))
							_flashPos.Add (pid);
						UpdatePosWithClean (pid);
					}
					break;
				case 2049:
					int cell = int.Parse(data2);
					_World_CenterAreaGridsController.Inst.SetGridEffect(GRID_EFFECT.VICTORY,cell,0);
					break;
				default:
					break;
				}
			}
		);

		//野怪数据获取失败 
		EventCenter.Instance.GetWildDropInfoFailire.AddListener(
			(pid)=>{
				if (pid == 0)
					UpdateWorldWithClean ();
				else {
					UpdatePosWithClean (pid);
				}
			}
		);
			
		EventCenter.Instance.WorldUpdatePosition.AddListener(
			(pos)=>{
				if(pos>0)
					UpdatePosWithClean(pos);
				else
					UpdateWorldWithClean();
			}
		);
	}

	public void JumpToBase()
	{
		Vector2 cPos = WorldPositionCul.PlanetId_to_WorldPos (Uinfo.Instance.Player.Info.castle_id);
		JumpTo (cPos);	
	}
	public void JumpTo(int PID,Action ac=null)
	{
		JumpTo(WorldPositionCul.PlanetId_to_WorldPos(PID),ac);
	}
	/// <summary>
	/// While the map step is below 50, jumps outside the player's base area are refused with an
	/// alert. Otherwise the view moves, the selection is cleared and movement frozen, and the
	/// target is focused and the optional callback run once the map reply has been handled.
	/// </summary>
	public void JumpTo(Vector2 jumpTgtPos,Action ac=null)
	{
		if(WorldUtils.Inst.GetMapStep()<50 && WorldPositionCul.GetAreaIndex(jumpTgtPos)!=WorldPosition.GetPlayerBaseAreaIndex()){
			Alert.Ok(Lang.Get("现阶段无法观察到其他星区"));
			return;
		}
		WorldPosition.Inst.SetPosition(jumpTgtPos);
		RemoveClickArea();
		_myWorldMove.Freeze();
		UpdateWorld(()=>{
			FocusArea(jumpTgtPos);
			if(ac!=null)ac();
		});
	}

	/**************以下是业务逻辑**************/

	/* 空单位 */
	private void InitEptUnit()
	{
		// The empty unit is stored under key 0 so the cleanup loops keep it; ClickEmpty,
		// RemoveClickArea and CheckUnitPos depend on _eptUnit being set here.
		P_WorldUnitInfo emptyInfo = GetEmptyUnitInfo();
		_WorldUnit e_unit = WorldObjPool.Inst.Get_PlanetObj(emptyInfo);		
		if (e_unit != null)
		{
			Transform parent = transform.FindChild ("UnitAnchor").transform;
			e_unit.SetObjAnchor (parent);
			planetList.Add(0, e_unit);
			e_unit.SetInfo(emptyInfo);
			_eptUnit = e_unit;
		}
	}
		
	public void Awake()
	{
		ResetMapPosOld ();

		WorldUtils.Inst.Init ();//初始化位置配置信息

		_fleetControl.Init(_worldAnchor);
		_fleetControl.Awake();

		_myMainMenu.Init(_worldAnchor.Get<ObjectGroup>("pfb_WorldMainMenu"), _cameraAnchor, this);
		_myMainMenu.Awake();

		_myWorldMove.Init(this);
		_myTouchHandle.Init(this, _myWorldMove,_worldAnchor.Get<_WorldTouchPanel>("World__"));

		WorldUtils.Inst.SetDG(_dgRoot);
		WorldUtils.Inst.ResetNextBasePos();

		_World_CenterAreaGridsController.Inst.Init(
			this,_gridRoot,_grid0,_gridWZ0,_gridUI0,_gridMat
		);
		// The pool is prepared and initialised before InitEptUnit and any map load, both of which
		// draw objects from it.
		WorldObjPool.Inst.Ready ();

		map_pos_old = WorldPosition.Inst.Position ();
		WorldObjPool.Inst.Init ();

		InitEvent();

		InitEptUnit();

		// Registering last means Update only starts running once all helpers and events are wired.
		JDBehaviourManager.RegisterUpdateBehaviour (this);
	}

	public void Start()
	{
		Uinfo.Instance.FarmRes.Init();

		_fleetControl.Start();

		_myMainMenu.Start();


		// Centres the view on the player's base and clears any animation flag before the first
		// full load.
		WorldPosition.Inst.SetPosition(Uinfo.Instance.Player.Info.castle_id);

		WorldTrigger.Inst.SetSceneInAnimation(false);
		UpdateWorld();

		WorldUtils.Inst.RefreshPirateWinLv();
	}

	public GameObject gameObject
	{
		get { return _gameObject; }
	}

	public void Update()
	{	
		// Each block below reacts to a WorldTrigger flag set elsewhere and clears it where a
		// setter exists, so each request is handled once.
		if (WorldTrigger.Inst.CheckQuitClick ())
			RemoveClickArea ();

		if(WorldTrigger.Inst.CheckExUI()){
			foreach (_WorldUnit _w in	planetList.Values) {
				_w.CheckExUI ();
			}
		}

		//跳转到具体某个基地坐标点
		if (WorldTrigger.Inst.CheckNextTargetPos ()) 
		{	
			// The target cell is fetched first, and the jump happens in the reply callback, with
			// the callback stored in the trigger passed on.
			int pos = WorldTrigger.Inst.GetNextTargetPos();
			System.Action ac = WorldTrigger.Inst.GetAcAfterJump();
			WorldNetwork.Inst.getLocalMapByPos (pos, false, (List<P_WorldUnitInfo> info, Action callback) => {
				JumpTo (pos,ac);
			});
		}

		if (WorldTrigger.Inst.CheckWorldUpdate ()) 
		{
			WorldTrigger.Inst.SetWorldUpdate (false);
			UpdateWorldWithClean ();
		}

		//主体世界的传送模块执行
		if (WorldTrigger.Inst.CheckWorldTransition ()) {
			WorldTrigger.Inst.SetWorldTransition (false);
			_worldTransition.ShowTransitions (WorldTrigger.Inst.CheckSkipWorldEnter ());
		}

		if(WorldTrigger.Inst.HasNextFocus()){
			_nextFocusCid=WorldTrigger.Inst.GetNextFocus();
		}

		if(_nextFocusCid>0)
		{
			// A pending focus waits until its unit is loaded, except in the center area, where
			// cells can be clicked without a unit.
			if(WorldPosition.Inst.GetNowAreaIndex()==WorldConfig.CENTER_AREA_INDEX ||planetList.ContainsKey(_nextFocusCid)){
				if(WorldTrigger.Inst.CheckFocusClick())
				{
					ClickArea(WorldPositionCul.PlanetId_to_WorldPos(_nextFocusCid));
				}
				else
				{
					FocusArea(WorldPositionCul.PlanetId_to_WorldPos(_nextFocusCid));
				}
				_nextFocusCid = 0;
			}
		}

		if (_pirateAtkLv != WorldUtils.Inst.GetEnableAttackPritateLv()) {
			_pirateAtkLv = WorldUtils.Inst.GetEnableAttackPritateLv ();
			foreach (_WorldUnit w in planetList.Values) {
				// Only units with land_type 201 have their UI refreshed when the level changes.
				if (w.GetPlanetInfo().land_type == 201)
					w.RefreshUIinfo ();
			}
		}
	}

	/// <summary>
	/// The touch panel follows the exact view position, while the grid uses the position rounded up
	/// to whole cells, so it snaps in one-cell steps. The current area spans center-49 to center+50
	/// on each axis, which is 100 cells. Within 10 cells of an edge, a border line is placed on
	/// that edge, and the neighbouring area's name is shown just beyond it when its index is 0 to
	/// 24. For example, with an area center at x = 50, maxX is 100, and at gridPos.x = 95 the line
	/// goes to x = 100 and the label to x = 102. The corner label covers only the upper-left and
	/// lower-right combinations.
	/// </summary>
	public void moveGround()
	{
		//确定需要变化的坐标
		gridPos = WorldPosition.Inst.Position();
		Vector2 pos = WorldPosition.Inst.WorldPosToScenePos(gridPos);
		var vec3ToucheslayerPanel = new Vector3(0,0,0);

		//左下角格子素材，需要偏移
		if (TouchPanel != null)
		{
			vec3ToucheslayerPanel.x = pos.x + gridOffset.x;
			vec3ToucheslayerPanel.z = pos.y + gridOffset.y;
			vec3ToucheslayerPanel.y = GridTsm.localPosition.y;
			TouchPanel.localPosition = vec3ToucheslayerPanel;
		}


		//右上核心网格，现采取整数坐标地图
		gridPos.x = Mathf.Ceil (gridPos.x);
		gridPos.y = Mathf.Ceil (gridPos.y);
		pos = WorldPosition.Inst.WorldPosToScenePos(gridPos);
		if (GridTsm != null)
		{
			vec3ToucheslayerPanel = new Vector3(0,0,0);
			vec3ToucheslayerPanel.x = pos.x + gridOffset.x;
			vec3ToucheslayerPanel.z = pos.y + gridOffset.y;
			vec3ToucheslayerPanel.y = GridTsm.localPosition.y;
			GridTsm.localPosition = vec3ToucheslayerPanel;
		}

		Vector2 worldPos = WorldPosition.Inst.Position();
		Vector2 CenterAreaPos = WorldPositionCul.PlanetId_to_WorldPos (WorldUtils.GetAreaCenterPlanetId(WorldPositionCul.GetAreaIndex (gridPos)));
		int maxX = (int)CenterAreaPos.x + 50;
		int maxY = (int)CenterAreaPos.y + 50;
		int minX = (int)CenterAreaPos.x - 49;
		int minY = (int)CenterAreaPos.y - 49;
		// All border markers are hidden first, so only those chosen in this call stay visible.
		_bLine[1].gameObject.SetActive (false);
		_bLine[0].gameObject.SetActive (false);
		_bCanvas[1].gameObject.SetActive (false);
		_bCanvas[0].gameObject.SetActive (false);
		_bCanvas[2].gameObject.SetActive (false);
		int check = 10;
		int mx = 0, my = 1;
		if (gridPos.x > maxX - check) {
			mx = 1;
			SetPosition (_bLine [1], new Vector2 (maxX, gridPos.y));
			_bLine [1].gameObject.SetActive (true);
			int areaIndex = WorldPositionCul.GetAreaIndex (new Vector2 (maxX + 2, worldPos.y));
			if (areaIndex >= 0 && areaIndex < 25) {
				_bText [1].text = Cfg.CastleName.GetAreaName(areaIndex);
				SetPosition (_bCanvas [1], new Vector2 (maxX + 2, Math.Max (minY, worldPos.y - 2)));
				_bCanvas [1].gameObject.SetActive (true);
			}
		} else if (gridPos.x < minX + check) {
			mx = -1;
			SetPosition (_bLine [1], new Vector2 (minX - 1, gridPos.y));
			_bLine [1].gameObject.SetActive (true);
			int areaIndex = WorldPositionCul.GetAreaIndex(new Vector2(minX - 2, worldPos.y));
			if (areaIndex >= 0 && areaIndex < 25) {
				_bText [1].text = Cfg.CastleName.GetAreaName(areaIndex);
				SetPosition (_bCanvas [1], new Vector2 (minX - 1, Mathf.Min (maxY - 1, worldPos.y + 1)));
				_bCanvas [1].gameObject.SetActive (true);
			}
		}

		if (gridPos.y > maxY - check) {
			my = 1;
			SetPosition (_bLine [0], new Vector2 (gridPos.x, maxY));
			_bLine [0].gameObject.SetActive (true);
			int areaIndex = WorldPositionCul.GetAreaIndex (new Vector2 (worldPos.x, maxY + 2));
			if (areaIndex >= 0 && areaIndex < 25) {
				_bText [0].text = Cfg.CastleName.GetAreaName(areaIndex);
				SetPosition (_bCanvas [0], new Vector2 (Mathf.Max (minX + 1, worldPos.x - 1), maxY + 1));
				_bCanvas [0].gameObject.SetActive (true);
			}
		} else if (gridPos.y < minY + check) {
			my = -1;
			SetPosition (_bLine [0], new Vector2 (gridPos.x, minY - 1));
			_bLine [0].gameObject.SetActive (true);
			int areaIndex = WorldPositionCul.GetAreaIndex(new Vector2(worldPos.x, minY - 2));
			if (areaIndex >= 0 && areaIndex < 25) {
				_bText [0].text = Cfg.CastleName.GetAreaName(areaIndex);
				SetPosition (_bCanvas [0], new Vector2 (Mathf.Min (maxX, worldPos.x + 2), minY - 2));
				_bCanvas [0].gameObject.SetActive (true);
			}
		}

		//转角
		if (mx == -1 && my == 1) {
			int areaIndex=WorldPositionCul.GetAreaIndex (new Vector2 (minX - 2, maxY + 2));
			if (areaIndex >= 0 && areaIndex < 25) {
				_bText [2].text = Cfg.CastleName.GetAreaName(areaIndex);
				SetPosition (_bCanvas [2], new Vector2 (minX - 1, maxY + 1));
				_bCanvas [2].gameObject.SetActive (true);
			}
		} else if (mx == 1 && my == -1) {
			int areaIndex=WorldPositionCul.GetAreaIndex (new Vector2 (maxX + 2, minY - 2));
			if (areaIndex >= 0 && areaIndex < 25) {
				_bText [2].text = Cfg.CastleName.GetAreaName(areaIndex);
				SetPosition (_bCanvas [2], new Vector2 (maxX + 2, minY - 2));
				_bCanvas [2].gameObject.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Converts a world cell to scene space and moves the transform on x and z, keeping its own
	/// height.
	/// </summary>
	void SetPosition(Transform tsm,Vector2 pos){
		pos = WorldPosition.Inst.WorldPosToScenePos (pos);
		tsm.localPosition = new Vector3 (pos.x, tsm.localPosition.y, pos.y);
	}
}
