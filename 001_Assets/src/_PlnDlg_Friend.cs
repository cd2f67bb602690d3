/*
 * Friendly player-planet page that reuses the mail button and detail panel. Each SetFunction call
 * overwrites the description text with blanks.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _PlnDlg_Friend : _PlanetPage_player {


    private Text _txt_Desc;  


    public override void Init (UnityEngine.GameObject obj, _D_Top_Star a)
    {
        base.Init (obj, a);        
        _txt_Desc     = UI.Get<Text> ("_txt_Desc");

    }

    public override void SetFunction ()
    {
        base.SetFunction ();
        _txt_Desc.text  = "  ";
    }
        

}
