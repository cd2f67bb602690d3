/*
 * Page for a map grid cell. SetFunction chooses which of three buttons (abandon, attack, warp
 * base) to show and centres the visible ones in a row. When the grid belongs to the player's
 * state, abandon appears only for chief ranks 1 to 3. Otherwise attack appears, with its sprite
 * reflecting fleet, area and protection checks. Listeners are attached once in Init, and each
 * handler reads GetPlanetInfo when clicked, so it acts on the planet shown at that moment.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class _PlnDlg_Grid : _PlanetPage {

    private Button _btnWarpBase;
    private Button _btnAttack;
    private Button _btnAbandon;

    /// <summary>
    /// Hides all three buttons and empties the active list. Without the clear, the list would grow
    /// on every SetFunction call and positions would be computed from a stale count.
    /// </summary>
    private void CleanUIInfo(){
        _btnWarpBase.gameObject.SetActive(false);
        _btnAttack.gameObject.SetActive(false);
        _btnAbandon.gameObject.SetActive(false);
        _activeBtnList.Clear();
    }

    public override void Init (UnityEngine.GameObject obj, _D_Top_Star a)
    {
        base.Init (obj, a);
        JDDebug.Dump(obj.name,"_PlnDlg_Grid.init");
        _btnWarpBase = UI.Get<ObjectGroup> ("_infoMod").Get<Button> ("_btnWarpBase");
        _btnAbandon = UI.Get<ObjectGroup> ("_infoMod").Get<Button> ("_btnAbandon");
        _btnAttack = UI.Get<ObjectGroup> ("_infoMod").Get<Button> ("_btnAttack");  
        SetButtonFunction ();
    }

    /// <summary>
    /// Visible buttons in the order they were activated; SetButtonPosition lays them out by this
    /// order.
    /// </summary>
    private List<Transform> _activeBtnList = new List<Transform>();
    void SetButtonActive(Button a){
        a.gameObject.SetActive (true);
        _activeBtnList.Add (a.transform);
    }

    public override void SetFunction ()
    {
        CleanUIInfo ();
        if (GetPlanetInfo ().state == Uinfo.Instance.Player.Info.ustate) {
            if (Uinfo.Instance.Player.Info.uchief <= 3 && Uinfo.Instance.Player.Info.uchief > 0) {
                SetButtonActive (_btnAbandon);
            }
        } else {
            SetButtonActive (_btnAttack);
            // The sprite is enabled only when all three hold: a free fleet, the area check passing
            // without showing anything (false), and the protection time having passed.
            WorldUtils.SetAtkButtonSprite (_btnAttack, 
                WorldFleetInfo.Inst.CheckFleetFree () && 
                _World_CenterAreaGridsController.Inst.CheckEnableAttack(GetPlanetInfo ().planet_id, false) &&
                !(GetPlanetInfo().longProtectTime > TimeManager.ServerTimestamp )
            );
        }
        // Warp base is always added last, so it ends up leftmost.
        SetButtonActive (_btnWarpBase);
        SetButtonPosition ();
    }

    private void SetButtonPosition ()
    {
        {
            float sumX;
            Vector3 vecResult;
            for (int i = 0; i < _activeBtnList.Count; i++) {
                // Spreads the buttons 160 apart, centred on x=0, with the first button at the
                // right. For 3 buttons: i=0 gives 160, i=1 gives 0, i=2 gives -160. For 2 buttons:
                // 80 and -80. A single button sits at 0.
                sumX = -160 * i + (_activeBtnList.Count-1) * 160 / 2;
                vecResult = _activeBtnList [i].localPosition;
                vecResult.x = sumX;
                _activeBtnList [i].localPosition = vecResult;
            }
        }
    }

    void CallClose(){
        WorldTrigger.Inst.SetQuitClick ();
        Close ();
    }

    void SetButtonFunction ()
    {
        _btnAttack.onClick.AddListener (() => {
            // The click re-checks protection, then repeats the area check with true instead of
            // false. The fleet dialog opens only after both pass and the fleet check succeeds.
            if(GetPlanetInfo().longProtectTime > TimeManager.ServerTimestamp){
                Alert.Ok(Lang.Get("保护时间内不能攻打"));
                return;
            }
            if (_World_CenterAreaGridsController.Inst.CheckEnableAttack (GetPlanetInfo ().planet_id, true)) {
                WorldFleetInfo.Inst.CheckFleet_Alert (GetPlanetInfo (), () => {
                    DialogManager.Show<_D_FleetAction_base> ().OnShowAttackGrid (GetPlanetInfo().planet_id);
                    CallClose();
                });
            }
        });
        _btnWarpBase.onClick.AddListener (() => {
            Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 5);
            // A positive land_type switches to the City scene and leaves this page open. Otherwise
            // the base is warped to this planet id and the page closes.
            if (GetPlanetInfo ().land_type > 0) {
                _GameSceneManager.Instance.SwitchScene ("City");
            } else {
                WorldUtils.Inst.BaseWarp (GetPlanetInfo ().planet_id);
                CallClose ();
            }
        });

        _btnAbandon.onClick.AddListener (() => {
            _AlertYesNo _dAY = Alert.YesNo (Lang.Get("确定放弃这个空间坐标吗"));
            _dAY.SetYesCallback (() => {
                // The confirm dialog closes right after the request is sent; the page closes and
                // the server's message is shown only when the reply arrives.
                Rpc.Send<string> ("giveUpCqrBlank", Json.ToJsonString (GetPlanetInfo ().planet_id), 
                    (string data) => {
                        CallClose ();
                        MessageManager.Show (Lang.TranslateJsonString (data.ToString ()));
                    });
                _dAY.Close ();
            });
        });
    }
}
