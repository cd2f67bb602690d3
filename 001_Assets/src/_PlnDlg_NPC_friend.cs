/*
 * Page for an NPC planet held by the player's side. It builds on the NPC base page, which fetches
 * planet parameters on SetFunction. Button visibility is set immediately from the world unit info,
 * not from the fetched parameters. Repair goes through WorldUtils and re-fetches the parameters
 * when done. Retiring closes the page once the server confirms, and the lord button hands the
 * current parameters to the lord dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _PlnDlg_Npc_friend : _PlnDlg_npc_mod {

    private Button _btnRepair;
    private Button _btn_Quit;
    private Button _btn_BeLord;

    public override void Init (GameObject obj, _D_Top_Star a)
    {
        base.Init (obj, a);
        _btnRepair   = UI.Get<Button> ("_btnRepair");
        _btn_BeLord  = UI.Get<Button> ("_btn_BeLord");
        _btn_Quit    = UI.Get<Button> ("_btn_Quit");
    }


    /// <summary>
    /// 修复天体
    /// </summary>
    void RepairPlanet ()
    {
        if (_planetParams.nowleft >= _planetParams.allleft) {
            Alert.Ok (Lang.Get("该天体不需要修复"));
            return;
        }
        _AlertYesNo _dAY = Alert.YesNo (string.Format (Lang.Get ("是否花费 {0} 修复天体防御？"), WorldUtils.ItemStrToDesc (_planetParams.repairItem)));
        _dAY.SetYesCallback (() => {
            Rpc.SendWithTouchBlocking <string> ("repairCity", Json.ToJsonString (GetPlanetInfo().planet_id), (string data) => {
                MessageManager.Show (Lang.Get("获取") + "{0}", WorldUtils.ItemStrToDesc (data));
                UnityEngine.Vector2 ss = WorldUtils.ItemStrToIdCount (data);
                Uinfo.Instance.Player.Info.uface += (int)ss.y;
                UpdatePlanetInfo ();
                Uinfo.Instance.AddItem(_planetParams.repairItem,false);

            });
            _dAY.Close ();
        });
    }

    public override void SetFunction ()
    {
        // base.SetFunction only starts the getCastleInfo request; the visibility below is applied
        // before that reply arrives.
        base.SetFunction ();
        _btnRepair.gameObject.SetActive (true);
        _btn_Quit.gameObject.SetActive (false);
        _btn_BeLord.gameObject.SetActive (false);

        // Retire is offered only when the conqueror id equals the logged-in user's uid.
        if (GetPlanetInfo ().cqr_uid == User.Uid) {
            _btn_Quit.gameObject.SetActive(true);
        }else if(GetPlanetInfo().cqr_uid == Uinfo.Instance.Player.Info.ustate){
            _btnRepair.gameObject.SetActive (false);
            _btn_BeLord.gameObject.SetActive (true);
        }
        
    }

    public override void SetButtonClick ()
    {
        base.SetButtonClick ();
        _btnRepair.onClick.AddListener (() => {
            // The repair uses whatever _planetParams holds at click time, which is the default
            // instance if the fetch has not returned yet.
            WorldUtils.Inst.RepairPlanet(_planetParams.planet_id,_planetParams.nowleft,_planetParams.allleft,_planetParams.repairItem,()=>{
                UpdatePlanetInfo();
            });
        });

        _btn_Quit.onClick.AddListener (() => {
            WorldUtils.Inst.PlanetLordRetire (GetPlanetInfo ().planet_id, () => {
                Close ();
            });
        });
        _btn_BeLord.onClick.AddListener (() => {
            DialogManager.Show<_D_Top_BeNpcPlanetLord>()
                .OnShow (GetPlanetInfo (), _planetParams, null);
            Close ();
        });
    }
}
