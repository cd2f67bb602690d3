/*
 * Drives one pooled world-map unit object. It binds the object's named children, shows the planet
 * model, UI, effects and selection halo from a P_WorldUnitInfo, and returns the object to the
 * pool. InitObj must run once per object before SetInfo. SetInfo then positions the object,
 * refreshes the model and UI, and for NPCs in the center area writes locked cells into the grid
 * controller. Update, registered in InitObj, plays a one-time completion effect once the server
 * time passes a farm resource's finish time.
 */
using UnityEngine;
using System.Collections.Generic;

public class _WorldUnit : IUpdate
{
	public Vector2 WorldPos = default(Vector2);
    private P_WorldUnitInfo _planetInfo;
    private ObjectGroup Obj;
    private bool _showComplete;
    private long _completeTs;

    private GameObject _root;
    private Main_PP my_pp;

    private GameObject _myUI;
    private GameObject _myPlanet;
    private Transform _effectRoot;
    private Transform _exUIRoot;

    private GameObject _halo;
    private GameObject _halo_C;

    public GameObject gameObject
    {
        get
        {
            if (Obj != null)
            {
                return Obj.gameObject;
            }
            return null;
        }
    }


    public Transform transform
    {
        // Unlike gameObject, this has no null check, so InitObj must have supplied Obj before it
        // is used.
        get { return Obj.transform; }
    }

    public string name
    {
        get { return gameObject.name;}
    }

    /// <summary>
    /// Children are looked up by name in the ObjectGroup, and the unit is registered for Update
    /// here.
    /// </summary>
    public void InitObj(ObjectGroup a)
    {
        Obj = a;
        _root = Obj.Get<Transform>("Root").gameObject;

        my_pp = new Main_PP();
        my_pp.InitUI(Obj.Get<ObjectGroup>("UIroot"), this);
        _myUI = Obj.Get<Transform>("Canvas").gameObject;
        _myPlanet = Obj.Get<Transform>("PlanetAnchor").gameObject;
        _effectRoot = Obj.Get<Transform>("EffectAnchor");
        _exUIRoot = Obj.Get<Transform>("ExUIAnchor");

        _halo = Obj.Get<Transform>("The_selected").gameObject;
        _halo_C = Obj.Get<Transform>("PFB_UI_Around_0003").gameObject;
        JDBehaviourManager.RegisterUpdateBehaviour(this);
    }

    public GameObject GetPlanetObj()
    {
        return _myPlanet;
    }

    public Main_PP GetUI()
    {
        return my_pp;
    }

    public void HideAll()
    {
        HideUI();
        HidePlanet();
    }

    public void ShowAll()
    {
        ShowUI();
        ShowPlanet();
    }

    public void HideUI()
    {
        _myUI.SetActive(false);
    }

    public void ShowUI()
    {
        _myUI.SetActive(true);
    }
    public void HidePlanet()
    {
        _root.SetActive(false);
    }
    public void ShowPlanet()
    {
        _root.SetActive(true);
    }

    public void SetFocus(bool x)
    {
        if (!x)
        {
            _halo_C.SetActive(false);
            _halo.SetActive(false);
            return;
        }
        // Turning focus on reads _planetInfo, so SetInfo must come first. Units spanning 7 or more
        // positions get the larger ring, and smaller ones get the plain halo.
        if (_planetInfo.GetPositions().Count >= 7)
        {
            _halo_C.SetActive(true);
            _halo_C.transform.localScale = Vector3.one*1.0f;
        }
        else
        {
            _halo.SetActive(true);
        }

    }

	public _PlanetEffect _effetManager;
    public void ActiveEffectManager()
    {
        _effetManager = _myPlanet.GetComponentInChildren<_PlanetEffect>();
    }

    /// <summary>
    /// Matches either the unit's main position or any position in its list of occupied positions.
    /// </summary>
    public bool CheckMyPositions(Vector2 _checkPos)
    {
        if (_checkPos == _planetInfo.getPos())
        {
            return true;
        }

        List<Vector2> _tmpPos = _planetInfo.GetPositions();
        for (int i = 0; i < _tmpPos.Count; i++)
        {
            if (_checkPos == _tmpPos[i])
            {
                return true;
            }
        }

        return false;
    }

    public void RefreshUIinfo()
    {
        my_pp.SetPlanetInfo(_planetInfo);
    }

    public void SetInfo(P_WorldUnitInfo _info)
    {
        // ShowAll runs first because RefreshMod may hide the planet again when land_type is below
        // 0.
        this.ShowAll();
        _planetInfo = _info;
        WorldPos = WorldPositionCul.PlanetId_to_WorldPos(_planetInfo.planet_id);
        this.RefreshMod();
        this.RefreshUIinfo();
        Vector2 worldPos = WorldPosition.Inst.WorldPosToScenePos(WorldPos);
        this.setScenePos(worldPos);

        // Type 13 units are placed twice. The second placement adds a random offset of up to 0.3
        // on each axis.
        if (_info.land_type == 13)
        {
            this.setScenePos(worldPos + new Vector2(UnityEngine.Random.Range(-0.3f, 0.3f), UnityEngine.Random.Range(-0.3f, 0.3f)));
        }

        // Each cell that an NPC covers in the center area is written as a locked cell in the NPC's
        // state. ReplaceGrid then ignores later unlocked server updates for those cells.
        if ((WorldPositionCul.GetAreaIndex(_planetInfo.planet_id) == WorldConfig.CENTER_AREA_INDEX) && 
                PlanetTypeID.GetPlanetType(_planetInfo.land_type) == PlanetType.NPC)
        {
            foreach (Vector2 gridPos in _planetInfo.GetPositions())
            {
                P_GridInfo gInfo = P_GridInfo.SetPirate(WorldPositionCul.WorldPosToPlanetId(gridPos));
                gInfo.cqr_state = _planetInfo.state;
                gInfo.locked = 1;
                _World_CenterAreaGridsController.Inst.ReplaceGrid(gInfo);
            }
        }

        // The flag is reset on every SetInfo. Only a farm resource with status 1 arms the
        // completion effect for its finish_ts.
        _showComplete = false;
        if (PlanetTypeID.GetPlanetType(this.GetPlanetInfo().land_type) == PlanetType.FarmRes)
        {
            P_FarmRes	resInfo  = Uinfo.Instance.FarmRes.GetResInfo(this.GetPlanetInfo().cqr_uid);
            if (resInfo.status == 1) {
                _showComplete = true;
                _completeTs = resInfo.finish_ts;
            }
        }
    }

    public P_WorldUnitInfo GetPlanetInfo()
    {
        return _planetInfo;
    }

    /// <summary>
    /// Effects go back to the pool under their object name, so that name must match the pool key.
    /// Destroy takes effect at the end of the frame, so indexing by childCount in the second loop
    /// still reaches every child.
    /// </summary>
    private void CleanEffect()
    {
        Transform[] effs = new Transform[_effectRoot.childCount];
        for (int i = 0; i < _effectRoot.childCount; i ++) {
            effs[i] = _effectRoot.GetChild(i);
        }
        // The bound is taken from the copied array, so reparenting during storing does not
        // shorten the loop.
        for (int i = 0; i < effs.Length; i ++) {
            WorldObjPool.Inst.Store_EffectObj(effs[i].gameObject.name, effs[i].gameObject);
        }

        for (int i = 0; i < _exUIRoot.childCount; i++)
        {
            UnityEngine.Object.Destroy(_exUIRoot.GetChild(i).gameObject);
        }

        Animator anim = GetPlanetObj().GetComponent<Animator>();
        if (anim != null)
        {
            UnityEngine.Object.Destroy(anim);
        }
    }

    /// <summary>
    /// Chooses one shield by size. Multi-position units get the high shield, scaled to 1.3 when
    /// land_lv ends in 9 (for example 19). A single-position player castle gets the low variant
    /// moved down by 2, and other single units get the plain low shield. A damage effect is added
    /// only when is_def and is_defeat are both positive.
    /// </summary>
    private void SetEffect()
    {
        if (_planetInfo.protect_ts > 0)
        {
            GameObject eObj = null;
            if (_planetInfo.GetPositions().Count > 1)
            {
                eObj = WorldObjPool.Inst.Get_PlanetEffect("world_shield_High");
                eObj.transform.SetParent(_effectRoot);
                eObj.transform.localPosition = Vector3.zero;
                if (_planetInfo.land_lv % 10 == 9)
                {
                    eObj.transform.localScale = Vector3.one * 1.3f;
                }
                else
                {
                    eObj.transform.localScale = Vector3.one;
                }
            }
            else if (GetPlanetInfo().land_type == PlanetTypeID.GetTypeID(PlanetType.Player))
            {
                eObj = WorldObjPool.Inst.Get_PlanetEffect("world_shield_low_2"); 
                eObj.transform.SetParent(_effectRoot);
                eObj.transform.localPosition = new Vector3(0, -2f, 0);
            }
            else
            {
                eObj = WorldObjPool.Inst.Get_PlanetEffect("world_shield_low");
                eObj.transform.SetParent(_effectRoot);
                eObj.transform.localPosition = Vector3.zero;
            }
        }

        if (_planetInfo.is_def > 0 && _planetInfo.is_defeat > 0)
        {
            GameObject eObj = null;
            if (_planetInfo.GetPositions().Count > 1)
            {
                eObj = WorldObjPool.Inst.Get_PlanetEffect("world_damage_high");
            }
            else
            {
                eObj = WorldObjPool.Inst.Get_PlanetEffect("world_damage_low");
            }

            eObj.transform.SetParent(_effectRoot);
            eObj.transform.localPosition = Vector3.zero;
        }


    	
    }
	
	public void AddEventComplete() {
		GameObject eObj = null;
        eObj = WorldObjPool.Inst.Get_PlanetEffect("PFB_Event_Complete");
        eObj.transform.SetParent(_effectRoot);
        eObj.transform.localPosition = Vector3.zero;
	}

    public void RefreshMod() {
        // A negative land_type marks empty space: the model is hidden, the halo is shown, and no
        // effects are attached.
        if (_planetInfo.land_type < 0)
        {
            _myPlanet.SetActive(false);
            _halo.SetActive(true);
            return;
        }

        _myPlanet.SetActive(true);

        // The scale is reset to one before land type 201 shrinks it to 0.7, because the object may
        // be reused from the pool.
        _myPlanet.transform.localScale = Vector3.one;
        //挂载特效
        if (_planetInfo.GetPlanetType() == PlanetType.Player || _planetInfo.GetPlanetType() == PlanetType.NPC)
        {
            SetEffect();
        }
        if (_planetInfo.land_type == 201)
        {
            _myPlanet.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        }

        CheckExUI();
    }

    public Vector2 GetWorldPos()
    {
        return WorldPos;
    }

    /// <summary>
    /// Maps onto the XZ plane the same way the grid tiles do. Type 13 gets a random height. Below
    /// level 100 the height is an integer from -40 to 119. Otherwise the depth yy is drawn from 0
    /// to 50 and the scale is set to 1 - yy/75, so yy 30 gives y -30 and scale 0.6.
    /// </summary>
    public void setScenePos( Vector2 newPos)
    {
        Vector3 worldVec3 = new Vector3();

        worldVec3.x = newPos.x;
        worldVec3.z = newPos.y;
        worldVec3.y = 0;
        Obj.transform.localScale = Vector3.one;

        if (GetPlanetInfo().land_type == 13 && GetPlanetInfo().land_lv < 100)
        {
            worldVec3.y = UnityEngine.Random.Range(-40, 120);
        }
        else if (GetPlanetInfo().land_type == 13)
        {
            float yy = UnityEngine.Random.Range(0f, 50f);
            worldVec3.y = -yy;
            Obj.transform.localScale = Vector3.one * (1.0f - yy/75f);
        }

        Obj.transform.localPosition = worldVec3;
    }

    private void selfDestruction()
    {
        GameObject.Destroy(Obj.gameObject);
    }

	private void StoreToPool()
    {
        SetFocus(false);
        // A pooled unit keeps its Update registration, so the pending completion is dropped here;
        // otherwise it fires on the stored object and shows on the next planet that reuses it.
        _showComplete = false;
        CleanEffect();
        if (_effetManager != null) {
            _effetManager.ClearEffects();
        }
        WorldObjPool.Inst.Store_PlanetObj(_planetInfo, this);
    }
    public void RmoveFromAnchor()
    {
        StoreToPool();
    }
    public void SetObjAnchor(Transform ach)
    {
        Obj.transform.SetParent(ach);
    }

    //----------------UI交互--------
    public void OnClickGrid()
    {
        // Empty-space units, those with land_type below 0, are switched on when clicked and hidden
        // again in QuitClick.
        if (this.GetPlanetInfo().land_type < 0)
        {
            Obj.gameObject.SetActive(true);
        }
        my_pp.OnClickGrid(this.GetPlanetInfo());
    }
    public void OnClick()
    {
        if (this.GetPlanetInfo().land_type < 0)
        {
            Obj.gameObject.SetActive(true);
        }
        my_pp.OnClick();
    }


    public void OnClickNull()
    {
        if (this.GetPlanetInfo().land_type < 0)
        {
            Obj.gameObject.SetActive(true);
        }
		my_pp.OnClickNull();
    }


    public void QuitClick()
    {
		// The UI is told about the quit before an empty-space unit is hidden.
		my_pp.QuitClick();
        if (this.GetPlanetInfo().land_type < 0)
        {
            Obj.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the pirate model UI only for pirates within 2 cells of the player's castle on both
    /// axes. With the castle at (100,100), a pirate at (102,99) qualifies and one at (103,100) does
    /// not.
    /// </summary>
    public void CheckExUI()
    {
        if (_planetInfo.GetPlanetType() == PlanetType.Pirate)
        {
            Vector2 castlePlanetPos = WorldPositionCul.PlanetId_to_WorldPos(Uinfo.Instance.Player.Info.castle_id);
            if (Mathf.Abs(castlePlanetPos.x - _planetInfo.getPos().x) <= 2 
                && Mathf.Abs(castlePlanetPos.y - _planetInfo.getPos().y) <= 2)
            {
                ExposedUI.Expose(new S_PirateModel(_exUIRoot, _planetInfo.land_lv));
            }
        }
    }

    /// <summary>
    /// The effect fires once: the flag is cleared before the effect is added, so the completion
    /// shows once per SetInfo.
    /// </summary>
    public void Update()
    {
        if (_showComplete)
        {
            if (TimeManager.ServerTimestamp > _completeTs)
            {
                _showComplete = false;
                this.AddEventComplete();
            }
        }
    }
}
