/*
 * Extends the shared planet page with a send-mail button that opens the mail tip dialog for the
 * current planet. SetFunction only shows the detail panel, and the enemy, friend and own-base
 * pages build on this class.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _PlanetPage_player : _PlanetPage {

    private Button _sendMail;


    public override void Init (GameObject obj, _D_Top_Star a)
    {
        base.Init (obj, a);
        _sendMail = UI.Get<Button> ("_sendMail");
    }

    void SendMail(){
        DialogManager.Show<_D_Tips_SendMail>().OnShow(GetPlanetInfo());
    }

    public override void SetButtonClick()
    {
        base.SetButtonClick ();
        if (_sendMail != null)
        {
            _sendMail.onClick.AddListener (SendMail);
        }
    }


    public override void SetFunction ()
    {
        ShowDetail (true);
    }
}
