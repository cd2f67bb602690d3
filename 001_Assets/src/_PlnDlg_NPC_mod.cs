/*
 * Shared base for NPC planet pages. SetFunction sends getCastleInfo, and the reply replaces
 * _planetParams, redraws the defence and production widgets, and shows the detail panel. Update
 * forwards to the virtual UpdatePerFrame, which by default refreshes the production countdown.
 * Subclasses override RefreshUI and UpdatePerFrame and call the base versions first.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _PlnDlg_npc_mod : _PlanetPage,IUpdate
{
    /// <summary>
    /// Starts as a fresh instance, not null, so the widgets can read it before the first reply
    /// lands.
    /// </summary>
    public P_NpcPlanetParams _planetParams = new P_NpcPlanetParams();
    public long _ts_prdc_complete;
    private Text _text_PrdcReadyTs;
    private Button _btnHarvest;
    private Text _text_Def;
    private GameObject _leftTimeDesc;
    private GameObject _prdcFinished;

    public override void Init (GameObject obj, _D_Top_Star a)
    {
        base.Init (obj, a);
        _text_PrdcReadyTs = UI.Get<Text> ("_text_PrdcReadyTs");
        _text_Def = UI.Get<Text> ("_text_Def");
        _btnHarvest = UI.Get<Button> ("_btnHarvest");
        _leftTimeDesc = UI.Get<Transform> ("_leftTimeDesc").gameObject;
        _prdcFinished = UI.Get<Transform> ("_prdcFinished").gameObject;
    }

    public override void SetButtonClick()
    {
        base.SetButtonClick ();
        _btnHarvest.onClick.AddListener (() => {
            DialogManager.Show<_D_Top_Planet_Harvest>().OnShow(GetPlanetInfo(),_planetParams);
            Close();
        });
    }

    public virtual void RefreshUI(){
        _ts_prdc_complete = _planetParams.ready_ts;
        JDDebug.Dump(_planetParams);
        // Defence below its maximum is drawn in the highlight colour. Example: 40 of 100 shows 40
        // coloured, followed by /100.
        if (_planetParams.nowleft < _planetParams.allleft) {
            _text_Def.text = string.Format ("{0} <Color=#ff6600ff>{1}</Color>/{2}", Lang.Get("天体防御值"), _planetParams.nowleft, _planetParams.allleft);
        } else {

            _text_Def.text = string.Format ("{0} {1}/{2}",Lang.Get("天体防御值"), _planetParams.nowleft , _planetParams.allleft );
        }
        _prdcFinished.SetActive (false);
        // A positive cqr_uid means the planet has a conqueror. Only then is the production timer
        // shown; otherwise the left-time description is shown.
        if (_planetParams.cqr_uid > 0) {
            _text_PrdcReadyTs.gameObject.SetActive (true);
            _leftTimeDesc.SetActive (false);
        } else {
            _text_PrdcReadyTs.gameObject.SetActive (false);
            _leftTimeDesc.SetActive (true);
        }
    }


    public void UpdatePlanetInfo(){
        // The reply replaces the whole parameter object, then redraws. A later reply overwrites an
        // earlier one.
        Rpc.Send <P_NpcPlanetParams> ("getCastleInfo", Json.ToJsonString (GetPlanetInfo ().planet_id), (P_NpcPlanetParams data) => {
            _planetParams = data;
            RefreshUI();
            ShowDetail(true);
        });
    }

    public override void SetFunction ()
    {
        UpdatePlanetInfo ();
    }


    public void ShowLeftTime(){
        // While ready_ts is in the future, a countdown is shown. Once it has passed, the timer
        // hides and the finished marker appears only for a conquered planet. This runs every
        // frame, so those states are reapplied continuously.
        if (_planetParams.ready_ts > TimeManager.ServerTimestamp) {
            _text_PrdcReadyTs.text = string.Format ("{0} {1}",Lang.Get("天体生产中"), WorldUtils.getLastTime_HMS (_planetParams.ready_ts).ToString ());
        } else {
            _text_PrdcReadyTs.text = Lang.Get("完成");
            _text_PrdcReadyTs.gameObject.SetActive (false);
            if (_planetParams.cqr_uid > 0) {
                _prdcFinished.SetActive (true);
            }
        }
    }

    public virtual void UpdatePerFrame(){
        ShowLeftTime ();
    }

    public void Update(){
        UpdatePerFrame ();
    }
}
