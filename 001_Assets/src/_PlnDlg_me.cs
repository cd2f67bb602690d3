/*
 * Page for the player's own base planet. It adds buttons to enter the city, raise a shield and
 * call allies, the last driven by a separate _Mod_CallAllies module. Init sets a two-button layout
 * with call-allies hidden. SetFunction refreshes the allies info, then shows call-allies only at
 * map step 50 or above for a player with a positive chief rank, shifting the other two buttons to
 * fit.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _PlnDlg_me : _PlanetPage_player
{
    private _Mod_CallAllies _mod_callAllies;
    private Button _btnCallAllies;
    private Button _btnGoin;
    private Button _btnShield;
    public override void Init (GameObject obj, _D_Top_Star a)
    {
        base.Init (obj, a);
        _btnGoin = UI.Get<Button> ("_btnGoin");
        _btnShield = UI.Get<Button> ("_btnShield");
        _btnCallAllies = UI.Get<Button> ("_btnCallAllies");
        _mod_callAllies = new _Mod_CallAllies ();
        _mod_callAllies.Init (this, UI);
        _btnCallAllies.gameObject.SetActive (false);
        // Default two-button layout, symmetric at -71 and 71, used until SetFunction decides on
        // call-allies.
        _btnShield.transform.localPosition = new Vector3 (-71, 0, 0);
        _btnGoin.transform.localPosition = new Vector3 (71, 0, 0);
    }

    void GotoBase(){
        _GameSceneManager.Instance.SwitchScene("City");
        Close();
    }

    public override void SetButtonClick()
    {
        base.SetButtonClick ();
        _btnGoin.onClick.AddListener(GotoBase);
        _btnShield.onClick.AddListener (()=>{
            WorldUtils.PreparePlanetShield();
        });
    }

    public override void SetFunction ()
    {
        base.SetFunction ();
        _mod_callAllies.CallAlliesInfo ();
        if (WorldUtils.Inst.GetMapStep () >= 50 && Uinfo.Instance.Player.Info.uchief>0) {
            _btnCallAllies.gameObject.SetActive (true);
        } else {
            _btnCallAllies.gameObject.SetActive (false);
        }
        // With call-allies visible, shield moves to 0 and enter-city to 122. Otherwise the
        // symmetric -71/71 layout is restored, so repeated calls always match the current
        // visibility.
        if (_btnCallAllies.gameObject.activeSelf) {
            _btnShield.transform.localPosition = new Vector3 (0, 0, 0);
            _btnGoin.transform.localPosition = new Vector3 (122, 0, 0);
        } else {
            _btnShield.transform.localPosition = new Vector3 (-71, 0, 0);
            _btnGoin.transform.localPosition = new Vector3 (71, 0, 0);
        }
    }
}

class P_SummonsInfo
{
    public int max_players;
    public int do_count;
    public int max_times;
    public string cost_items;
}
