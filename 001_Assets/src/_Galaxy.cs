/*
 * Draws one area of the galaxy map: it asks the server for that area's NPC planets, and on request
 * its player planets, instantiates an icon for each under a per-type anchor, and keeps
 * screen-space overlays (name tags, the focus button, attack arrows) aligned with the 3D scene
 * whenever the camera moves. Init must run first to bind scene objects, then Awake wires buttons
 * and events and registers the per-frame Update, and Start sets the canvas camera. Entering the
 * Galaxy scene triggers Reset, which rebuilds the map for the player's area. Taps move the focus
 * marker, and the focus button jumps to that spot in the World scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class _Galaxy:IUpdate
{
#region variables

    /// <summary>
    /// Scene-object lookups for the 3D map and the UI; both are set in Init and nearly every later
    /// member depends on them.
    /// </summary>
    private ObjectGroup UI, Map;

    /// <summary>
    /// Scene units per map cell, passed with COS to every grid-to-scene conversion so that
    /// placement, tap picking and UI projection agree.
    /// </summary>
    float _unitSize = 1.55f;
    /// <summary>
    /// Grid position of the focus marker, kept within 49 cells of the area center by SetFocus.
    /// </summary>
    Vector2 _clickPos=Vector2.zero; 
    Vector2 _areaCenter=Vector2.zero;
	bool _isActive;

    #region UI base
    [Tooltip("[充值]按钮")]
    public Button BtnRecharge;
    Rect _UIrect;
    Canvas _uiCanvas;
    Text _txt_Galaxy;

    Button _btn_Close, _btn_Help, _btn_ShowPlayer, _btn_UnShowPlayer;
    Button _btn_Universe, _btn_UniverseUnlock,_btn_Focus;

    GameObject _planetName0;
    Transform _arrow_Me;
    #endregion

    /// <summary>
    /// Name tags keyed by each NPC planet's grid position; the key is re-projected to the screen on
    /// every UpdateUIPosition, and the whole dictionary is destroyed and rebuilt when NPC planets
    /// are reloaded.
    /// </summary>
    public Dictionary<Vector2, _Galaxy_NameTag> _3dtextList = new Dictionary<Vector2, _Galaxy_NameTag>();

    _CameraMove_Galaxy _cameraMove;
    Camera _planetCamera;
    Transform _anchorRoot;

    Camera[] _allCamera;
    GameObject[] _planets;
    Transform[] _planetAnchor;



    List<ClassPlanet> _npcList;
    bool _bShow = false;

    int _areaIndex = 0;
    /// <summary>
    /// Maps a planet type to its slot in the anchor array; only NPC and Player are present, so
    /// looking up any other type throws.
    /// </summary>
    static Dictionary<PlanetType, int> _typeIndex = new Dictionary<PlanetType, int>()
    {
        { PlanetType.NPC, 0 },
        { PlanetType.Player, 1 }
    };

    float COS = 0.707f;
    Vector2 _galaxyCenter = Vector2.zero;
    /// <summary>
    /// Arrow colors indexed by the numeric state values found in a planet's atk_states.
    /// </summary>
    static string[] _state_color_name = new string[] { "purple", "green", "blue", "red" };
    Dictionary<Transform, Vector2> _atkArrows = new Dictionary<Transform, Vector2>();
    /// <summary>
    /// Rotation and position offsets for up to three attack arrows around one planet, one entry per
    /// slot.
    /// </summary>
    static Vector3[] _rotaOffset = new Vector3[] { new Vector3(90, 0, 0), new Vector3(90, 0, 51), new Vector3(90, 0, -51) };
    static Vector3[] _posOffset = new Vector3[] { new Vector3(0, 0, -12), new Vector3(10, 0, -8.3f), new Vector3(-10, 0, -8.3f) };
    string _str_UniverseUnlock = "";

    #endregion


    

    /// <summary>
    /// Caches every named UI and map object; must run before Awake, which uses the camera mover and
    /// the buttons looked up here. The camera mover is given UpdateUIPosition so that overlays
    /// follow each camera move.
    /// </summary>
    public void Init(ObjectGroup xmap, ObjectGroup xui)
    {
        Map = xmap;
        UI = xui;

        #region UI---
        BtnRecharge = UI.Get<Button>("BtnRecharge");
        _uiCanvas = UI.Get<Canvas>("Star_map");
        _UIrect = UI.Get<RectTransform>("Star_map").rect;
        _txt_Galaxy = UI.Get<Text>("Text_Galaxy");

        _btn_Close = UI.Get<Button>("_btn_Close");
        _btn_Help = UI.Get<Button>("_btn_Help");
        _btn_ShowPlayer = UI.Get<Button>("_btn_ShowPlayer");
        _btn_UnShowPlayer = UI.Get<Button>("_btn_UnShowPlayer");

        _btn_Universe = UI.Get<Button>("_btn_Universe");
        _btn_UniverseUnlock = UI.Get<Button>("_btn_UniverseUnlock");

        _btn_Focus = UI.Get<Button>("Focus");

        _planetName0 = UI.Get<Transform>("_planetName0").gameObject;

        _arrow_Me = Map.Get<Transform>("Arrow_Me");


        #endregion


        _cameraMove = Map.Get<_CameraMove_Galaxy>("PFB_StarMap");
        _cameraMove.SetUpdateCall(this.UpdateUIPosition);

        _planetCamera = Map.Get<Camera>("GCamera_PLANET");

        _anchorRoot = Map.Get<Transform>("location_ROOT");

        _allCamera = new Camera[2];
        _allCamera[0] = Map.Get<Camera>("GCamera_PLANET");
        _allCamera[1] = Map.Get<Camera>("GCamera_UI");

        _planets = new GameObject[2];
        _planets[0] = JDResources.Load<GameObject>("Planets/MiniImg/PFB_world_circular_halo_green_4");
        _planets[1] = JDResources.Load<GameObject>("Planets/MiniImg/PFB_world_circular_halo_blue_1");

        _planetAnchor = new Transform[2];
        _planetAnchor[0] = Map.Get<Transform>("PlanetAnchor_NPC");
        _planetAnchor[1] = Map.Get<Transform>("PlanetAnchor_Player");
        
        
    }



    #region Btn



    

    /// <summary>
    /// Converts the focused grid position to a planet id, hands it to the world as the next target,
    /// and leaves for the World scene.
    /// </summary>
    private void GotoClickPos()
    {
        WorldTrigger.Inst.SetNextTargetPos(WorldPositionCul.WorldPosToPlanetId(_clickPos));
        WorldTrigger.Inst.SetWorldTransition();
        _GameSceneManager.Instance.SwitchScene("World");
    }


    private void SetButtonClick()
    {
      
        // Raises the focus button one sorting step above its canvas.
        _btn_Focus.gameObject.SetSortingOrderToChildren(_btn_Focus.gameObject.SeekCanvas().sortingOrder + 1);
        _btn_Focus.onClick.AddListener(() =>
        {
            GotoClickPos();
        });

        _btn_Close.onClick.AddListener(() =>
        {
            _GameSceneManager.Instance.SwitchToLastScene();
        });

        _btn_Universe.onClick.AddListener(() =>
        {
            DialogManager.Show<_D_Galaxy>().OnShow(this, _areaIndex);
        });

        _btn_UniverseUnlock.onClick.AddListener(() =>
        {
            Alert.Ok(_str_UniverseUnlock);
        });

        _btn_UniverseUnlock.GetComponentInChildren<Text>().text = Lang.Get("暂未开放");

        _btn_ShowPlayer.onClick.AddListener(() =>
        {
            SetShow(true);
        });

        _btn_UnShowPlayer.onClick.AddListener(() =>
        {
            SetShow(false);
        });

        //帮助
        _btn_Help.onClick.AddListener(() =>
        {
            // The map root is hidden while the help dialog is open and shown again by the dialog's
            // close callback.
            _anchorRoot.gameObject.SetActive(false);
            DialogManager.Show<_D_Top_HelpDesc>().OnShow(HelpType.StarMap, () => { _anchorRoot.gameObject.SetActive(true); });
        });

    }

    /// <summary>
    /// Toggles the player-planet layer. The first time it is shown after a Refresh, player planets
    /// are fetched; refreshPlayer then blocks further fetches until the next Refresh clears it.
    /// Hiding also resets the camera and narrows the field of view from 71 to 50. Name tags are
    /// visible only while players are hidden.
    /// </summary>
    void SetShow(bool show)
    {
        _bShow = show;

        _planetAnchor[_typeIndex[PlanetType.Player]].gameObject.SetActive(_bShow);

        if (show&&!refreshPlayer)
        {
            UpdateAreaMap(PlanetType.Player);
            refreshPlayer = true;
        }

        _btn_ShowPlayer.gameObject.SetActive(!_bShow);
        _btn_UnShowPlayer.gameObject.SetActive(_bShow);
        int EularAngles = 0;

        if (!show)
        {
            EularAngles = 1;
            foreach (var camera in _allCamera)
            {
                camera.fieldOfView = 50;
            }
            _cameraMove.SetDefaultPos();
            UpdateUIPosition();
        }
        else
        {
            foreach (var camera in _allCamera)
            {
                camera.fieldOfView = 71;
            }
            UpdateUIPosition();
        }

        foreach (var text in _3dtextList)
        {
            if (text.Value != null)
            {
                text.Value.Show(EularAngles == 1);
            }
        }
    }









    /// <summary>
    /// A switch into the Galaxy scene rebuilds the map for the player's current area; logout stops
    /// Update from handling touches.
    /// </summary>
    void InitEvnetListener()
    {

		EventCenter.Instance.SceneSwitch.AddListener ((string s1, string s2) => {

			if( s2 == "Galaxy" )
				Reset();
		});
		EventCenter.Instance.Logout.AddListener(()=>{

			_isActive = false;

		});
	}

	#endregion

	#region Button events

	#endregion

	#region IMonoBehaviour implementation

	public void Start()
	{
		_uiCanvas.worldCamera = GameSceneLoading.Instance._menuCamera;

		// The recharge button, if present, shows the player's gold and re-reads it on each
		// UpdateGold event.
		if(BtnRecharge)
		{
			BtnRecharge.onClick.AddListener(() =>
				{
					DialogManager.Show<_D_Pay>().OnShow(0);
				});
            
			Text money=BtnRecharge.GetComponentInChildren<Text>();
			if(money)
			{
				money.text=Uinfo.Instance.Player.Info.ugold+"";
				EventCenter.Instance.UpdateGold.AddListener(()=>{money.text=Uinfo.Instance.Player.Info.ugold+"";});
			}
		}

	}

	/// <summary>
	/// Buttons and the camera default are set up first, then event listeners; only after that is
	/// the object marked active and registered for per-frame Update.
	/// </summary>
	public void Awake()
	{
        SetButtonClick();
        _cameraMove.SetDefaultPos();
        InitEvnetListener();
        _isActive = true;

		JDBehaviourManager.RegisterUpdateBehaviour(this);
	}
    #endregion


    #region start

    /// <summary>
    /// Converts a grid position to scene space relative to the area center, offsets it by the
    /// anchor root, then projects it through the planet camera into canvas coordinates.
    /// </summary>
    void SetUIPosition( RectTransform rctTsm, Vector2 mapPos)
    {
        Vector2 pos = WorldPositionCul.WorldPosToScenePosBase(mapPos, _galaxyCenter, _unitSize, COS, COS);
        Vector3 Pos3D = new Vector3(pos.x, 0, pos.y);
        Pos3D = Pos3D + _anchorRoot.position;
        Vector3 tempv3 = WorldToUIPoint(_planetCamera, Pos3D);
        rctTsm.anchoredPosition3D = tempv3;   
    }

    /// <summary>
    /// Repositions every overlay after a camera move or focus change: the focus button, each name
    /// tag at its grid key, the player marker at the castle position, and any tracked attack arrow.
    /// The marker is switched on when this area is the player's area but is not switched off here;
    /// Refresh hides it.
    /// </summary>
    public void UpdateUIPosition()
    {
        if (_areaIndex == WorldPosition.Inst.GetPlayerAreaIndex())
        {
            _arrow_Me.gameObject.SetActive(true);
        }
        _btn_Focus.gameObject.SetActive( true);

        SetUIPosition(_btn_Focus.gameObject.GetComponent<RectTransform>(), _clickPos);

        foreach (var item in _3dtextList)
        {
            if (item.Value != null)
            {
                SetUIPosition(item.Value.gameObject.GetComponent<RectTransform>(), item.Key);
            }
        }

        Vector2 pos = WorldPositionCul.WorldPosToScenePosBase(WorldPositionCul.PlanetId_to_WorldPos(Uinfo.Instance.Player.Info.castle_id), _areaCenter, _unitSize, COS, COS);
        _arrow_Me.localPosition = new Vector3(pos.x, 0, pos.y);
        foreach (RectTransform tsm in _atkArrows.Keys)
        {
            SetUIPosition(tsm, _atkArrows[tsm]);
        }
    }

    /// <summary>
    /// Builds a player icon path from the state color (blue when the state is none of the three
    /// listed) and a size step from land level: 0–6 gives 1, 7–12 gives 2, 13–18 gives 3, and
    /// anything else, including negatives, gives 4. For example, Republic at level 13 yields the
    /// red_3 halo.
    /// </summary>
    private string GetPlanetIconName_player(ClassPlanet p)
    {
        string iconName = "PFB_world_circular_halo_blue_1";
        string color = "";
        switch (STATE_Utils.GetState(p.ustate))
        {
            case PLANET_STATE.Empire:
                color = "green";
                break;
            case PLANET_STATE.Republic:
                color = "red";
                break;
            case PLANET_STATE.Union:
                color = "blue";
                break;
            default:
                color = "blue";
                break;
        }
        string scale = "";
        if (p.land_lv >= 0 && p.land_lv <= 6)
        {
            scale = "1";
        }
        else if (p.land_lv > 6 && p.land_lv <= 12)
        {
            scale = "2";
        }
        else if (p.land_lv > 12 && p.land_lv <= 18)
        {
            scale = "3";
        }
        else
        {
            scale = "4";
        }

        iconName = string.Format("Planets/MiniImg/PFB_world_circular_halo_{0}_{1}", color, scale);

        return iconName;
    }

    /// <summary>
    /// For the Huang type this returns one fixed asset regardless of state. Otherwise the detailed
    /// NPC type picks level 4 (Du), 3 (Zhou or Ming), 2 (Jun) or 1, combined with the state color,
    /// which is purple when no state matches.
    /// </summary>
    private string GetPlanetIconName_npc(ClassPlanet p)
    {
        string iconName = "";
        string color = "purple";
        int scale = 1;

        switch (STATE_Utils.GetState(p.ustate))
        {
            case PLANET_STATE.Empire:
                color = "green";
                break;
            case PLANET_STATE.Republic:
                color = "red";
                break;
            case PLANET_STATE.Union:
                color = "blue";
                break;
        }

        PlanetType type = PlanetTypeID.GetNpcPlanetType_Detail(p.land_type, p.land_lv);
        if (type == PlanetType.NPC_Huang)
            return "Planets/forces_nebula_lv5_top";

        if (type == PlanetType.NPC_Du)
        {
            scale = 4;
        }
        else if (type == PlanetType.NPC_Zhou || type == PlanetType.NPC_Ming)
        {
            scale = 3;
        }
        else if (type == PlanetType.NPC_Jun)
        {
            scale = 2;
        }
        else
        {
            scale = 1;
        }

        iconName = string.Format("Planets/forces_nebula_lv{0}_{1}", scale, color);

        return iconName;
    }

    /// <summary>
    /// Clones the hidden template tag under the same parent. A negative time is passed through
    /// unchanged; otherwise the remaining seconds are added to the current server timestamp, so 300
    /// becomes now plus 300.
    /// </summary>
    void AddNameText(Vector2 pos, string name, int time)
    {
        _Galaxy_NameTag tsm = GameObject.Instantiate(_planetName0).GetComponent<_Galaxy_NameTag>();
        tsm.gameObject.SetActive(true);

        tsm.transform.SetParent(_planetName0.transform.parent, false);
        if (time < 0)
        {
            tsm.SetInfo(name, time);
        }
        else
        {
            tsm.SetInfo(name, time + (int)TimeManager.ServerTimestamp);
        }

       
        // Throws if a tag already exists at this position, so positions must be unique within one
        // NPC rebuild.
        _3dtextList.Add(pos, tsm);
    }

    /// <summary>
    /// Both centers are set from the area's center planet, shifted half a cell on each axis, and
    /// every icon in this call is placed relative to it. An NPC load first destroys all name tags,
    /// since they are rebuilt one per NPC planet.
    /// </summary>
    void AddPlanet(List<ClassPlanet> _npcList, PlanetType planetType)
    {
        Vector2 pos;
        GameObject tsm;
        Vector2 areaCenter = WorldPositionCul.PlanetId_to_WorldPos(WorldUtils.GetAreaCenterPlanetId(_areaIndex)) + Vector2.one * 0.5f;
        _areaCenter = areaCenter;
        _galaxyCenter = areaCenter;
        Transform template;
        if (planetType == PlanetType.NPC)
        {
            foreach (KeyValuePair<Vector2, _Galaxy_NameTag> txt in _3dtextList)
            {
                GameObject.Destroy(txt.Value.gameObject);
            }
            _3dtextList = new Dictionary<Vector2, _Galaxy_NameTag>();
        }
        foreach (ClassPlanet data in _npcList)
        {
            string templateName = "";
            if (planetType == PlanetType.Player)
            {
                templateName = GetPlanetIconName_player(data);
            }
            else if (planetType == PlanetType.NPC)
            {

                data.planet_name = Cfg.CastleName.GetPlanetName(data.pos_x, data.pos_y);
                templateName = GetPlanetIconName_npc(data);
            }
            // Each icon is instantiated from the asset path chosen above and placed on the grid
            // plane under the anchor for its type.
            tsm = (GameObject.Instantiate(JDResources.Load<GameObject>(templateName)));
            pos = WorldPositionCul.WorldPosToScenePosBase(new Vector2(data.pos_x, data.pos_y), areaCenter, _unitSize, COS, COS);

            tsm.transform.SetParent(_planetAnchor[_typeIndex[planetType]]);
            tsm.transform.localPosition = new Vector3(pos.x, 0, pos.y);

            if (planetType == PlanetType.NPC)
            {
                SetShow(_bShow);
                AddNameText(new Vector2(data.pos_x, data.pos_y), data.planet_name, data.produce_left_ts);

                if (data.in_protect > 0)
                {
                    GameObject protectImg = (GameObject.Instantiate(JDResources.Load<GameObject>("Planets/PFB_world_Regional_map_shield")));
                    protectImg.transform.SetParent(tsm.transform);
                    protectImg.transform.localPosition = Vector3.zero;
                }



                // atk_states is a comma-separated list of state numbers that index the arrow color
                // table; a non-integer or a value outside 0–3 throws. The slot counter stops at 2,
                // so a fourth arrow reuses the third slot's offset. For "1,3", a green arrow takes
                // slot 0 and a red one slot 1.
                if (data.atk_states != null && !string.IsNullOrEmpty(data.atk_states))
                {
                    int ownerState = 0;
                    int count = 0;
                    foreach (string state in data.atk_states.Split(','))
                    {
                        ownerState = int.Parse(state);
                        template = (GameObject.Instantiate(JDResources.Load<GameObject>("PFB_arrow_" + _state_color_name[ownerState]))).transform;

                        // The arrow is positioned while parented to the anchor, so the offset is
                        // in anchor space, and then moved under the planet. Dividing 10 by the
                        // planet's scale keeps the arrow's effective size at 10; for example, it
                        // gets 5 under a planet scaled to 2.
                        template.SetParent(tsm.transform.parent);
                        template.localPosition = _posOffset[count] * 0.8f + tsm.transform.localPosition;
                        template.SetParent(tsm.transform);
                        template.localScale = Vector3.one * 10 / tsm.transform.localScale.x;
                        template.localRotation = Quaternion.Euler(_rotaOffset[count]);
                        template.gameObject.layer = 23;
                        count = Math.Min(2, count + 1);

                    }
                }
            }
            else if (planetType == PlanetType.Player)
            {
                // Player icons are drawn at half their prefab scale.
                float scale = 0.5f;
                tsm.transform.localScale = tsm.transform.localScale * scale;
            }
        }

        // Overlays are re-projected once after all icons exist, and the show state is re-applied
        // so new name tags follow the current player toggle.
        UpdateUIPosition();
        SetShow(_bShow);
    }

    /// <summary>
    /// An NPC load first destroys the tracked attack arrows. The request sends the area index and
    /// the type's id. The reply replaces _npcList and builds the icons, then focuses the player's
    /// position if it lies in this area, or else the area center.
    /// </summary>
    void UpdateAreaMap(PlanetType planetType)
    {
        if (planetType == PlanetType.NPC)
        {
            foreach (Transform tsm in _atkArrows.Keys)
            {
                GameObject.Destroy(tsm.gameObject);
            }
            _atkArrows.Clear();
        }

        Rpc.Send<List<ClassPlanet>>("getAreaMap", Json.ToJsonString(new object[] { _areaIndex, PlanetTypeID.GetTypeID(planetType) }), delegate (List<ClassPlanet> data)
        {

            _npcList = data;
            AddPlanet(_npcList, planetType);

            if (_areaIndex == WorldPositionCul.GetAreaIndex(WorldPosition.Inst.Position()))
            {
                SetFocus(WorldPosition.Inst.Position());
            }
            else
            {
                SetFocus(WorldPositionCul.PlanetId_to_WorldPos(WorldUtils.GetAreaCenterPlanetId(_areaIndex)));
            }
        }, true, false, 0);
    }



    /// <summary>
    /// Destroys every child under both anchors, walking from the last index down, and resets the
    /// camera.
    /// </summary>
    void CleanUp()
    {
        foreach (Transform tsm in _planetAnchor)
        {
            for (int k = tsm.childCount - 1; k >= 0; k--)
            {
                GameObject.Destroy(tsm.GetChild(k).gameObject);
            }

        }

        _cameraMove.ResetToDefaultPos();
    }

    /// <summary>
    /// Clamps each axis to within 49 cells of the area center before storing the position and
    /// re-projecting. With center (100.5, 200.5), the point (160, 190) becomes (149.5, 190).
    /// </summary>
    public void SetFocus(Vector2 pos)
    {
        pos.x = Mathf.Max(_galaxyCenter.x - 49, Math.Min(_galaxyCenter.x + 49, pos.x));
        pos.y = Mathf.Max(_galaxyCenter.y - 49, Math.Min(_galaxyCenter.y + 49, pos.y));
        _clickPos = pos;
        UpdateUIPosition();
    }

    /// <summary>
    /// Rebuilds everything for an area: clears icons, sets the title, starts the asynchronous NPC
    /// load and re-arms the one-time player fetch. The universe button appears only at map step 50
    /// or more. Below that the locked button appears instead, with a fixed message at 40–49 and a
    /// message naming the area under 40.
    /// </summary>
    public void Refresh(int areaIndex)
    {
        CleanUp();

        _areaIndex = areaIndex;

        _txt_Galaxy.text = Cfg.CastleName.GetAreaName(_areaIndex);

        UpdateAreaMap(PlanetType.NPC);
        refreshPlayer = false;

        _anchorRoot.gameObject.SetActive(true);
        _arrow_Me.gameObject.SetActive(false);
        _btn_Focus.gameObject.SetActive(false);


        _btn_Universe.gameObject.SetActive(false);
        _btn_UniverseUnlock.gameObject.SetActive(false);

        int mapStep = WorldUtils.Inst.GetMapStep();

        if (mapStep >= 50)
        {
            _btn_Universe.gameObject.SetActive(true);
        }
        else if (mapStep >= 40)
        {
            _btn_UniverseUnlock.gameObject.SetActive(true);
            _str_UniverseUnlock = Lang.Get("击败海盗联队后开启宇宙!");
        }
        else
        {
            _btn_UniverseUnlock.gameObject.SetActive(true);
            _str_UniverseUnlock = string.Format(Lang.Get("攻占{0}后开启宇宙!"), Cfg.CastleName.GetAreaName(_areaIndex));
        }
    }

    /// <summary>
    /// Rebuilds for the area containing the player's position and focuses that position at once;
    /// the focus is set again when the NPC reply arrives.
    /// </summary>
    void Reset()
    {
        Refresh(WorldPositionCul.GetAreaIndex(WorldPosition.Inst.Position()));
        SetFocus(WorldPosition.Inst.Position());
    }
    #endregion

    #region Click event
    bool _touching = false;
    Vector2 moveDistance;
    Vector3 lastTouchPos;

    public GameObject gameObject
    {
        get
        {
            return Map.gameObject;
        }
    }

    /// <summary>
    /// Starts tracking total pointer travel for the tap check.
    /// </summary>
    void OnTouchDown()
    {
        lastTouchPos = Input.mousePosition;
        moveDistance = Vector2.zero;
    }

    void OnTouchMove()
    {
        // Accumulates absolute travel per axis, so back-and-forth motion still counts: 15 px right
        // then 10 px left adds 25.
        moveDistance.x += Mathf.Abs(lastTouchPos.x - Input.mousePosition.x);
        moveDistance.y += Mathf.Abs(lastTouchPos.y - Input.mousePosition.y);
        lastTouchPos = Input.mousePosition;
    }

    void OnTouchUp()
    {
        // A release counts as a tap only when travel stays under 20 px on both axes, and only a
        // tap picks a point.
        if (moveDistance.x < 20 && moveDistance.y < 20)
        {
            CheckRayHit();
        }
    }

    /// <summary>
    /// Ignored when the pointer is over UI; otherwise the ray from the planet camera must hit a
    /// collider to move the focus.
    /// </summary>
    void CheckRayHit()
    {
        if (!GLobal.IsTouchOnUI())
        {
            Ray ray = _planetCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // The hit point's x and z, relative to the anchor root, form the ground plane, and are
                // converted back to world coordinates with the same center and scale used to place planets.
                Vector3 localHit = hit.point - _anchorRoot.position;
                SetFocus(WorldPositionCul.LocalPosToWorldPos_Base(new Vector2() { x = localHit.x, y = localHit.z }, _galaxyCenter, _unitSize, COS, COS));
            }
        }
    }

    #endregion

    #region uitil
    /// <summary>
    /// The screen point is re-centered on the middle of the screen, then scaled to the UI rect.
    /// With a 1920×1080 screen, a 1280×720 rect and screen point (1440, 540), it becomes (480, 0)
    /// and then (320, 0). Depth is dropped.
    /// </summary>
    public Vector3 WorldToUIPoint(Camera camera, Vector3 position)
    {

        Vector3 tempv3 = camera.WorldToScreenPoint(position);
        tempv3.x -= Screen.width / 2;
        tempv3.y -= Screen.height / 2;
        tempv3.x = tempv3.x * _UIrect.width / Screen.width;
        tempv3.y = tempv3.y * _UIrect.height / Screen.height;
        tempv3.z = 0;
        return tempv3;

    }
    #endregion


    #region update
    static UnityAction bgs,bgt;
    /// <summary>
    /// Runs each frame once registered. A press or release over UI is ignored, and moves are
    /// tracked only between a press and a release.
    /// </summary>
    public void Update()
    {
		if (_isActive)
		{
			if (Input.GetMouseButtonDown(0) && !GLobal.IsTouchOnUI())
			{
				OnTouchDown();
				_touching = true;
			}
			else if (Input.GetMouseButtonUp(0) && !GLobal.IsTouchOnUI())
			{
				OnTouchUp();
				_touching = false;
			}
			else if (_touching && !GLobal.IsTouchOnUI())
			{
				OnTouchMove();
			}
		}
    }

    /// <summary>
    /// Cleared by each Refresh; set once player planets have been requested for the current area.
    /// </summary>
    bool refreshPlayer;
    #endregion
}
