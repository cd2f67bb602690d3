/*
 * Page for another player's planet, built on the mail-enabled player page. Init adds an item
 * module, plus attack and reconnaissance buttons. SetFunction fills production, reconnaissance
 * visibility and the attack sprite. The attack click runs level and protection checks before
 * opening the war dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _PlnDlg_Enemy : _PlanetPage_player 
{
    private Button _btnAtk;
    private _PlnItemMod _itemMod;
    private Button _btnReconnaissance;
    public override void Init (GameObject obj, _D_Top_Star a)
    {
        base.Init (obj, a);
        _btnAtk = UI.Get<Button> ("_btnAtk");
        _btnReconnaissance = UI.Get<Button>("_btnReconnaissance");
        _itemMod = UI.GetGO ("_itemMod").AddBehaviour<_PlnItemMod> ();
        _itemMod.Init (5);
    }

    /// <summary>
    /// The level check comes first, then the protection timestamp check. Each failure shows an
    /// alert and stops. Only if both pass does the fleet check run, and its callback opens the war
    /// dialog and closes this page.
    /// </summary>
    void AtkPlayer(){
        if (Uinfo.Instance.Player.Info.ulevel < 30 )
        {
            Alert.Ok(Lang.Get ("指挥官不足{0}级，无法发起基地战"), 30);
            return;
        }
        if(GetPlanetInfo().longProtectTime > TimeManager.ServerTimestamp){
            Alert.Ok("目标处于保护状态");
            return;
        }
        WorldFleetInfo.Inst.CheckFleet_Alert (GetPlanetInfo (), () => {
            DialogManager.Show<_D_FleetAction_war>().OnShowPlayerWar(GetPlanetInfo());
            Close ();
        });
    }
    public override void SetButtonClick()
    {
        base.SetButtonClick ();
        _btnAtk.onClick.AddListener (AtkPlayer);
        _btnReconnaissance.onClick.AddListener(()=>{
            DialogManager.Show<_D_Reconnaissance>().OnShow(GetPlanetInfo());
        });
    }

    public override void SetFunction ()
    {
        base.SetFunction ();
        _itemMod.ShowProduction ("1,2,3");
        // The reconnaissance button is visible only once tech 10001 is finished in the player's
        // tech data.
        _btnReconnaissance.gameObject.SetActive(Uinfo.Instance.Tech.HasFinished (10001));
        WorldUtils.SetAtkButtonSprite (_btnAtk, WorldFleetInfo.Inst.CheckFleetFree());
    }
}
