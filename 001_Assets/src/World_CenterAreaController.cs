/*
 * Tracks the conquest state of cells in the central map area and draws it as pooled grid tiles,
 * attack markers, border edges and timed effects. Data arrives in two ways: RefreshGrid asks the
 * server about a list of planet ids and passes changed entries to ReplaceGrid, and the push
 * listener registered in Init replaces single cells. ReplaceGrid sends a cell's visuals back to
 * two stacks and then re-adds them, so tiles and markers are reused rather than recreated. Init
 * must run before any refresh, because it supplies the root, prefabs and materials that every
 * drawing step uses. CheckEnableAttack and FindHostileGrid read only the cached _gridInfoList.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class _World_CenterAreaGridsController
{
    /// <summary>
    /// These hold inactive tile and marker objects waiting for reuse. RemoveGrid pushes onto them,
    /// and AddGrid pops from them before it instantiates anything new.
    /// </summary>
    private Stack<GridObj> _gridStack = new Stack<GridObj>();
    private Stack<Transform> _gridUIStack = new Stack<Transform>();

    private Transform _gridRoot;
    private GameObject _grid0, _gridWZ0, _gridUI0;
    private Material[] _gridMat = null;

    /// <summary>
    /// All three maps are keyed by planet id. _gridInfoList holds every known cell, including
    /// pirate cells that have no tile, while the two object maps hold only the visuals currently
    /// shown.
    /// </summary>
    private Dictionary<int, GridObj> _gridObjList = new Dictionary<int, GridObj>();
    private Dictionary<int, Transform> _gridUIObjList = new Dictionary<int, Transform>();
    private Dictionary<int, P_GridInfo> _gridInfoList = new Dictionary<int, P_GridInfo>();

    /// <summary>
    /// Keeps the live protection effect for each planet, so that a newer protection on the same
    /// cell replaces the older one instead of stacking on it.
    /// </summary>
    private Dictionary<int, GameObject> _protectAreaList = new Dictionary<int, GameObject>();

    public static _World_CenterAreaGridsController _inst;
    /// <summary>
    /// The instance is created lazily. OnLogout sets _inst to null, so the first access after
    /// logout builds a fresh instance, and that instance needs Init again.
    /// </summary>
    public static _World_CenterAreaGridsController Inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new _World_CenterAreaGridsController();
            }
            return _inst;
        }
    }

    private void OnLogout()
    {
        _gridInfoList.Clear();
        _gridObjList.Clear();
        _gridUIObjList.Clear();
        _gridStack.Clear();
        _gridUIStack.Clear();
        _inst = null;
    }

    public void Init(_World mainWorldControl, Transform gridRoot, GameObject grid0, GameObject gridWZ0, GameObject gridUI0, Material[] gridMat)
    {
        _gridRoot = gridRoot;
        _grid0 = grid0;
        _gridWZ0 = gridWZ0;
        _gridUI0 = gridUI0;
        _gridMat = gridMat;

        // Push code 2048 carries one cell as comma-separated fields: planet id, conquest state,
        // attack state text and protect_ts. For example, "5050,3,,600" gives state 3, an empty
        // attack state and protect_ts 600, and longProtectTs becomes the current server time plus
        // 600.
        EventCenter.Instance.Push.AddListener((code, data) =>
        {
            if (code == 2048 && !string.IsNullOrEmpty(data))
            {
                string[] fields = data.Split(',');
                P_GridInfo gInfo = P_GridInfo.SetPirate(int.Parse(fields[0]));
                gInfo.cqr_state = int.Parse(fields[1]);
                gInfo.atk_state = fields[2];
                gInfo.protect_ts = int.Parse(fields[3]);
                gInfo.longProtectTs = gInfo.protect_ts + TimeManager.ServerTimestamp;
                // The old entry is read before ReplaceGrid runs, because the replace overwrites
                // the stored entry that this comparison needs.
                P_GridInfo oldInfo = GetGridInfo(gInfo.planet_id);
                this.ReplaceGrid(gInfo);
                // The victory effect plays only when the cell had a known state, that state
                // changed, and the new state is the player's own. Every other update, including
                // the first sighting of a cell, gets the flash.
                if (oldInfo.cqr_state != STATE.NULL && oldInfo.cqr_state != gInfo.cqr_state
                        && gInfo.cqr_state == Uinfo.Instance.Player.Info.ustate)
                {
                    SetGridEffect(GRID_EFFECT.VICTORY, gInfo.planet_id);
                }
                else
                {
                    SetGridEffect(GRID_EFFECT.FLASH, gInfo.planet_id);
                }
            }
        });

        EventCenter.Instance.Logout.AddListener(OnLogout);
    }

    private static Dictionary<GRID_EFFECT, string> GRID_EFFECT_NAME = new Dictionary<GRID_EFFECT, string>
    {
        { GRID_EFFECT.VICTORY, "Pfb_world_battle_Attack_success"},
        { GRID_EFFECT.PROTECT, "Pfb_world_battle_protect"},
        { GRID_EFFECT.FLASH, "pfb_world_Plot_flashing"}
    };

    /// <summary>
    /// Lifetimes of the timed effects. PROTECT has no entry because its lifetime comes from the
    /// protect_ts argument.
    /// </summary>
    private static Dictionary<GRID_EFFECT, float> GRID_EFFECT_DUR = new Dictionary<GRID_EFFECT, float>
    {
        { GRID_EFFECT.VICTORY, 2.9f},
        { GRID_EFFECT.FLASH, 2.9f}
    };

    /// <summary>
    /// Takes a pooled effect, places it on the cell and schedules its return to the pool. The move
    /// along Y works as a timer: its completion callback stores the object once the duration ends.
    /// DOKill runs first to stop any tween left on a reused pooled object, so that an old callback
    /// cannot store the object early.
    /// </summary>
    public void SetGridEffect(GRID_EFFECT _effectType, int planet_id, int protect_ts = 0)
    {
        string eName = GRID_EFFECT_NAME[_effectType];
        GameObject obj = WorldObjPool.Inst.Get_PlanetEffect(eName);

        obj.transform.SetParent(_gridRoot);
        SetObjPos(obj.transform, planet_id);
        obj.transform.DOKill();

        switch (_effectType)
        {
            case GRID_EFFECT.FLASH:
                obj.transform.DOMoveY(0, GRID_EFFECT_DUR[_effectType]).OnComplete(() =>
                {
                    WorldObjPool.Inst.Store_EffectObj(eName, obj);
                });
                break;
            case GRID_EFFECT.VICTORY:
                obj.transform.DOMoveY(0, GRID_EFFECT_DUR[_effectType]).OnComplete(() =>
                {
                    WorldObjPool.Inst.Store_EffectObj(eName, obj);
                });

                break;
            // Any protection already running on this planet is stopped and stored before the new
            // one is registered. Without the removal, Dictionary.Add would throw on the duplicate
            // key.
            case GRID_EFFECT.PROTECT:
                if (_protectAreaList.ContainsKey(planet_id))
                {
                    _protectAreaList[planet_id].transform.DOKill();
                    WorldObjPool.Inst.Store_EffectObj(eName, _protectAreaList[planet_id]);
                    _protectAreaList.Remove(planet_id);
                }
                _protectAreaList.Add(planet_id, obj);

                // The completion callback also removes the map entry, so a later PROTECT on this
                // planet will not store an object that has already gone back to the pool.
                obj.transform.DOMoveY(0, protect_ts).OnComplete(() =>
                {
                    _protectAreaList.Remove(planet_id);
                    WorldObjPool.Inst.Store_EffectObj(eName, obj);
                });
                break;
        }
    }

    /// <summary>
    /// An entry with a higher locked value wins. If the stored entry has locked 1 and the incoming
    /// one has locked 0, the update is dropped. Otherwise the cell is rebuilt through RemoveGrid
    /// and then AddGrid, which must run in that order because AddGrid uses Dictionary.Add. A
    /// positive protect_ts also starts a protection effect.
    /// </summary>
    public void ReplaceGrid(P_GridInfo _gridInfo)
    {
        P_GridInfo oldInfo;
        if (_gridInfoList.TryGetValue(_gridInfo.planet_id, out oldInfo))
        {
            if (oldInfo.locked > _gridInfo.locked)
            {
                return;
            }
        }

        this.RemoveGrid(_gridInfo.planet_id);
        this.AddGrid(_gridInfo);

        if (_gridInfo.protect_ts > 0)
        {
            SetGridEffect(GRID_EFFECT.PROTECT, _gridInfo.planet_id, _gridInfo.protect_ts);
        }
    }

    /// <summary>
    /// Does nothing for an id with no entry. Any objects shown for the cell are deactivated and
    /// pushed to the pools rather than destroyed.
    /// </summary>
    private void RemoveGrid(int planet_id)
    {
        if (_gridInfoList.ContainsKey(planet_id))
        {
            _gridInfoList.Remove(planet_id);
        }

        GridObj gridObj;
        if (_gridObjList.TryGetValue(planet_id, out gridObj))
        {
            gridObj.Object.SetActive(false);
            this._gridStack.Push(gridObj);
            _gridObjList.Remove(planet_id);
        }

        Transform gridUIObj;
        if (_gridUIObjList.TryGetValue(planet_id, out gridUIObj))
        {
            gridUIObj.gameObject.SetActive(false);
            this._gridUIStack.Push(gridUIObj);
            _gridUIObjList.Remove(planet_id);
        }
    }

    /// <summary>
    /// Reuses a pooled tile when one exists. Only a newly created tile is parented under the grid
    /// root, because pooled tiles keep their parent.
    /// </summary>
    private void AddGrid_Normal(P_GridInfo _gridInfo)
    {
        GridObj gridObj;
        if (_gridStack.Count > 0)
        {
            gridObj = _gridStack.Pop();
        }
        else
        {
            gridObj = new GridObj();
            gridObj.Init(GameObject.Instantiate(_grid0));
            gridObj.Object.transform.SetParent(_gridRoot);
        }
        gridObj.Object.SetActive(true);
        SetObjPos(gridObj.Object.transform, _gridInfo.planet_id);
        _gridObjList.Add(_gridInfo.planet_id, gridObj);
    }

    /// <summary>
    /// The info is always recorded, but a cell with state 0 (pirate) gets no tile, so DrawEdge and
    /// CutOff never see it. An attack marker is added only when atk_state is not empty.
    /// </summary>
    private void AddGrid(P_GridInfo _gridInfo)
    {
        _gridInfoList.Add(_gridInfo.planet_id, _gridInfo);
        if (_gridInfo.cqr_state == 0)
            return;

        AddGrid_Normal(_gridInfo);

        if (!string.IsNullOrEmpty(_gridInfo.atk_state))
        {
            Transform gridUIObj;
            if (_gridUIStack.Count > 0)
            {
                gridUIObj = _gridUIStack.Pop();
            }
            else
            {
                gridUIObj = GameObject.Instantiate(_gridUI0).transform;
                gridUIObj.SetParent(_gridRoot);
               
            }
            _gridUIObjList.Add(_gridInfo.planet_id, gridUIObj);
            gridUIObj.gameObject.SetActive(true);
            SetObjPos(gridUIObj, _gridInfo.planet_id);
        }     
    }

    /// <summary>
    /// Places the planet's 2D world position on the scene's XZ plane at height 0, as a local
    /// position under the object's parent.
    /// </summary>
    private void SetObjPos(Transform obj, int planet_id)
    {
        Vector2 posV2 = WorldPosition.Inst.WorldPosToScenePos(WorldPositionCul.PlanetId_to_WorldPos(planet_id));
        Vector3 posV3 = new Vector3();
        posV3.x = posV2.x;
        posV3.z = posV2.y;
        posV3.y = 0;
        obj.localPosition = posV3;
    }

    /// <summary>
    /// For each shown tile, this compares the tile's state with its six neighbours from
    /// GetBorderPos; a neighbour with no entry counts as STATE.NULL. Renderers 0 to 5 are the side
    /// edges. Each is shown in the material at index state minus one wherever the neighbour
    /// differs. Renderers 6 to 11 and 12 to 17 are end pieces for side i. Each appears only when
    /// the previous or next side, wrapping around, is not an edge. Example: if only sides 2 and 3
    /// border another state, side 2 gets its before piece and side 3 its after piece.
    /// </summary>
    private void DrawEdge()
    {
        foreach (KeyValuePair<int, GridObj> kvp in _gridObjList)
        {
            int[] surroundIds = WorldUtils.GetBorderPos(kvp.Key);
            int myState = this.CheckGridState(kvp.Key);
            int idIndex = 0;

            MeshRenderer[] mrs = kvp.Value.GetMeshs();

            int[] outSidePos = new int[6];
            for (int i = 0; i < 6; i++)
            {
                MeshRenderer mr = mrs[i];

                if (CheckGridState(surroundIds[idIndex]) != myState)
                {
                    mr.material = _gridMat[myState  - 1];
                    mr.gameObject.SetActive(true);
                    outSidePos[i] = 1;
                }
                else
                {
                    mr.gameObject.SetActive(false);
                }
                idIndex++;
            }

            bool before = false;
            bool after = false;
            for (int i = 0; i < 6; i ++)
            {
                if (outSidePos[i] == 1)
                {
                    if (i == 0)
                    {
                        before = outSidePos[5] == 0;
                        after = outSidePos[i + 1] == 0;
                    }else
                    if (i == 5)
                    {
                        before = outSidePos[i - 1] == 0;
                        after = outSidePos[0] == 0;
                    }
                    else
                    {
                        before = outSidePos[i - 1] == 0;
                        after = outSidePos[i + 1] == 0;
                    }

                    mrs[i + 6].gameObject.SetActive(before);
                    if (before) { 
                        mrs[i + 6].material = _gridMat[myState - 1];
                    }

                    mrs[i + 12].gameObject.SetActive(after);
                    if (after) { 
                        mrs[i + 12].material = _gridMat[myState - 1];
                    }
                }
                else
                {
                    mrs[i + 6].gameObject.SetActive(false);
                    mrs[i + 12].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Removes shown tiles that lie more than SEE_RADIUS from the current view position on either
    /// axis. The keys are copied first because RemoveGrid changes _gridObjList during the loop.
    /// Cells without a tile stay in _gridInfoList.
    /// </summary>
    private void CutOff()
    {
        int cutLength = WorldConfig.SEE_RADIUS;
        Vector2 v2;
        Vector2 pos = WorldPosition.Inst.Position(); 
        List<int> keys = new List<int>(_gridObjList.Keys);
        foreach(int key in keys)
        {
            v2 = WorldPositionCul.PlanetId_to_WorldPos(key);
            if (Mathf.Abs(v2.x - pos.x) > cutLength || Mathf.Abs(v2.y - pos.y) > cutLength)
            {
                RemoveGrid(key);
            }
        }
    }

    private Dictionary<int, P_GridInfo> dataDct = new Dictionary<int, P_GridInfo>();
    /// <summary>
    /// posList is a comma-separated list of planet ids. An empty list sends nothing, and the
    /// callback never runs. The reply handler replaces cells, then redraws the edges and runs the
    /// callback. CutOff runs right after the request is sent, not inside the reply handler.
    /// </summary>
    public void RefreshGrid(string posList, System.Action callback = null)        //刷新占位信息
    {
        if (string.IsNullOrEmpty(posList))
            return;

        Rpc.Send<P_GridInfo[]>("getCastleCqrState", Json.ToJsonString(new object[] { posList }), data =>
        {
            dataDct.Clear();
            if (data != null && data.Length > 0)
            {
                foreach (P_GridInfo v in data)
                {
                    if (v.cqr_state == 0) 
                    {     //小怪改联盟状态显示
                        v.cqr_state = STATE.WARPZONE;
                    }
                    dataDct.Add(v.planet_id, v);
                }
            }

            // Every requested id is walked, not only the ids in the reply, so a cell that lost its
            // occupant is reset. For example, with "101,102" and a reply that holds only 101, cell
            // 102 is stored with state 0 and its old tile is removed, unless a locked entry blocks
            // the update.
            string[] posArr = posList.Split(',');
            foreach (string pos in posArr)
            {
                int key = int.Parse(pos);

                P_GridInfo p;
                if (!dataDct.TryGetValue(key, out p))
                {
                    p = P_GridInfo.SetPirate(key);      //服务器只返回有占位的坐标,其他坐标作海盗处理
                }

                // A cell missing from the cache compares as STATE.NULL, so a cell seen for the
                // first time as a pirate still differs from the cache and gets stored.
                if (!this.GetGridInfo(key).IsSame(p))
                {
                    p.longProtectTs = p.protect_ts + TimeManager.ServerTimestamp;
                    this.ReplaceGrid(p);
                }
            }
            this.DrawEdge();

            if (callback != null)
            {
                callback();
            }
        }, true, false, 0);

        this.CutOff();
    }

    /// <summary>
    /// Never returns null. An unknown id yields a fresh STATE.NULL entry, and that entry is not
    /// added to the cache.
    /// </summary>
    public P_GridInfo GetGridInfo(int planet_id)
    {
        P_GridInfo _gInfo;
        if (!_gridInfoList.TryGetValue(planet_id, out _gInfo))
        {
            _gInfo = P_GridInfo.SetNull(planet_id);
        }

        return _gInfo;
    }

    /// <summary>
    /// Answers from the cache at once when it can. Otherwise it fetches that single id and answers
    /// in the reply, falling back to a STATE.NULL entry.
    /// </summary>
    public void TryGetGridInfo(int planet_id, System.Action<P_GridInfo> callback)
    {
        P_GridInfo _gInfo;
        if (_gridInfoList.TryGetValue(planet_id, out _gInfo))
        {
            callback(_gInfo);
            return;
        }


        this.RefreshGrid(planet_id.ToString(), () =>
        {
            if (_gridInfoList.TryGetValue(planet_id, out _gInfo))
            {
                callback(_gInfo);
                return;
            }
            else
            {
                callback(P_GridInfo.SetNull(planet_id));
            }
        });
    }

    public int CheckGridState(int planet_id)
    {
        if (_gridInfoList.ContainsKey(planet_id))
        {
            return _gridInfoList[planet_id].cqr_state;
        }

        return STATE.NULL;
    }

    /// <summary>
    /// A target can be attacked when at least one bordering cell is held in the player's own
    /// ustate. The message is shown only when showAlert is true.
    /// </summary>
    public bool CheckEnableAttack(int target_pid, bool showAlert = true)
    {
        int[] planetIds = WorldUtils.GetBorderPos(target_pid);

        P_GridInfo _gridInfo;
        for (int i = 0; i < planetIds.Length; i ++)
        {
            if (_gridInfoList.TryGetValue(planetIds[i], out _gridInfo))
            {
                if (_gridInfo.cqr_state == Uinfo.Instance.Player.Info.ustate)
                { 
                    return true;
                }
            }
        }

        if (showAlert)
            MessageManager.Show(Lang.Get("请在该坐标附近攻占一个立足点，以发起进攻"));
        return false;
    }

    /// <summary>
    /// Returns the center-area cell closest to the player's castle by Manhattan distance, among
    /// cells that are not in the player's state and pass CheckEnableAttack. It returns 0 when no
    /// cell qualifies, and a tie keeps the cell met first. Example: with the castle at (250,250),
    /// candidates at (252,250) and (249,247) are at distances 2 and 4, so the first one wins.
    /// </summary>
    public int FindHostileGrid()
    {
        int result = 0;

        Vector2 selfVec2 = WorldPositionCul.PlanetId_to_WorldPos(Uinfo.Instance.Player.Info.castle_id);
        int myState = Uinfo.Instance.Player.Info.ustate;
        foreach(P_GridInfo gridInfo in _gridInfoList.Values)
        {
            if ( WorldPositionCul.GetAreaIndex(gridInfo.planet_id) == WorldConfig.CENTER_AREA_INDEX && 
                gridInfo.cqr_state != myState 
                && CheckEnableAttack(gridInfo.planet_id, false))
            {
                if (result == 0)
                {
                    result = gridInfo.planet_id;
                }
                else
                {
                    Vector2 pos1 = WorldPositionCul.PlanetId_to_WorldPos(result);
                    Vector2 pos2 = WorldPositionCul.PlanetId_to_WorldPos(gridInfo.planet_id);
                    int l1 = (int)(Mathf.Abs(pos1.x - selfVec2.x) + Mathf.Abs(pos1.y - selfVec2.y));
                    int l2 = (int)(Mathf.Abs(pos2.x - selfVec2.x) + Mathf.Abs(pos2.y - selfVec2.y));
                    if (l2 < l1)
                    {
                        result = gridInfo.planet_id;
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// True when either world coordinate equals 201 or 300.
    /// </summary>
    public bool CheckCenterEdge(int plt_id)
    {
        Vector2 wordPos = WorldPositionCul.PlanetId_to_WorldPos(plt_id);
        if(wordPos.x == 201 || wordPos.x == 300 ||
            wordPos.y == 201 || wordPos.y == 300)
        {
            return true;
        }
        return false;
    }
}

public class STATE
{
    public static int NULL = -1;
    public static int PIRATE = 0;
    public static int EMPIRE = 1;        //帝国
    public static int ALLIENS = 2;       //异形
    public static int REPUBLIC = 3;      //联邦
    public static int WARPZONE = 14;    //小怪


}

/// <summary>
/// A snapshot of one cell's conquest state. The locked field ranks the sources of updates in
/// ReplaceGrid, and callers set longProtectTs to protect_ts plus the server time.
/// </summary>
public class P_GridInfo
{
    public int locked;
    public int planet_id;
    public int cqr_state;
    public string atk_state;
    public int protect_ts;
    public long longProtectTs;

    private P_WorldUnitInfo _unitInfo;

    /// <summary>
    /// Builds a cell with state 0 and an empty attack state. SetNull below differs only in using
    /// STATE.NULL.
    /// </summary>
    public static P_GridInfo SetPirate(int planetId)
    {
        P_GridInfo p = new P_GridInfo();
        p.planet_id = planetId;
        p.cqr_state = STATE.PIRATE;
        p.atk_state = "";

        return p;
    }

    public static P_GridInfo SetNull(int planetId)
    {
        P_GridInfo p = new P_GridInfo();
        p.planet_id = planetId;
        p.cqr_state = STATE.NULL;
        p.atk_state = "";

        return p;
    }
    
    /// <summary>
    /// Compares only id, state, attack state and protect_ts. A change in locked or longProtectTs
    /// alone therefore does not trigger a replace in RefreshGrid.
    /// </summary>
    public bool IsSame(P_GridInfo p)
    {
        return this.planet_id == p.planet_id
            && this.cqr_state == p.cqr_state
            && this.atk_state == p.atk_state
            && this.protect_ts == p.protect_ts;
    }

    /// <summary>
    /// Builds the unit view once and caches it in _unitInfo. Edge cells get power 0 straight away.
    /// Other cells take their power from a server request, so the callback may run later. Later
    /// calls reuse the cached object.
    /// </summary>
    public void ToWorldUnit_Detail(System.Action<P_WorldUnitInfo> callback)
    {
        if (_unitInfo == null)
        {
            _unitInfo = this.ToWorldUnit();
            if (_World_CenterAreaGridsController.Inst.CheckCenterEdge(this.planet_id))
            {
                _unitInfo.upower = 0;
                callback(_unitInfo);
                return;
            }

            Rpc.Send<int>("getBlankDetail", Json.ToJsonString(new object[] { planet_id }), (power) =>
            {
                _unitInfo.upower = power;
                callback(_unitInfo);
            }, true, false, 0);
        }
        else
        {
            callback(_unitInfo);
        }
    }

    /// <summary>
    /// Converts the cell into a map unit with land_type -1, which _WorldUnit.RefreshMod treats as
    /// empty space. cqr_uid is filled with the conquest state.
    /// </summary>
    public P_WorldUnitInfo ToWorldUnit()
    {
        P_WorldUnitInfo _unitInfo = new P_WorldUnitInfo();
        _unitInfo.planet_id = this.planet_id;
        Vector2 pos = WorldPositionCul.PlanetId_to_WorldPos(this.planet_id);
        _unitInfo.pos_x = (int)pos.x;
        _unitInfo.pos_y = (int)pos.y;
        _unitInfo.state = this.cqr_state;
        _unitInfo.cqr_uid = this.cqr_state;
        _unitInfo.land_lv = 0;
        _unitInfo.land_type = -1;
        _unitInfo.atk_state = this.atk_state;
		_unitInfo.longProtectTime = longProtectTs;
        _unitInfo.planet_name2 = Lang.Get("空间坐标");

        return _unitInfo;
    }
}
