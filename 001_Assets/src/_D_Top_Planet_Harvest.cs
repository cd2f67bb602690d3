/*
 * Shows a popup for collecting a planet's stored production. OnShow saves the planet info and
 * parameters, fills the cost and drop lines, chooses a panel by comparing the planet's state with
 * the player's, and sets the timer texts. Update calls SetTimeText again each time it runs, so the
 * countdown changes to the harvest prompt once server time passes the ready timestamp. Harvest
 * checks level, readiness and the uface balance, then asks for confirmation and sends
 * "gainCqrCastle". The lord button confirms a cost and sends "applyCityCastlelan" through BeLord.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 太空站征收
/// </summary>
public class _D_Top_Planet_Harvest : Dialog, IUpdate
{
    private Button _btnBeLord;
    private Button _btnH1;
    private Button _btnH2;
    private Text _text_leftTime;
    private Text _text_timeDesc;
    private Text _text_timeToHarvest;
    private Text _text_needItem;
    private _PlnItemMod _itemLineMod;
    private Text _text_desc;
    /// <summary>
    /// The panels are held in the order mod1, mod2, mod3; OnShow hides them all and then turns on
    /// only index 1 or index 2.
    /// </summary>
    private Transform[] _mods;

    /// <summary>
    /// Both values are set only in OnShow, and every button handler reads them, so OnShow must run
    /// before any click.
    /// </summary>
    private P_WorldUnitInfo _planetInfo;
    private P_NpcPlanetParams _planetParams;


    /// <summary>
    /// True when the planet has a conqueror uid (cqr_uid &gt; 0); SetTimeText uses it to choose
    /// between the production timer texts and the plain time description.
    /// </summary>
    private bool _showProduce;
    /// <summary>
    /// Copied from ready_ts in OnShow; Harvest and SetTimeText both compare it with
    /// TimeManager.ServerTimestamp.
    /// </summary>
    private long _prdcReadyTs;

    protected override void InitRef()
    {
        _btnBeLord = FindButton("Main/Npc_empty/mod1/_btnBeLord");
        _btnH1 = FindButton("Main/Npc_empty/mod1/_btnH1");
        _btnH2 = FindButton("Main/Npc_empty/mod2/_btnH2");
        _text_leftTime = FindText("Main/Npc_empty/Main/Text_ProduceTime/_text_leftTime");
        _text_timeDesc = FindText("Main/Npc_empty/Main/Text_ProduceTime/_text_timeDesc");
        _text_timeToHarvest = FindText("Main/Npc_empty/Main/Text_ProduceTime/_text_timeToHarvest");
        _text_needItem = FindText("Main/Npc_empty/Main/_text_needItem");

        _text_desc = FindText("Main/Npc_empty/mod3/_text_desc");
        // The line module is attached at runtime and initialised here, before OnShow calls
        // ShowProduction on it.
        _itemLineMod = Find("Main/Npc_empty/Main/_itemLineMod").gameObject.AddBehaviour<_PlnItemMod>();
        _itemLineMod.Init(4);
        _mods = new Transform[]
        {
            Find<Transform>("Main/Npc_empty/mod1"),
            Find<Transform>("Main/Npc_empty/mod2"),
            Find<Transform>("Main/Npc_empty/mod3"),
        };
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        _btnH2.onClick.AddListener(Harvest);
        _btnH1.onClick.AddListener(Harvest);
        _btnBeLord.onClick.AddListener(() =>
        {
            // 864000 seconds is 10 days (864000 / 86400), and it is formatted as the term length
            // in the prompt.
            var alert = Alert.YesNo(Lang.Get("确定花费{0},担任{1}的领主么？\n领主任期为{2}"), WorldUtils.ItemStrToDesc(_planetParams.rebuildItem), _planetInfo.planet_name2, WorldUtils.getLastTime_desc(864000));
            // BeLord runs only on Yes; the alert closes right after the request is sent, without
            // waiting for the reply.
            alert.SetYesCallback(() =>
            {
                BeLord();
                alert.Close();
            });
        });
    }

    private void ClearTimeTexts()
    {
        _text_leftTime.gameObject.SetActive(false);
        _text_timeDesc.gameObject.SetActive(false);
        _text_timeToHarvest.gameObject.SetActive(false);
    }

    public void OnShow(P_WorldUnitInfo planetInfo, P_NpcPlanetParams planetParams)
    {
        _planetInfo = planetInfo;
        _planetParams = planetParams;
        // The value is cached so the Update-driven timer does not go back to _planetParams on
        // every tick.
        _prdcReadyTs = _planetParams.ready_ts;

        _text_needItem.text = Lang.Get("征收消耗:") + WorldUtils.ItemStrToDesc(_planetParams.need_item);
        _itemLineMod.ShowProduction(_planetParams.drop);

        // All three timer texts are hidden first, so none left over from an earlier planet stays
        // visible; SetTimeText then turns on only the ones this planet needs.
        ClearTimeTexts();

        //mods
        for (var i = 0; i < _mods.Length; i++)
            _mods[i].gameObject.SetActive(false);
        // When the planet's state matches the player's state, mod2 with the harvest button is
        // shown. Otherwise mod3 shows the occupier's state name, looked up in STATE_NAME by the
        // planet's state.
        if (planetInfo.state == Uinfo.Instance.Player.Info.ustate)
        {
            _mods[1].gameObject.SetActive(true);
        }
        else
        {
            _mods[2].gameObject.SetActive(true); //别人占领的不能征收
            _text_desc.text = string.Format(Lang.Get("{0}占领，无法征收"), WorldUtils.STATE_NAME[_planetInfo.state]);
        }

        if (planetParams.cqr_uid > 0)
        {
            _showProduce = true;
        }
        else
        {
            _showProduce = false;
        }
        SetTimeText();
    }

    private void Harvest()
    {
        // Commander level 45 is required before any other check is made.
        if (Uinfo.Instance.Player.Info.ulevel < 45)
        {
            Alert.Ok(Lang.Get("指挥官先磨砺至45级,再来征收装备图纸吧"));
            return;
        }
        // Blocks harvesting while the production timestamp is still in the future.
        if (_prdcReadyTs > TimeManager.ServerTimestamp)
        {
            MessageManager.Show(Lang.Get("生产尚未完成"));
            return;
        }

        // Only the first parsed item of need_item is used for the cost.
        var needItem = GlobalUtils.ParseItem(_planetParams.need_item);
        var bigCastlePlanId = GetItemidByCastleLv(_planetParams.land_lv);
        var count = 0;
        // Holding at least one of the item picked for this land level doubles the cost. For
        // example, a need count of 50 becomes 100.
        if (Uinfo.Instance.Bag.GetItemCount(bigCastlePlanId) > 0)
        {
            count = needItem[0].count * 2;
        }
        else
            count = needItem[0].count;
        // The doubled or plain count is compared with the player's uface value. If it is short,
        // the jump dialog opens and no request is sent.
        if (count > Uinfo.Instance.Player.Info.uface)
        {
            var dia = DialogManager.Show<_D_JumpConfirm>();
            dia.OnShow(JumpType.Exploit);
            return;
        }
        _AlertYesNo alert;
        // The same bag check is repeated to pick the prompt text. The double prompt also states
        // that one of the land-level item is used.
        if (Uinfo.Instance.Bag.GetItemCount(bigCastlePlanId) > 0)
        {
            alert = Alert.YesNo(string.Format(Lang.Get("是否使用 {0}x{1} 征收本次产出的物资？\n双倍征收，消耗 {2}x{3}"), "<Color=" + _ColorConfig.GetQuaColorText(Cfg.Item.GetItemQua(needItem[0].id)) + ">" + Cfg.Item.GetItemName(needItem[0].id) + "</Color>", count, "<Color=" + _ColorConfig.GetQuaColorText(Cfg.Item.GetItemQua(bigCastlePlanId)) + ">" + Cfg.Item.GetItemName(bigCastlePlanId) + "</Color>", 1));
        }
        else
        {
            alert = Alert.YesNo(string.Format(Lang.Get("是否使用 <Color={2}>{0}</Color>x{1} 征收本次产出的物资？"), Cfg.Item.GetItemName(needItem[0].id), count, _ColorConfig.GetQuaColorText(Cfg.Item.GetItemQua(needItem[0].id))));
        }

        alert.SetYesCallback(() =>
        {
            // On success the reply holds 1 at index 0 and an object at index 1 with "drop" and
            // "cost" strings. The drop is shown and added, and the cost is applied before the
            // popup closes. Any other code shows the translated error from index 1.
            Rpc.SendWithTouchBlocking("gainCqrCastle", Json.ToJsonString(_planetInfo.planet_id), (LitJson.JsonData jdata) =>
            {
                if ((int)jdata[0] == 1)
                {
                    MessageManager.ShowRewards(jdata[1]["drop"].ToString());
                    Uinfo.Instance.AddItem(jdata[1]["drop"].ToString());
                    Uinfo.Instance.AddItem(jdata[1]["cost"].ToString(), false);
                    Close();
                }
                else
                {
                    Alert.Ok(Lang.TranslateJsonString((jdata[1].ToString())));
                }
            });

            // The confirmation closes as soon as the request is sent; the reply is handled later
            // by the callback above.
            alert.Close();
        });
    }

    /// <summary>
    /// 担任领主
    /// </summary>
    private void BeLord()
    {
        // The reply has the same shape as the harvest reply: 1 at index 0 means success, and
        // otherwise index 1 holds an error to translate.
        Rpc.SendWithTouchBlocking("applyCityCastlelan", Json.ToJsonString(_planetInfo.planet_id), (LitJson.JsonData jdata) =>
        {
            if ((int)jdata[0] == 1)
            {
                Alert.Ok(Lang.Get("恭喜您成为{0}的领主"), _planetInfo.planet_name2);
                Close();
            }
            else
            {
                Alert.Ok(Lang.TranslateJsonString((jdata[1].ToString())));
            }
        });
    }

    private void SetTimeText()
    {
        // While production is pending, only the countdown is shown. Once ready, the countdown is
        // blanked and hidden and the harvest text is shown. When there is no conqueror, only the
        // time description is shown.
        if (_showProduce == true)
        {
            if (_prdcReadyTs > TimeManager.ServerTimestamp)
            {
                _text_leftTime.text = string.Format("<color=#99FFFFFF>{0}</color><color=#00FF33FF>{1}</color>", Lang.Get("天体生产中"), WorldUtils.getLastTime_HMS(_prdcReadyTs));
                _text_leftTime.gameObject.SetActive(true);
                _text_timeToHarvest.gameObject.SetActive(false);
            }
            else
            {
                _text_leftTime.text = " ";
                _text_leftTime.gameObject.SetActive(false);
                _text_timeToHarvest.gameObject.SetActive(true);
            }
        }
        else
        {
            _text_timeDesc.gameObject.SetActive(true);
        }
    }

    public void Update()
    {
        SetTimeText();
    }

    /// <summary>
    /// Maps a land level onto one item id by upper bounds checked in order. For example, level 7
    /// fails "&lt;= 5" and passes "&lt;= 9", so it returns 10053. Any level above 25 gets 10059.
    /// </summary>
    public int GetItemidByCastleLv(int land_lv)
    {
        if (land_lv <= 2)
            return 10051;
        else if (land_lv <= 5)
            return 10052;
        else if (land_lv <= 9)
            return 10053;
        else if (land_lv <= 12)
            return 10054;
        else if (land_lv <= 15)
            return 10055;
        else if (land_lv <= 19)
            return 10056;
        else if (land_lv <= 21)
            return 10057;
        else if (land_lv <= 25)
            return 10058;
        else
            return 10059;
    }
}
