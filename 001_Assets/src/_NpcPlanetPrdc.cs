/*
 * Shows two world-map panels for a selected planet. _NpcPlanetPrdc asks the server for a conquered
 * NPC planet's production times, then counts down to the ready time each frame, swapping harvest
 * buttons and filling a progress slider. _PlanetWar_mod copies one template row into three
 * _PlanetWar_item rows, fetches the battles at a planet position and lays out up to three of them.
 * Each row shows attacker, defender, soldier counts and time left, and closes the owning dialog
 * through the module. Each Init method must run before SetInfo or SetPlanetInfo, because Init
 * looks up every UI reference.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// UI references come from InitUI. SetInfo and its RPC reply fill _planet, _planetDetail and both
/// timestamps, which Update and the harvest buttons then read.
/// </summary>
public class _NpcPlanetPrdc : IUpdate
{
    public GameObject gameObject
    {
        get { return UI.gameObject; }
    }

    ObjectGroup UI;
    /// <summary>
    /// Index 0 is the early-harvest button shown near the end of production, and index 1 is shown
    /// once production is over. Both open the same harvest dialog.
    /// </summary>
    Button[] _btnNpcHarvest;
    /// <summary>
    /// Wired to the same dialog as _btnNpcHarvest, but UpdateTime never changes whether these two
    /// are shown.
    /// </summary>
    Button[] _btnNpcHarvest_buttom;

    Text _txtPrdcTime;
    Text _txtPrdcEnd;
    Slider _sliderTime;
    Transform _tagBuff;
    Text _textBuff;


    P_WorldUnitInfo _planet;
    P_NpcPlanetParams _planetDetail;
    /// <summary>
    /// _prdcTs is the server timestamp when production is ready and _startTs is when it began.
    /// Their difference is the full span the slider measures against.
    /// </summary>
    long _prdcTs;
    long _startTs;

    public void Update()
    {
        UpdateTime();
    }

    /// <summary>
    /// Gates UpdateTime. It stays false until an RPC reply arrives and HideAll sets it back to
    /// false, so the countdown stays idle while the panel is hidden.
    /// </summary>
    bool _enableUpdate;
    /// <summary>
    /// Must be called once before SetInfo. It finds child components by name in the group, then
    /// calls Awake, which registers this instance for per-frame Update.
    /// </summary>
    public void InitUI(ObjectGroup a)
    {
        UI = a;
        _btnNpcHarvest = new Button[2];
        _btnNpcHarvest_buttom = new Button[2];
        _btnNpcHarvest[0] = UI.Get<Button>("Button_NpcHarvest0");
        _btnNpcHarvest[1] = UI.Get<Button>("Button_NpcHarvest");

        _btnNpcHarvest_buttom[0] = UI.Get<Button>("_btnNpcHarvest_buttom0");
        _btnNpcHarvest_buttom[1] = UI.Get<Button>("_btnNpcHarvest_buttom");

        _txtPrdcTime = UI.Get<Text>("Text_PrdcTime");
        _txtPrdcEnd = UI.Get<Text>("Text_PrdcEnd");
        _sliderTime = UI.Get<Slider>("Slider");
        _tagBuff = UI.Get<Transform>("_TagBuff");
        _textBuff = UI.Get<Text>("_TextBuff");

        Awake();
    }
    void Awake()
    {
        _textBuff.text = Lang.Get("翻倍活动");
        // Update runs every frame from here on, so _enableUpdate is the only thing keeping it
        // idle.
        JDBehaviourManager.RegisterUpdateBehaviour(this); 
        foreach (var item in _btnNpcHarvest)
        {
            // The handlers read _planet and _planetDetail when clicked, so they pass whatever the
            // latest SetInfo stored.
            item.onClick.AddListener(() =>
            {
                DialogManager.Show<_D_Top_Planet_Harvest>().OnShow(_planet, _planetDetail);
            });
        }
        foreach (var item in _btnNpcHarvest_buttom)
        {
            item.onClick.AddListener(() =>
            {
                DialogManager.Show<_D_Top_Planet_Harvest>().OnShow(_planet, _planetDetail);
            });
        }
    }
    void UpdateTime()
    {
        if (!_enableUpdate) return;

        // Seconds left until ready, measured against the server clock.
        int left = (int)(_prdcTs - TimeManager.ServerTimestamp);
        if (left >= 0)
        {
            _txtPrdcEnd.gameObject.SetActive(false);
            _txtPrdcTime.gameObject.SetActive(true);
            _txtPrdcTime.text = string.Format("{0} {1}", Lang.Get("生产中"), WorldUtils.CountTime_HMS(left));
            // Early harvest appears only in the last 1800 seconds. For example, left = 2000 keeps
            // it hidden and left = 1500 shows it.
            if (left <= 1800)
                _btnNpcHarvest[0].gameObject.SetActive(true);
            else
                _btnNpcHarvest[0].gameObject.SetActive(false);
            _btnNpcHarvest[1].gameObject.SetActive(false);
            // The slider shows the elapsed percentage. With a span of 3600 and left 900, it gets
            // 100 - 100 * 0.25 = 75. Mathf.Max keeps the divisor at least 1 when both timestamps
            // are equal.
            _sliderTime.value = 100 - 100 * (float)(left / Mathf.Max(1.0f, (_prdcTs - _startTs)));
        }
        else
        {
            // Production is over, so show the end label and the regular harvest button and fill
            // the slider.
            _txtPrdcEnd.gameObject.SetActive(true);
            _txtPrdcTime.gameObject.SetActive(false);
            _btnNpcHarvest[0].gameObject.SetActive(false);
            _btnNpcHarvest[1].gameObject.SetActive(true);
            _sliderTime.value = 100;
        }
    }
    public void HideAll()
    {
        gameObject.SetActive(false);
        _enableUpdate = false;
    }
    void RefreshUI()
    {
        UpdateTime();
    }
    /// <summary>
    /// Hides the panel unless the planet has a conqueror (cqr_uid not 0) and is an NPC type.
    /// Otherwise it requests the castle info and shows the panel only when the reply arrives.
    /// </summary>
    public void SetInfo(P_WorldUnitInfo _planetInfo)
    {
        _planet = _planetInfo;

        if (_planet.cqr_uid == 0 || PlanetTypeID.GetPlanetType(_planet.land_type) != PlanetType.NPC)
        {
            HideAll(); return;
        }
        // The reply replaces _planetDetail and both timestamps. RefreshUI then draws the countdown
        // at once instead of waiting for the next frame.
        Rpc.Send<P_NpcPlanetParams>("getCastleInfo", Json.ToJsonString(_planet.planet_id), (P_NpcPlanetParams data) =>
        {
            gameObject.SetActive(true);
            _enableUpdate = true;
            _planetDetail = data;

            _prdcTs = _planetDetail.ready_ts;
            _startTs = _planetDetail.start_ts;
            RefreshUI();
        }, true);

        // Runs only for planets that passed the check above, and sets the bonus tag without
        // waiting for the RPC reply.
        if (ActivityManager.Instance.IsActDuration(Act.PlanetGen))
        {
            _tagBuff.gameObject.SetActive(true);
        }
        else
        {
            _tagBuff.gameObject.SetActive(false);
        }
    }
}
/// <summary>
/// One row of the battle list. _PlanetWar_mod passes itself in so the row's buttons can close the
/// enclosing dialog.
/// </summary>
public class _PlanetWar_item : IUpdate
{
    public GameObject gameObject
    {
        get { return UI.gameObject; }
    }
    #region unity组件
    [SerializeField]
    private Button _btnEngage;
    [SerializeField]
    private Button _btnCallBackup;
    [SerializeField]
    private Button _btnReturn;
    [SerializeField]
    private Image _state1;
    [SerializeField]
    private Image _state2;
    [SerializeField]
    private Button _playerBtn1;
    [SerializeField]
    private Button _playerBtn2;
    [SerializeField]
    private Text _playerInfo1;
    [SerializeField]
    private Text _playerInfo2;
    [SerializeField]
    private Text _SoldierNum1;
    [SerializeField]
    private Text _SoldierNum2;
    [SerializeField]
    private Text _timeInfo;
    #endregion

    [SerializeField]
    private _PlanetWar_mod _mainDialog;
    private P_PlanetWarInfo _actionInfo;
    private P_WorldUnitInfo _targetInfo;
    /// <summary>
    /// Battle end timestamp. While it is positive, Update refreshes the time label every frame.
    /// </summary>
    private int _endTs;
	private ObjectGroup UI;
	/// <summary>
	/// The engage button's prefab sprite, captured in SetButtonClick and used as the fallback for
	/// SetAtkButtonSprite.
	/// </summary>
	private Sprite _defaultS_Engage;
    /// <summary>
    /// Snapshot of the player's fleet actions taken in SetInfo. The return button acts on its first
    /// entry.
    /// </summary>
    private List<P_FleetAction_common> _fleets;

    public void Init(_PlanetWar_mod main,ObjectGroup obj)
	{
        _mainDialog = main;
		UI = obj;
        _btnEngage = obj.Get<Button>("_btnEngage");
        _btnCallBackup = obj.Get<Button>("_btnCallBackup");
        _btnReturn = obj.Get<Button>("_btnReturn");

        _playerBtn1 = obj.Get<Button>("_playerBtn1");
        _playerBtn2 = obj.Get<Button>("_playerBtn2");

        _state1 = obj.Get<Image>("_state1");
        _state2 = obj.Get<Image>("_state2");

        // The two player-name labels are Text components on the player buttons themselves.
        _playerInfo1 = _playerBtn1.GetComponent<Text>();
        _playerInfo2 = _playerBtn2.GetComponent<Text>();

        _SoldierNum1 = obj.Get<Text>("_SoldierNum1");
        _SoldierNum2 = obj.Get<Text>("_SoldierNum2");

        _timeInfo = obj.Get<Text>("_timeInfo");

        SetButtonClick();
        JDBehaviourManager.RegisterUpdateBehaviour(this);
    }

	/// <summary>
	/// Runs the fleet alert check, then opens the fleet action dialog for this battle's gtid and
	/// end time and closes the list. land_type 10001 takes the player-war dialog after a second
	/// alert check, and any other value takes the planet-war dialog.
	/// </summary>
	void Engage()
    {
        WorldFleetInfo.Inst.CheckFleet_Alert(_targetInfo, () => {
            if (_actionInfo.land_type == 10001) {
				WorldFleetInfo.Inst.CheckFleet_Alert(_targetInfo,()=>{
					DialogManager.Show<_D_FleetAction_base>().OnShowPlayerWar(_mainDialog.GetPlanetInfo(), _actionInfo.gtid, _actionInfo.end_ts);
					_mainDialog.Close();
				});
			} else {
				DialogManager.Show<_D_FleetAction_base>().OnShowPlanetWar(_mainDialog.GetPlanetInfo(),_actionInfo.gtid, _actionInfo.end_ts);
				_mainDialog.Close();
			}
		}, null, false, true);
    }
    void ShowTime()
    {
        _timeInfo.text = WorldUtils.getLastTime(_endTs);
    }
    /// <summary>
    /// Sets the first labels from the war record. The map lookup in SetInfo may later overwrite
    /// both names.
    /// </summary>
    void ShowUI()
    {
        _playerInfo1.text = string.Format("[{0}]{1}", GameText.GetStateNameAbbr(_actionInfo.state), _actionInfo.tname);
        _playerInfo2.text = string.Format("[{0}]{1}", GameText.GetStateNameAbbr(_actionInfo.def_state), _targetInfo.planet_name2);

        _SoldierNum1.text = GLobal.NumFormat((long)_actionInfo.atk_soldier);
        _SoldierNum2.text = GLobal.NumFormat((long)_actionInfo.def_soldier);

        ShowTime();
    }
    public void Show()
    {
        UI.gameObject.SetActive(true);
    }
    public void Hide()
    {
        UI.gameObject.SetActive(false);
    }
    /// <summary>
    /// Places the row at x = 5 and the given y, which comes from _PlanetWar_mod.indexList.
    /// </summary>
    public void SetY(float Y)
    {
        UI.gameObject.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(5, Y);
    }
    /// <summary>
    /// Return is always hidden here. Engage appears only when the planet isn't the player's own
    /// castle. Call Backup appears for player-type land when the player conquered the planet or the
    /// attack started from the player's castle.
    /// </summary>
    public void SetInfo(P_PlanetWarInfo p, P_WorldUnitInfo planet)
    {
        JDDebug.Dump(p, "WarInfo");
        JDDebug.Dump(planet, "planetInfo");
        _state1.sprite = WorldUtils.GetStateIconMini(p.state);
        _state2.sprite = WorldUtils.GetStateIconMini(p.def_state);

        this._actionInfo = p;
        this._targetInfo = planet;
        this._endTs = _actionInfo.end_ts;
        ShowUI();
		int[] pos = { p.ori_pos, p.aim_pos };
		_btnEngage.gameObject.SetActive(false);
		_btnReturn.gameObject.SetActive(false);
		Button btn = null;
		if(planet.planet_id!=Uinfo.Instance.Player.Info.castle_id){
			//只有打集结的流程走这个判断 加入集结
			btn = _btnEngage;
		}
		_fleets = WorldFleetInfo.Inst.GetPlayerFleetAction();
		if(btn != null){
			btn.gameObject.SetActive(true);
		}
		//集结叫救兵条件：planet是本人造的 或者此次攻击是我发起的
		if(PlanetTypeID.GetPlanetType(p.land_type) == PlanetType.Player
			&& (planet.cqr_uid == User.Uid || p.ori_pos == Uinfo.Instance.Player.Info.castle_id)){
			// With both buttons shown, Engage sits at x 150 and Call Backup at x -150. A single
			// button is centred at x 0, and all sit at y -108.
			_btnCallBackup.gameObject.SetActive(true);
			if(btn != null){
				//两个按钮的显示
				btn.transform.localPosition = new Vector3(150,-108,0);
				_btnCallBackup.transform.localPosition = new Vector3(-150,-108,0);
			}else{
				_btnCallBackup.transform.localPosition = new Vector3(0,-108,0);
			}
		}else{
			if(btn != null){
				btn.transform.localPosition = new Vector3(0,-108,0);
			}
			_btnCallBackup.gameObject.SetActive(false);
		}
		// The engage sprite shows whether a fleet is free, falling back to the prefab sprite.
		WorldUtils.SetAtkButtonSprite(_btnEngage, WorldFleetInfo.Inst.CheckFleetFree(), _defaultS_Engage);
        // Looks up both end positions on the map and replaces the labels with localized attacker
        // and defender names. Entries that match neither position are ignored.
        WorldNetwork.Inst.getLocalMapByPos(pos, false, (res, action) =>
        {
            for (int i = 0; i < res.Count; i++)
            {
                if (res[i].planet_id == p.ori_pos)
                {
					_playerInfo1.text = string.Format(Lang.Get("[攻]{0}"), res[i].planet_name2);
                }
                else if (res[i].planet_id == p.aim_pos)
                {
					_playerInfo2.text = string.Format(Lang.Get("[守]{0}"), res[i].planet_name2);
                }
            }
        });
    }
    #region 按钮逻辑
    /// <summary>
    /// Called once, from Init.
    /// </summary>
    public void SetButtonClick()
    {
        _btnEngage.onClick.AddListener(Engage);
        _btnCallBackup.onClick.AddListener(() =>
        {
            DialogManager.Show<_D_Tips_CallBackup>().OnShow(_actionInfo);
            _mainDialog.Close();
        });
        _btnReturn.onClick.AddListener(() =>
        {
            WorldFleetInfo.Return(_fleets[0],()=>{
                _mainDialog.Close();
            });
        });
		// Captured before any SetInfo changes the sprite, so it holds the prefab image.
		_defaultS_Engage = _btnEngage.image.sprite;
		_btnEngage.gameObject.GetComponentInChildren<Text>().text = Lang.Get("加入战役");
        // Each player button passes the attacker or defender position to SetNextTargetPos, then
        // closes the dialog.
        _playerBtn1.onClick.AddListener(() =>
        {
            WorldTrigger.Inst.SetNextTargetPos(_actionInfo.ori_pos);
            _mainDialog.Close();
        });
        _playerBtn2.onClick.AddListener(() =>
        {
            WorldTrigger.Inst.SetNextTargetPos(_actionInfo.aim_pos);
            _mainDialog.Close();
        });
    }
    #endregion

    #region update
    public void Update()
    {
        if (_endTs > 0)
        {
            ShowTime();
        }
    }
    #endregion
}
public class _PlanetWar_mod
{
    [SerializeField]
    private _D_JoinBattle _mainDialog;
    private ObjectGroup UI;
    [SerializeField]
    private _PlanetWar_item[] _warItems;
    private P_WorldUnitInfo _planetInfo;
    private List<P_PlanetWarInfo> _planetWars;
    /// <summary>
    /// Row y positions indexed by visible row count minus one: one row sits at 0, two at 224 and
    /// -164, three at 388, 0 and -388.
    /// </summary>
    int[][] indexList = { new int[] { 0 }, new int[] { 224, -164 }, new int[] { 388, 0, -388 } };
    /// <summary>
    /// Copies the _warItem template three times under Main. The template itself is never filled.
    /// </summary>
    public void Init(_D_JoinBattle mainDialog,ObjectGroup obj)
    {
        _mainDialog = mainDialog;
        this.UI = obj;
        var item = UI.Get<Transform>("_warItem").gameObject;
        _warItems = new _PlanetWar_item[3];
        for (int i = 0; i < 3; i++)
        {
            var newItem = GameObject.Instantiate(item);//初始化3个item;
            newItem.name = "warItem";
            newItem.transform.SetParent(UI.Get<Transform>("Main"), false);

            _warItems[i] = new _PlanetWar_item();
            _warItems[i].Init(this, newItem.GetComponent<ObjectGroup>());
        }
    }
    public P_WorldUnitInfo GetPlanetInfo()
    {
        return _planetInfo;
    }
    public void SetPlanetInfo(P_WorldUnitInfo p)
    {
        _planetInfo = p;
        RefreshAll();
    }
    public void Close()
    {
        _mainDialog.Close();
    }
    void InitUI()
    {

    }
    void Awake()
    {
        InitUI();
    }
    void Start()
    {
        
    }
	/// <summary>
	/// 通过星球坐标查询星球作战信息
	/// </summary>
	/// <param name="cid"></param>
	/// <param name="callback"></param>
	/// <param name="callback_false"></param>
    public static void getNwInfoByCid(int cid, System.Action<List<P_PlanetWarInfo>> callback,
    System.Action callback_false)
	{
		// Translates each planet_name in place before passing the list to callback.
		Rpc.Send<List<P_PlanetWarInfo>>("getGroupInfoDetailByPos",Json.ToJsonString(cid),data => 
		{
            foreach (var item in data)
            {
                item.planet_name = Lang.TranslateJsonString(item.planet_name);
            }
            callback(data);
        }, true);
	}
    void ShowUIList()
    {
        // Example: with 5 battles, layoutCount is 3 and the rows use 388, 0 and -388. Battles past
        // the third are not shown because only three rows exist. With zero battles every row is
        // hidden and indexList is never read.
        int layoutCount = Mathf.Min(_planetWars.Count, indexList.Length);
        for (int i = 0; i < _warItems.Length; i++)
        {
            _PlanetWar_item _item = _warItems[i];
            if (i < _planetWars.Count)
            {
                _item.Show();
                _item.SetY(indexList[layoutCount - 1][i]);
                _item.SetInfo(_planetWars[i], _planetInfo);
            }
            else
            {
                _item.Hide();
            }
        }
    }
    public void RefreshAll()
    {
        // Hides every row first so old entries don't stay visible while the request is pending.
        for (int i = 0; i < _warItems.Length; i++)
        {
            _warItems[i].Hide();
        }
        getNwInfoByCid(_planetInfo.planet_id, (_warList) =>
        {
            _planetWars = _warList;
            ShowUIList();
        }, () =>
        {
            _mainDialog.Close();
        });
    }
    void Update()
    {
        
    }
}
