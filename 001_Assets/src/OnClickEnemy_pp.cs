/// <summary>
/// NPC click panel whose Attack override opens the join-battle dialog with this panel's planet
/// info.
/// </summary>
public class OnClickEnemy_pp : OnClickNPC_pp

{


    public override void Attack(){
        DialogManager.Show<_D_JoinBattle>().OnShow(getPlanetInfo());
    }
}
