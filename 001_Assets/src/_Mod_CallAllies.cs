/*
 * Drives the commander's ally-summoning panel on a planet page. Init binds the widgets and
 * registers the object for per-frame updates. CallAlliesInfo hides both panels and asks the server
 * for summons info; the reply is stored in _sumninfo, decides which panel shows and fills the
 * labels. The button shows a confirm dialog built from _sumninfo; on yes it compares the required
 * count with the bag count of item 11000 and sends "singsSummons" with argument 0, 1 or none. Each
 * success closes the page. Update rewrites the countdown every frame from the planet's sms_ets.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reply payload of "singsSummons"; only desc is read here, passed through Lang.TranslateJsonString
/// and shown in an Ok alert.
/// </summary>
internal class singSummonsData
{
    public string desc;
    public int cost;
}

//援军召唤功能
public class _Mod_CallAllies : IUpdate
{
    private GameObject _enable_call;
    private GameObject _in_call;
    private Button _btnCallAllies;
    private Text _txtOfficer;
    private Text _txtMaxTime;
    private Text _txtMaxPlayer;
    private Text _txtCostItem;
    private Text _txtLastTime;
    private Text _txtLastNum;
    /// <summary>
    /// Owner page; it supplies the planet info read by the panel checks and Update, and it is
    /// closed after every successful summon.
    /// </summary>
    _PlanetPage_player _mainPage;
    /// <summary>
    /// Last reply of getSummonsInfo; DoCallAllies builds its dialog text and cost from it, so it
    /// must have arrived before the button is used.
    /// </summary>
    P_SummonsInfo _sumninfo;
    private ObjectGroup UI;
    
    private P_WorldUnitInfo GetPlanetInfo()
    {
        return _mainPage.GetPlanetInfo();
    }
    
    public void Init(_PlnDlg_me main, ObjectGroup obj)
    {
        _mainPage = main;
        UI = obj;
        _enable_call = ((Transform)UI.Get<Transform>("_enable_call")).gameObject;
        _in_call = ((Transform)UI.Get<Transform>("_in_call")).gameObject;
        _btnCallAllies = UI.Get<Button>("_btnCallAllies");
        _txtOfficer = UI.Get<Text>("_txtOfficer");
        _txtCostItem = UI.Get<Text>("_txtCostItem");
        _txtMaxTime = UI.Get<Text>("_txtMaxTime");
        _txtMaxPlayer = UI.Get<Text>("_txtMaxPlayer");
        _txtLastTime = UI.Get<Text>("_txtLastTime");
        _txtLastNum = UI.Get<Text>("_txtLastNum");

        _btnCallAllies.onClick.AddListener(DoCallAllies);
        // From here Update runs each frame and reads the owner's planet info, so that info must be
        // set while this object stays registered.
        JDBehaviourManager.RegisterUpdateBehaviour(this);
    }
    
    private void DoCallAllies()
    {
        // A uchief of 0 means the player holds no post, and only the message in the else branch is
        // shown.
        if (Uinfo.Instance.Player.Info.uchief != 0)
        {
            var dialog = Alert.YesNo(
                string.Format(
                    Lang.Get("使用{0}，\n召唤{1}名队友降临本星域。\n（今日次数:{2}/{3}）"),
                    WorldUtils.ItemStrToDesc(_sumninfo.cost_items),
                    _sumninfo.max_players,
                    _sumninfo.do_count,
                    _sumninfo.max_times
                )
            );

            dialog.SetYesCallback(() =>
            {
                dialog.Close();

                //向后端发送消息

                string need = _sumninfo.cost_items.Split(',')[0];

                // The first comma-separated entry of cost_items gives the required count in its
                // second '|' field; for "x|3,y|1" needNum is 3.
                int needNum = int.Parse(need.Split('|')[1]);
                // The held amount is always looked up for item 11000, whatever id appears in
                // cost_items.
                int haveNum = (int) Uinfo.Instance.Bag.GetItemCount(11000);
                if (haveNum < needNum)
                {
                    // Shortfall cost is the unit gold price times needNum, not times the missing
                    // amount; a unit price of 50 and needNum 3 give 150.
                    int price = Cfg.ShopItem.GetItemGoldPrice(11000) * needNum;
                    // When prompt 25 is unset and the price is under 200 (150 in the example), the
                    // purchase runs without a second dialog and sends argument 0.
                    if (!Uinfo.Instance.Prompt.GetValue(25) && price < 200)
                    {
                        //第一次自动用买
                        if (new ItemGold(price).CheckWithFalseHandle())
                        {
                            Rpc.Send<singSummonsData>(
                                "singsSummons",
                                Json.ToJsonString(new object[]{0}),
                                (singSummonsData data) =>
                                {
                                    Alert.Ok(Lang.TranslateJsonString(data.desc));
                                    WorldTrigger.Inst.SetWorldUpdate();
                                    _mainPage.Close();
                                },
                                true,
                                false, 0
                            );
                        }
                    }
                    else
                    {
                        var id = 25;
                        // Passed into the dialog so that prompt setting controls its skip option.
                        bool skip = Uinfo.Instance.Prompt.GetValue(id);

                        //基地不足 要氪晶购买
                        var dialogSub = Alert.YesNo(
                            string.Format(
                                Lang.Get("低级迁移基地数量不足，是否需要花费{0}氪晶购买{1}个低级迁移基地？"),
                                price,
                                needNum
                            ),
                            price,
                            skip);

                        // Gold is checked again on yes; argument 1 is sent, and on success the
                        // price is subtracted from the local gold.
                        dialogSub.SetYesCallback(() =>
                        {
                            if (new ItemGold(price).CheckWithFalseHandle())
                            {
                                Rpc.Send<singSummonsData>(
                                    "singsSummons",
                                    Json.ToJsonString(new object[]{1}),
                                    (singSummonsData data) =>
                                    {
                                        Uinfo.Instance.Player.AddGold(-price);
                                        Alert.Ok(Lang.TranslateJsonString(data.desc));
                                        WorldTrigger.Inst.SetWorldUpdate();
                                        _mainPage.Close();
                                    },
                                    true,
                                    false, 0
                                );
                            }

                            // Closed whether or not the gold check passed.
                            dialogSub.Close();
                        }).SetNoCallback(() => { });
                    }
                }
                else
                {
                    //有足够的额基地 直接继续招募
                    Rpc.Send<singSummonsData>(
                        "singsSummons",
                        Json.ToJsonString(new object[0]),
                        (singSummonsData data) =>
                        {
                            Alert.Ok(Lang.TranslateJsonString(data.desc));
                            WorldTrigger.Inst.SetWorldUpdate();
                            _mainPage.Close();
                        },
                        true,
                        false, 0
                    );
                }
            });
        }
        else
        {
            Alert.Ok(Lang.Get("您不是司令，无法发起召唤。"));
        }
    }

    private void SetCallAlliesUI(bool _active)
    {
        if (_active)
        {
            // In-progress panel only while summons exist (sms_count > 0) and the end time sms_ets
            // is still in the future; otherwise the start panel shows.
            if (GetPlanetInfo().sms_count > 0 && GetPlanetInfo().sms_ets > TimeManager.ServerTimestamp)
            {
                _enable_call.SetActive(false);
                _in_call.SetActive(true);
            }
            else
            {
                _enable_call.SetActive(true);
                _in_call.SetActive(false);
            }
        }
        else
        {
            _enable_call.SetActive(false);
            _in_call.SetActive(false);
        }
    }

    private void SetCallAlliesInfo(P_SummonsInfo sumninfo)
    {
        _sumninfo = sumninfo;
        // With max_times of 0 or less both panels stay hidden as CallAlliesInfo left them, though
        // the labels below are still filled.
        if (_sumninfo.max_times > 0)
        {
            SetCallAlliesUI(true);
        }

        _txtOfficer.text = string.Format(Lang.Get("我的官职：<Color=#ffcc00ff>{0}</Color>"),
            Constans.ChiefName[GetPlanetInfo().uchief]);
        _txtMaxTime.text = string.Format(Lang.Get("每日召唤次数：<Color=#00ff33ff>{0}/{1}</Color>"), _sumninfo.do_count,
            _sumninfo.max_times);
        _txtMaxPlayer.text = string.Format(Lang.Get("召唤人数：<Color=#00ff33ff>{0}</Color>"), _sumninfo.max_players);
        _txtCostItem.text = string.Format(Lang.Get("消耗道具：<Color=#00ccffff>{0}</Color>"),
            WorldUtils.ItemStrToDesc(_sumninfo.cost_items));

        // Remaining slots are max_players minus the planet's sms_count; 5 and 2 show "3/5".
        _txtLastNum.text = string.Format(Lang.Get("召唤人数：<Color=#ffcc00ff>{0}/{1}</Color>"),
            _sumninfo.max_players - GetPlanetInfo().sms_count, _sumninfo.max_players);
    }

    public void CallAlliesInfo()
    {
        // Hides both panels until the reply arrives, so no panel from earlier data stays visible
        // meanwhile.
        SetCallAlliesUI(false);

        Rpc.Send<P_SummonsInfo>(
            "getSummonsInfo",
            Json.ToJsonString(new object[0]),
            SetCallAlliesInfo
        );
    }

    public GameObject gameObject { get { return UI.gameObject; } }
    public void Update()
    {
        // Shows time left while sms_ets is ahead of server time, else the ended text; this runs
        // every frame, registered or not with an open page.
        if (GetPlanetInfo().sms_ets > TimeManager.ServerTimestamp)
        {
            _txtLastTime.text =
                string.Format(Lang.Get("召唤倒计时 <Color=#00ff33ff>{0}</Color>"),
                    WorldUtils.getLastTime(GetPlanetInfo().sms_ets));
        }
        else
        {
            _txtLastTime.text = Lang.Get("召唤已结束");
        }
    }
}
