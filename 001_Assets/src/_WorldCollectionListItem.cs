/*
 * Shows one row of the world list, either a bookmarked planet or a resource field, and drives its
 * buttons. SetCollectionInfo stores the unit and the owning dialog, then calls RefreshCollectionUI
 * (which also handles empty land) or RefreshUI. RefreshUI fills the name, position and status text
 * by planet type, and for NPC and resource planets it sends RPCs whose replies fill _npcDetail or
 * _resInfo. Update, registered in OnCreate, redraws the countdown or mining text from those
 * replies each frame. The buttons jump to the planet, remove the bookmark, or give up a mined
 * field after a confirmation, and each reopens a tab of the owning dialog.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class _WorldCollectionListItem : ListItem, IUpdate
{
    P_WorldUnitInfo_sim _collection;
    [SerializeField]
    private Text _nameText;
    [SerializeField]
    private Text _posText;
    [SerializeField]
    private Text _reachTimeText;
    [SerializeField]
    private Button _btnGoto;

    [SerializeField]
    private Button _unDoCollection;

    [SerializeField]
    private Image _iconPlanet;
    
    [SerializeField]
    private Button _btnCallResBack;

    ObjectGroup UI;
    [SerializeField]
    _D_World_Collection _main;

    /// <summary>
    /// The player's own ustate, read once in OnCreate; RefreshUI compares it with an NPC planet's
    /// ustate to decide whether the planet can be collected.
    /// </summary>
    int _ustate;

    /// <summary>
    /// Set only when an NPC detail reply for the current unit arrives, and cleared by every
    /// RefreshUI, so Update pauses the NPC countdown until fresh data comes.
    /// </summary>
    bool _enableUpdate;

    P_NpcPlanetParams _npcDetail;

    /// <summary>
    /// Reply of getResCollectInfo; it stays null until that reply arrives, which keeps Update from
    /// drawing mining progress.
    /// </summary>
    P_ResHarvest _resInfo;
    public void SetCollectionInfo(P_WorldUnitInfo_sim info, _D_World_Collection main,bool isCollection=false)
    {
        _collection = info;
        _main = main;
        _iconPlanet.sprite = WorldUtils.GetPlanetIcon(_collection);
        _iconPlanet.gameObject.SetActive(true);
        if (isCollection)
        {
            RefreshCollectionUI();
        }
        else
        {
            RefreshUI();
        }
    }

    public P_WorldUnitInfo_sim GetCollectionInfo()
    {
        return _collection;
    }

    void GotoPos()
    {
       // Switches to the World scene if needed and closes all dialogs before asking the owning
       // dialog to move to the planet.
       if( _GameSceneManager.Instance.CurrentScene.Name != "World")
		{
			_GameSceneManager.Instance.SwitchScene("World");
		}
		DialogManager.CloseAllDialog();
        _main.GotoPos(_collection.planet_id);
    }
    public override void OnCreate()
    {
        // Controls are looked up by name; the undo and call-back buttons may be absent in some row
        // layouts, hence the null checks below.
        UI = ObjectGroup.AddOrGet(this.gameObject);
        _nameText = UI.Text("__TextName");
        _posText = UI.Text("__TextPos");
        _reachTimeText = UI.Text("__TextTime");
        _btnGoto = UI.Button("__BtnGoto");

        _unDoCollection = UI.Button("__BtnUndo");
        _iconPlanet = UI.Image("__IconPlanet");
        _btnCallResBack = UI.Button("__BtnCallResBack");

        _ustate=Uinfo.Instance.Player.Info.ustate;
        _btnGoto.onClick.AddListener(GotoPos);
        if (_unDoCollection != null)
        {
            _unDoCollection.onClick.AddListener(() =>
            {
                // Once the server removes the bookmark, a message shows the coordinates and the
                // collection tab is shown again.
                Uinfo.Instance.MapSearch.RemoveCollection(_collection.planet_id,()=> {
                    MessageManager.Show(Lang.Get("已将{0}取消收藏"), WorldPositionCul.PlanetId_to_WorldPos_String(_collection.planet_id));
                    _main.OnShow((int)_D_World_Collection.CollectChildPan.collection);
                });
            });
        }
        if (_btnCallResBack != null)
        {
            _btnCallResBack.onClick.AddListener(CallBackRes);
        }
        // Registers this row so that Update is called every frame.
        JDBehaviourManager.RegisterUpdateBehaviour(this);
    }
    /// <summary>
    /// 刷新收藏栏
    /// </summary>
    private void RefreshCollectionUI()
    {
        _reachTimeText.text = "";
        // land_type 0 is shown as empty land with no icon; every other type goes through
        // RefreshUI.
        if (_collection.land_type == 0)//空地
        {
            _nameText.text = Lang.Get("空地");
            _posText.text = WorldPositionCul.PlanetId_to_WorldPos_String(_collection.planet_id);
            _iconPlanet.gameObject.SetActive(false);
        }
        else
        {
            RefreshUI();
        }
    }
    /// <summary>
    /// 获得NPC星球详情
    /// </summary>
    private void GetNpcPlanetDetail()
    {
        // Captures the unit this request is for; if the row is rebound to another unit before the
        // reply arrives, the stale reply is dropped.
        var requested = _collection;
        Rpc.Send<P_NpcPlanetParams>("getCastleInfo",Json.ToJsonString(_collection.planet_id),delegate (P_NpcPlanetParams data)
        {
            if (_collection != requested)
                return;
            _npcDetail = data;
            _enableUpdate = true;
        });
    }
    /// <summary>
    /// 刷新ui
    /// </summary>
    private void RefreshUI()
    {
        _enableUpdate = false;
        // Pirate planets show travel time from base. NPC planets start a collect countdown only
        // when their ustate matches the player's, otherwise they name the occupying state. All
        // other planets show their owning state.
        int logicplanettype = _collection.land_type;
        _reachTimeText.text = "";
        _posText.text = WorldPositionCul.PlanetId_to_WorldPos_String(_collection.planet_id);
        if (PlanetTypeID.GetPlanetType(logicplanettype) == PlanetType.Pirate)
        {
            _nameText.text = string.Concat("Lv.", _collection.land_lv, " ", Lang.Get("海盗"));
            _reachTimeText.text = string.Format(Lang.Get("航行时间：{0}"), WorldUtils.getLastTime_desc(WorldUtils.Inst.GetReachTimeFromBase(_collection.planet_id)));
        }
        else if (PlanetTypeID.GetPlanetType(logicplanettype) == PlanetType.NPC)
        {
            _nameText.text = string.Concat("Lv.", _collection.land_lv, " ", Cfg.CastleName.GetPlanetName(_collection.planet_id));
            if (_ustate == _collection.ustate)
            {
                _reachTimeText.text = "";
                GetNpcPlanetDetail();
            }
            else
            {
                _reachTimeText.text = string.Format(Lang.Get("{0}占领，无法收取"), WorldUtils.STATE_NAME[_collection.ustate]);
            }
        }
        else
        {
            _nameText.text = string.Concat("Lv.", _collection.land_lv, " ", _collection.planet_name);

            _reachTimeText.text = Lang.Get("所属：") + WorldUtils.STATE_NAME[_collection.ustate];
            // Types 301 to 399 are resource fields; rows with a call-back button load mining info,
            // while other rows only get the resource planet name.
            if (logicplanettype > 300 && logicplanettype < 400)
            {
                if (_btnCallResBack != null)
                {
                    SetResInfo();
                }
                else
                {
                    _nameText.text = string.Concat("Lv.", _collection.land_lv, " ", WorldUtils.Inst.GetResPlanetName(_collection.land_type));
                }
               
            }
        }
    }

    private void SetResInfo()
    {
        _nameText.text= string.Concat("Lv.", _collection.land_lv, "  ", WorldUtils.Inst.GetResPlanetName(_collection.land_type));
        _posText.text = "";
        _reachTimeText.text = "";
        // The button is hidden and _resInfo cleared until the reply arrives, so Update and the
        // give-up flow see no data left from an earlier unit.
        _btnCallResBack.gameObject.SetActive(false);
        _resInfo = null;
        Rpc.Send<P_ResHarvest>("getResCollectInfo",Json.ToJsonString(_collection.planet_id),(resInfo)=> {
            _resInfo = resInfo;
            // The owning dialog receives the current count and the remaining slots, max_cqr minus
            // cur_cqr; e.g. max 5 and cur 2 gives 3.
            _main.SetResCount(_resInfo.cur_cqr,_resInfo.max_cqr - _resInfo.cur_cqr);
            // Only a field mined by the player shows the give-up button and live progress; a field
            // held by someone else shows its coordinates and occupant.
            if (_collection.col_name != null&&!string.IsNullOrEmpty( _collection.col_name))
            {
                //有人开采
                if (_collection.col_name == Uinfo.Instance.Player.Info.uname)
                {
                    _btnCallResBack.gameObject.SetActive(true);
                    SetResDinfo();
                }
                else
                {
                    _posText.text = string.Format("{0}：{1}", Lang.Get("坐标"), WorldPositionCul.PlanetId_to_WorldPos_String(_collection.planet_id));
                    _reachTimeText.text = string.Format("{0}：【{1}】{2}", Lang.Get("占领者"), WorldUtils.STATE_NAME[_collection.ustate], _collection.col_name);
                }
               
            }
            else
            {
                _posText.text = string.Format("{0}：{1}", Lang.Get("坐标"), WorldPositionCul.PlanetId_to_WorldPos_String(_collection.planet_id));
                _reachTimeText.text = Lang.Get("暂无占领者");
            }
            
        });
    }

    private void CallBackRes()
    {
        // The confirmation text includes how many more fields may still be occupied, max_cqr minus
        // cur_cqr.
        var alert=Alert.YesNo(Lang.Get("是否放弃该资源矿，放弃后将立刻获得已开采的资源，您还可以占领{0}个资源矿。"), (_resInfo.max_cqr - _resInfo.cur_cqr));
        alert.SetYesCallback(() => {
        Rpc.SendWithTouchBlocking("giveUpResCastle", Json.ToJsonString(_collection.planet_id),
               (JsonData data) =>
               {
                   alert.Close();
                   // data[0] equal to 1 means success: the record tab is shown and a world refresh
                   // is flagged; otherwise the message in data[1] is translated and shown.
                   if ((int)data[0] == 1)
                   {
                       this._main.OnShow((int)_D_World_Collection.CollectChildPan.record);
                       WorldTrigger.Inst.SetWorldUpdate(true);
                   }
                   else
                       Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
               });
        });
    }

    private void SetResDinfo()
    {
        // Seconds elapsed since mining started, by server time.
        var changeTime = (int)(TimeManager.ServerTimestamp - _resInfo.ts_start);
        _reachTimeText.text = string.Format("{0}：{1}", Lang.Get("开采中"),WorldUtils.getLastTime_HMS(_resInfo.ts_end));
        // The mined amount is max_count times the elapsed seconds divided by
        // P_ResHarvest.default_Time, using integer math; e.g. max_count 1000, 1800 s elapsed and
        // default_Time 3600 shows 500.
        _posText.text = string.Format("{0}：{1}{2}", Lang.Get("已开采"), _resInfo.max_count * changeTime / P_ResHarvest.default_Time,Cfg.Item.GetItemName(WorldUtils.GetResPlanetType(_collection.land_type)));
    }

    public void Update()
    {
        // The player's own mining progress takes priority; the NPC countdown runs only after its
        // detail reply has arrived.
        if (_resInfo != null && _collection.col_name==Uinfo.Instance.Player.Info.uname)
        {
            SetResDinfo();
        }
        else if (PlanetTypeID.GetPlanetType(_collection.land_type) == PlanetType.NPC && _enableUpdate)
        {
            // Seconds left until ready_ts; zero or less shows that the planet is waiting to be
            // collected, otherwise an H:M:S countdown.
            var landft = (int)(_npcDetail.ready_ts - TimeManager.ServerTimestamp);
            if (landft <= 0)
            {
                _reachTimeText.text = Lang.Get("收取： 等待收取");
            }
            else
            {
                _reachTimeText.text = String.Format(Lang.Get("收取： {0}"), WorldUtils.CountTime_HMS(landft));
            }
        }
    }
}
