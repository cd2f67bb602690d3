/*
 * Click panel for an NPC planet with three optional buttons, each opening a dialog fed with this
 * panel's planet info. Battle goes through the overridable Attack to the join-battle dialog.
 * Defence and info both open the star dialog, with the flag true for defence and false for info.
 * All buttons are wired once in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnClickNPC_pp : NameMe_pp, OnClickPanel
{

    [SerializeField] Button BattleButton;
    [SerializeField] Button DefenseButton;
    [SerializeField] Button InfoButton;

    public virtual void Attack(){
        DialogManager.Show<_D_JoinBattle>().OnShow(getPlanetInfo());
    }
    public void SetButtonFunction(){
        // A null button reference skips that button's listener.
        if (BattleButton != null)
            BattleButton.onClick.AddListener(Attack);
        if (DefenseButton != null)
            DefenseButton.onClick.AddListener(
                delegate{
                DialogManager.Show<_D_Top_Star>().OnShow(getPlanetInfo(),true);
                });
        if (InfoButton !=null)
            InfoButton.onClick.AddListener(
                delegate{
                DialogManager.Show<_D_Top_Star>().OnShow(getPlanetInfo(),false);
                });
    }


    private void Start() {
        SetButtonFunction();
    }
}
