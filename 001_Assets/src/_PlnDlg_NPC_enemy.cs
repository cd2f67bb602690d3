/*
 * Page for an NPC planet the player can fight. It builds on the NPC base page, which loads planet
 * parameters and ticks the production countdown. RefreshUI decides between three layouts: a
 * join-battle button when the player's state already has a battle there; a protection countdown
 * replacing the buttons for unconquered center-area planets; or a cannot-attack button when no
 * position of the planet passes the area check. Per-frame work runs through _textTimeUpdate
 * callbacks, and the _refreshNow flag rebuilds the UI once the countdown ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using System.Collections.Generic;

public class _PlnDlg_Npc_enemy : _PlnDlg_npc_mod {
    
    private Button _btnAttack;
    private Button _btnJoinAttack;
    private Button _btnCantAttack;
    private GameObject ButtonList;
    private Text _descTextCenterArea1;

    /// <summary>
    /// Battle preparation time in seconds, keyed by land_lv. Levels missing here fall back to one
    /// hour in GetPlanetBattlePrepareTime.
    /// </summary>
    private Dictionary<int,int> _timeTable = new Dictionary<int, int>(){
        {1, 15*60},{2, 15*60},{3, 20*60},{5, 20*60},
        {9, 30*60},{11,20*60},{12, 20*60},{13, 30*60},
        {15, 30*60},{19, 40*60},{21, 20*60},{22, 30*60},
        {23, 15*60},{29, 15*60}
    };
    /// <summary>
    /// Boss types override the level table. Example: land_lv 9 gives 30*60 = 1800 seconds, while
    /// land_lv 4 is not in the table and gives 3600.
    /// </summary>
    int GetPlanetBattlePrepareTime(int land_type,int land_lv){
        int waitTime = 0;
        switch (land_type) {
        case WorldConfig.PLANET_BOSS_TYPE:
                waitTime = 1800;
                break;
        case WorldConfig.PLANET_GUILD_BOSS:
                waitTime = 15*60;
                break;
        default:
                waitTime = 1 * 60 * 60;
                if(_timeTable.ContainsKey(land_lv)){
                    waitTime = _timeTable[land_lv];
                }
                break;
        }
        return waitTime;
    }
    public override void Init (GameObject obj, _D_Top_Star a)
    {
        base.Init (obj, a);
        _btnAttack = UI.Get<Button> ("_btnAttack");
        _btnJoinAttack = UI.Get<Button> ("_btnJoinAttack");
        _btnCantAttack = UI.Get<Button> ("_btnCantAttack");
        ButtonList = UI.Get<Transform> ("ButtonList").gameObject;
        _descTextCenterArea1 = UI.Get<Text> ("_descTextCenterArea1");
    }

    void ShowAttack(){
        if (Uinfo.Instance.Player.Info.ulevel<WorldConfig.UserLevelLord_lord) {
            Alert.Ok(string.Format(Lang.Get("指挥官先磨砺至{0}级，再发动战役吧"),WorldConfig.UserLevelLord_lord));
            return;
        }
        // atk_state is a comma-separated list of state ids that already have a battle here. A
        // match with the player's ustate blocks a second battle and points the player at joining
        // instead. int.Parse throws on any entry that is not an integer.
        if (GetPlanetInfo().atk_state != null && !string.IsNullOrEmpty(GetPlanetInfo().atk_state)) {
            string[] enableStates = GetPlanetInfo().atk_state.Split(',');
            foreach (var j in enableStates) {
                if(int.Parse(j)==Uinfo.Instance.Player.Info.ustate){
                    Alert.Ok(Lang.Get("已有同势力的指挥官对其发起了战役，您可以点击战役标识加入。"));
                    return;
                }
            }
        }
        // The confirmation shows the preparation time from GetPlanetBattlePrepareTime, formatted
        // by getLastTime_desc.
        _AlertYesNo _dOK = Alert.YesNo (Lang.Get("是否在此处发起战役？\n战役准备时间{0}。"),
            new object[] {WorldUtils.getLastTime_desc(GetPlanetBattlePrepareTime(GetPlanetInfo().land_type,GetPlanetInfo().land_lv))});
        _dOK.SetYesCallback (() => {
            Rpc.SendWithTouchBlocking ("createAtkGroup", Json.ToJsonString (GetPlanetInfo ().planet_id), (LitJson.JsonData data) => {
                // The reply is an array. A first element of 1 means the battle was created, and a
                // follow-up dialog offers to join it. Any other value shows the second element as
                // a localized message.
                if ((int)data [0] == 1) {
                    _AlertYesNo _dOK2 = Alert.YesNo (Lang.Get("您已在该天体发起了战役，准备时间结束后开战。指挥官可点击战役标识加入战役。"));
                    _dOK2.SetYesButonText(Lang.Get("加入战役"));
                    _dOK2.SetNoButonText(Lang.Get("返回"));
                    _dOK2.SetYesCallback(()=>{
                        DialogManager.Show<_D_JoinBattle> ().OnShow (GetPlanetInfo ());
                        this.Close();
                        _dOK2.Close();
                    });
                }else{
                    Alert.Ok(Lang.Get(data[1].ToString()));
                }
            });
            // Both this page and the confirm dialog close as soon as the request is sent, without
            // waiting for the reply.
            Close ();
            _dOK.Close();
        });

    }

    /// <summary>
    /// Callbacks fed the server timestamp every frame. CleanUI empties the list, so only the
    /// current layout's timers run.
    /// </summary>
    List<System.Action<long>> _textTimeUpdate = new List<System.Action<long>>();

    void CleanUI(){
        _btnJoinAttack.gameObject.SetActive (false);
        _btnCantAttack.gameObject.SetActive (false);
        ButtonList.SetActive (true);
        _descTextCenterArea1.gameObject.SetActive (false);
        _descTextCenterArea1.text = "";
        _textTimeUpdate.Clear ();
        _refreshNow = false;
    }

    /// <summary>
    /// Set when the protection countdown reaches zero. UpdatePerFrame then rebuilds the UI, and
    /// CleanUI resets the flag.
    /// </summary>
    bool _refreshNow = false;

    /// <summary>
    /// Only sets the flag and never calls RefreshUI directly, because it runs inside the foreach
    /// over _textTimeUpdate. Clearing that list mid-enumeration would throw. Example: 3700 seconds
    /// left shows as 1:01:40 through CountTime_HMS.
    /// </summary>
    void RefreshDescTimeUI(long serverTime){
        int leftTime = (int)(GetPlanetInfo().longProtectTime - serverTime);
        if (leftTime > 0) {
            _descTextCenterArea1.text = string.Format (Lang.Get("{0}后，可对要塞宣战。"), WorldUtils.CountTime_HMS (leftTime));
        } else {
            _refreshNow = true;
        }
    }

    public override void RefreshUI ()
    {
        base.RefreshUI ();
        CleanUI ();
        WorldUtils.SetAtkButtonSprite (_btnJoinAttack, WorldFleetInfo.Inst.CheckFleetFree());

        long ts = TimeManager.ServerTimestamp;

        if (GetPlanetInfo().atk_state !=null && !string.IsNullOrEmpty(GetPlanetInfo().atk_state)) {
            string[] enableStates = GetPlanetInfo().atk_state.Split(',');
            foreach (var j in enableStates) {
                if(int.Parse(j)==Uinfo.Instance.Player.Info.ustate){
                    _btnJoinAttack.gameObject.SetActive (true);
                }
            }
        }
        if (WorldPositionCul.GetAreaIndex (GetPlanetInfo ().planet_id) == WorldConfig.CENTER_AREA_INDEX) {
            // Only center-area planets that are still protected and have no conqueror (cqr_uid <=
            // 0) get the countdown layout. All other center-area planets are checked position by
            // position.
            if ( GetPlanetInfo().longProtectTime > ts && GetPlanetInfo().cqr_uid <=0) {
                ButtonList.SetActive (false);
                _descTextCenterArea1.gameObject.SetActive (true);
                _textTimeUpdate.Add(RefreshDescTimeUI);
            } else {
                bool canAtk=false;
                int planetId = 0;
                // A single attackable position is enough; the loop stops at the first one that
                // passes the check.
                foreach (var j in GetPlanetInfo().GetPositions()) {
                    planetId = WorldPositionCul.WorldPosToPlanetId(j);
                    if(_World_CenterAreaGridsController.Inst.CheckEnableAttack(planetId,false)){
                        canAtk = true;
                        break;
                    }
                }
                if(!canAtk){
                    _btnCantAttack.gameObject.SetActive (true);
                }
            }
        }
    }
    public override void SetButtonClick ()
    {
        base.SetButtonClick ();
        _btnAttack.onClick.AddListener (() => {
            ShowAttack ();
            Close ();
        });
        _btnJoinAttack.onClick.AddListener (() => {
            DialogManager.Show<_D_JoinBattle> ().OnShow (GetPlanetInfo ());
            Close ();
        });
        _btnCantAttack.onClick.AddListener (() => {
            // Repeats the area check with planet id 0 and true as the second argument; nothing
            // else happens on this click.
            _World_CenterAreaGridsController.Inst.CheckEnableAttack(0,true);
        });
    }

    public override void UpdatePerFrame(){
        base.UpdatePerFrame ();
        // The rebuild runs before the callback loop, so the list is cleared and refilled outside
        // any enumeration.
        if (_refreshNow) {
            RefreshUI();
        }
        if (_textTimeUpdate.Count > 0) {
            long serverTime = TimeManager.ServerTimestamp;
            foreach (var j in _textTimeUpdate) {
                j(serverTime);
            }
        }
    }

}
