/*
 * Star-dialog page for a resource mine. Init fetches the widgets and SetButtonClick wires them.
 * SetFunction resets the texts to placeholders, hides all three action buttons and requests
 * getResCollectInfo. The reply fills the counts and shows exactly one button: harvest when the
 * mine is unoccupied, recall for the player's own mine, or attack for someone else's. Because the
 * buttons only appear after the reply, _resInfo is always set before any click handler uses it.
 * Update then recalculates the remaining resources every frame, based on elapsed server time.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;


public class P_ResHarvest
{
    /// <summary>
    /// 6 × 3600 = 21600 seconds. This is both the full harvest time shown in the label and the
    /// basis of the depletion rate in Update.
    /// </summary>
    public static int default_Time = 6 * 3600;
    public int ts_start;
    public int ts_end;
    public int res_count;
    public int max_count;
    public int ts_left;
    public int max_cqr;
    public int cur_cqr;
    public int cur_get;

    /// <summary>
    /// The quantity at ts_start: what is still left plus what has already been gathered.
    /// </summary>
    public int GetStart_Res() { return res_count + cur_get; }

}

public class _PlnDlg_Res : _PlanetPage, IUpdate
{

    Button _btnHarvest;
    Button _btnCallBack;
    Button _btnAttack;
    Text _txt_ResCount;
    Text _txt_ResTime;
    Text _txt_playerName;
    Text _text_res_left;
    Text _txt_res_desc;
    P_ResHarvest _resInfo;

    Sprite _defaultS_Harvest;


    public override void Init(GameObject obj, _D_Top_Star a)
    {
        base.Init(obj, a);
        _btnHarvest = UI.Get<Button>("_btnHarvest");
        _btnCallBack = UI.Get<Button>("_btnCallBack");
        _btnAttack = UI.Get<Button>("_btnAttack");
        _txt_ResCount = UI.Get<ObjectGroup>("_infoMod").Get<Text>("_txt_ResCount");
        _txt_ResTime = UI.Get<Text>("_txt_ResTime");
        _txt_playerName = UI.Get<Text>("_txt_playerName");
        _text_res_left = UI.Get<Text>("_text_res_left");
        _txt_res_desc = UI.Get<Text>("_txt_res_desc");
    }
    /// <summary>
    /// There are three paths. If another commander occupies the mine, or the player is at max_cqr,
    /// a Yes/No alert appears first; Yes opens the same fleet dialog in both cases. Otherwise the
    /// fleet dialog opens straight away.
    /// </summary>
    void DoAttack()
    {

        string str = "";
        if (!string.IsNullOrEmpty(GetPlanetInfo().in_res_uname))
        {
            str = Lang.Get("目标已被其他指挥官占领，是否派遣舰队前往攻占？");
            var alert = Alert.YesNo(str);
            alert.SetYesCallback(delegate
            {
                DialogManager.Show<_D_FleetAction_base>().OnShowRes(GetPlanetInfo(), _resInfo);
                Close();
                alert.Close();
            });
            return;

        }
        else if (_resInfo.max_cqr <= _resInfo.cur_cqr)
        {
            str = string.Format(Lang.Get("抱歉，您最多只能占领{0}座资源矿，无法占领更多了。"), _resInfo.max_cqr);

            var alert = Alert.YesNo(str);
            alert.SetYesCallback(delegate
            {
                DialogManager.Show<_D_FleetAction_base>().OnShowRes(GetPlanetInfo(), _resInfo);
                Close();
                alert.Close();
            });
            return;
        }
        DialogManager.Show<_D_FleetAction_base>().OnShowRes(GetPlanetInfo(), _resInfo);
        Close();
    }

    void Attack()
    {
        // DoAttack runs only as the success callback of the fleet check.
        WorldFleetInfo.Inst.CheckFleet_Alert(GetPlanetInfo(), delegate
        {

            DoAttack();

        }, null, false, true);

    }
    void callResBack()
    {
        // The remaining slot count is passed as the format argument. For example, max_cqr 3 with
        // cur_cqr 1 shows 2.
        var alert = Alert.YesNo(Lang.Get("是否放弃该资源矿，放弃后将立刻获得已开采的资源，您还可以占领{0}个资源矿。"), _resInfo.max_cqr - _resInfo.cur_cqr);
        alert.SetYesCallback(delegate
        {
            Rpc.SendWithTouchBlocking("giveUpResCastle", Json.ToJsonString(GetPlanetInfo().planet_id), delegate(JsonData data)
                {
                    alert.Close();
                    // When data[0] is 1, the mine was given up: the world refresh is flagged and
                    // the page closes. Otherwise data[1] holds a message that is translated and
                    // shown.
                    if ((int)data[0] == 1)
                    {
                        WorldTrigger.Inst.SetWorldUpdate(true);
                        Close();                        
                    }
                    else
                    {
                        Alert.Ok(Lang.TranslateJsonString( ((JsonData)data[1]) .ToString()));
                    }
                });
        });
    }


    public override void SetButtonClick()
    {
        base.SetButtonClick();
        _btnHarvest.onClick.AddListener(Attack);
        _btnAttack.onClick.AddListener(Attack);
        _btnCallBack.onClick.AddListener(callResBack);

        // Captures the recall button's sprite so SetFunction can pass it with _btnHarvest to
        // SetAtkButtonSprite. This must run before SetFunction.
        _defaultS_Harvest = _btnCallBack.image.sprite;
    }

    void CleanUI()
    {
        _btnHarvest.gameObject.SetActive(false);
        _btnCallBack.gameObject.SetActive(false);
        _btnAttack.gameObject.SetActive(false);
    }

    public override void SetFunction()
    {
        _txt_playerName.text = string.Format("{0}：{1}", Lang.Get("开采中"), Lang.Get("暂无"));
        _text_res_left.text = string.Format("<color=#99FFFFFF>{0}{1}：</color>", Lang.Get("蕴藏"), Cfg.Item.GetItemName(WorldUtils.GetResPlanetType(GetPlanetInfo().land_type)));
        _txt_ResTime.text = string.Format("{0}：{1}", Lang.Get("开采时间"), WorldUtils.CountTime_HMS(P_ResHarvest.default_Time));

        CleanUI();
        // Clearing _resInfo stops Update from using the previous mine's data while the new request
        // is pending.
        _resInfo = null;
        _txt_res_desc.text = Lang.Get("占领资源矿后，请耐心等待资源的开采");
        Rpc.Send<P_ResHarvest>("getResCollectInfo", Json.ToJsonString(GetPlanetInfo().planet_id), delegate(P_ResHarvest res)
        {
            JDDebug.Dump(res, "");
            _resInfo = res;
            _txt_ResCount.text = string.Format("<color=#99FFFFFF>{0}{1}：</color>{2}", Lang.Get("蕴藏"), Cfg.Item.GetItemName(WorldUtils.GetResPlanetType(GetPlanetInfo().land_type)), _resInfo.max_count);
            _text_res_left.text = string.Format(Lang.Get("蕴藏资源：<Color=#00ff33ff>{0}</Color>/{1}"), res.res_count, res.max_count);
            // The remaining time is 21600 × res_count / max_count, computed in int, so the
            // division truncates before CeilToInt. For example, 500 of 1000 gives 10800 s, which
            // is 3 h. A max_count of 0 throws DivideByZeroException.
            _txt_ResTime.text = string.Format("{0}：{1}", Lang.Get("开采时间"), WorldUtils.CountTime_HMS(Mathf.CeilToInt(P_ResHarvest.default_Time * _resInfo.res_count / _resInfo.max_count)));


            // Chooses one of the three buttons: harvest when unoccupied, recall for the owner,
            // attack for anyone else.
            if (GetPlanetInfo().cqr_uid > 0)
            {
                _txt_playerName.text = string.Format("{0}：{1}", Lang.Get("开采中"), GetPlanetInfo().in_res_uname);
                if (GetPlanetInfo().cqr_uid == User.Uid)
                {
                    _txt_res_desc.text = Lang.Get("放弃占领可立刻收获已开采资源");
                    _btnCallBack.gameObject.SetActive(true);
                }
                else
                {
                    _btnAttack.gameObject.SetActive(true);
                }
            }
            else
            {
                _btnHarvest.gameObject.SetActive(true);
            }
            ShowDetail();
        });
        // These sprites depend only on whether a fleet is free, so they are set right away without
        // waiting for the reply.
        WorldUtils.SetAtkButtonSprite(_btnAttack, WorldFleetInfo.Inst.CheckFleetFree());
        WorldUtils.SetAtkButtonSprite(_btnHarvest, WorldFleetInfo.Inst.CheckFleetFree(), _defaultS_Harvest);

    }

    public GameObject gameObject
    {
        get
        {
            return UI.gameObject;

        }
    }

    public void Update()
    {
        // Runs only after the reply has arrived, while the mine is occupied and harvesting has
        // started (ts_start is not 0).
        if (_resInfo != null && GetPlanetInfo().cqr_uid > 0 && _resInfo.ts_start != 0)
        {
            _txt_ResTime.text = string.Format("{0}：{1}", Lang.Get("开采时间"), WorldUtils.getLastTime_HMS(_resInfo.ts_end));
            int passTs = (int)(TimeManager.ServerTimestamp - _resInfo.ts_start);
            // Remaining resources are the start amount minus elapsed seconds × max_count / 21600.
            // For example, with a start of 1000, max 1000 and 3600 s elapsed: 1000 − 166.7 =
            // 833.3, truncated to 833.
            float res = _resInfo.GetStart_Res() - passTs * ((float)_resInfo.max_count / (float)P_ResHarvest.default_Time);
            res = (int)res;
            _text_res_left.text = string.Format(Lang.Get("蕴藏资源：<Color=#00ff33ff>{0}</Color>/{1}"), res, _resInfo.max_count);
        }
    }
}
