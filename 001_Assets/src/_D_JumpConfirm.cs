/*
 * Shows a small, non-fullscreen dialog that tells the player something is lacking and offers a way
 * to get it. OnShow picks the content by JumpType and DoRes by ResType. Either way, one of the
 * four panels Inf_01 to Inf_04 is made visible. Buttons whose action never changes get their
 * listeners once, in InitButton from OnCreate. _btnGet, whose target differs per case, is given a
 * new handler each time it is shown. Every method reads the children cached by InitRef, so InitRef
 * must have run first.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class _D_JumpConfirm : Dialog
{
    /// <summary>
    /// Alternative content panels; each case of OnShow and DoRes activates one of them and hides
    /// the others.
    /// </summary>
    GameObject _Inf1;
    GameObject _Inf2;
    GameObject _Inf3;
    GameObject _Inf4;

    /// <summary>
    /// Controls of panel Inf_01: the message, the per-case get button with its label, and the shop
    /// button.
    /// </summary>
    Text _txtInfo1;
    Button _btnGet;
    Button _btnBuy;
    Text _txtGet;

    /// <summary>
    /// Controls of panel Inf_02, the purchase offer used by the AF case.
    /// </summary>
    Text _txtInfo2;
    Button _btnCancel;
    Button _btnBuyTili;
    Text _txtBuyTili;

    /// <summary>
    /// The close button of Inf_03 and the button of Inf_04 that opens the pay dialog.
    /// </summary>
    Button _btn3;
    Button _btn4;

    /// <summary>
    /// Type and optional callback from the latest OnShow call.
    /// </summary>
    JumpType _type;
    Action _callback;
    protected override void InitRef()
    {
        // Children are resolved by fixed hierarchy paths; if a child is renamed in the prefab,
        // Find returns null and the .gameObject access throws.
        _Inf1 = transform.Find("Inf_01").gameObject;
        _Inf2 = transform.Find("Inf_02").gameObject;
        _Inf3 = transform.Find("Inf_03").gameObject;
        _Inf4 = transform.Find("Inf_04").gameObject;

        _txtInfo1 = transform.Find<Text>("Inf_01/Text");
        _btnGet = transform.Find<Button>("Inf_01/Buttons/Scroll View/Viewport/Content/Button");
        _btnBuy = transform.Find<Button>("Inf_01/Buttons/Scroll View/Viewport/Content/ButtonBuy");
        _txtGet = transform.Find<Text>("Inf_01/Buttons/Scroll View/Viewport/Content/Button/Text");

        _txtInfo2 = transform.Find<Text>("Inf_02/Text");
        _btnCancel = transform.Find<Button>("Inf_02/Buttons/Scroll View/Viewport/Content/Button");
        _btnBuyTili = transform.Find<Button>("Inf_02/Buttons/Scroll View/Viewport/Content/ButtonBuy");
        _txtBuyTili = transform.Find<Text>("Inf_02/Buttons/Scroll View/Viewport/Content/ButtonBuy/Text");

        _btn3 = transform.Find<Button>("Inf_03/Button");
        _btn4 = transform.Find<Button>("Inf_04/Button");
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        InitButton();
    }

    public override bool NeedBlurBackground()
    {
        return false;
    }

    /// <summary>
    /// Listeners added here stack on each call, so this must run only once per dialog instance,
    /// which OnCreate provides.
    /// </summary>
    void InitButton()
    {
        _btnCancel.onClick.AddListener(Close);
        _btn3.onClick.AddListener(Close);
        _btnBuyTili.onClick.AddListener(() =>
        {
            // The price is read at click time, not show time. If CheckWithFalseHandle returns
            // false, nothing is bought and the dialog stays open.
            int cost = Uinfo.Instance.Player.Info.u_tili_buy_need_gold;
            if (new ItemGold(cost).CheckWithFalseHandle())
            {
                Uinfo.Instance.Player.BuyTili();
                Close();
            }
        });
        _btnBuy.SetListener(() =>
        {
            // The mall opens on its shop tab only while Building_7 is unlocked, and any open tech
            // or command center dialog is closed. Otherwise an alert is shown. The confirm dialog
            // closes in both cases.
            if (Uinfo.Instance.Building.IsBuildingUnlock(BuildingType.Building_7))
            {
                DialogManager.Show<_D_Mall>().OnShow(_D_Mall.Id_Shop);
                if(DialogManager.IsDialogShown("_D_TechCenter"))
                    DialogManager.CloseDialog<_D_TechCenter>();
                if (DialogManager.IsDialogShown("_D_CommandCenter"))
                    DialogManager.CloseDialog<_D_CommandCenter>();
            }
            else
            {
                Alert.Ok(Lang.Get("可在商城中购买此功能礼包开启，指挥中心5级解锁商城。"));
            }
            Close();
        });
        _btn4.SetListener(() =>
        {
            DialogManager.Show<_D_Pay>().OnShow();
            Close();
        });
    }

    /// <summary>
    /// The callback, when given, is invoked at once inside OnShow and only for Exploit and Soldier,
    /// not on a button press. A type that matches no case leaves the panels as they were.
    /// </summary>
    public void OnShow(JumpType type, Action callback=null)
    {
        _type = type;
        _callback = callback;
        switch(_type)
        {
            case JumpType.AF:
                _Inf1.SetActive(false);
                int maxTiliBuyCount = Uinfo.Instance.DailyAction.MaxTiliBuyCount;
                int tiliBuyCount = Uinfo.Instance.Player.Info.u_tili_buy_count;
                // The offer panel shows while today's purchase count is below the daily maximum,
                // and Inf_03 shows otherwise. Example: max 5, count 2 gives the offer text with
                // 3/5 remaining.
                if (tiliBuyCount < maxTiliBuyCount)
                {
                    _Inf2.SetActive(true);
                    _Inf3.SetActive(false);
                    _Inf4.SetActive(false);
                    int cost = Uinfo.Instance.Player.Info.u_tili_buy_need_gold;
                    // A cost of zero or less selects the free first-purchase wording and label. A
                    // positive cost shows the remaining count and the price.
                    if (cost <= 0)
                    {
                        _txtInfo2.text = Lang.Get("指挥官，您的行动力不足！\n是否购买100行动力？");
                        _txtBuyTili.text = Lang.Get("首次免费购买");
                    }
                    else
                    {
                        _txtInfo2.text = string.Format(Lang.Get("指挥官，今日还可购买{0}/{1}次行动力"), maxTiliBuyCount - tiliBuyCount, maxTiliBuyCount);
                        _txtInfo2.text += "\n";
                        _txtInfo2.text += string.Format(Lang.Get("是否<Color=#ffcc00ff>花费{0}氪金</Color>购买<Color=#00ff33ff>100行动力</color>？"), cost);
                        _txtBuyTili.text = Lang.Get("购买");
                    }
                }
                else
                {
                    _Inf2.SetActive(false);
                    _Inf3.SetActive(true);
                    _Inf4.SetActive(false);
                }
                break;
            case JumpType.Exploit:
                _Inf1.SetActive(true);
                _Inf2.SetActive(false);
                _Inf3.SetActive(false);
                _Inf4.SetActive(false);
                _txtInfo1.text = Lang.Get("指挥官，您的功勋不足！\n商店可购买功勋");
                // _btnGet is shared by Exploit, Soldier and DoRes, so it is re-shown and its
                // handler reassigned through SetListener on every show.
                _btnGet.gameObject.SetActive(true);
                _btnGet.SetListener(() =>
                {
                    DialogManager.Show<_D_Top_CountryBuild>().OnShow();
                    Close();
                });
                _txtGet.text = Lang.Get("前往建设");
                if (_callback != null)
                {
                    _callback();
                }
                break;
            case JumpType.ResRobot:
                _Inf1.SetActive(true);
                _Inf2.SetActive(false);
                _Inf3.SetActive(false);
                _Inf4.SetActive(false);
                cfg_vip_shop rob = Cfg.VipShop.GetData(71);
                // The level comes from the second '|'-separated field of the condition of vip-shop
                // entry 71. A condition without '|' throws IndexOutOfRangeException, and a
                // non-numeric field throws FormatException.
                int robotLv = int.Parse(rob.condition.Split('|')[1]);
                _txtInfo1.text = string.Format(Lang.Get("商店亲密度达到Lv.{0}后有几率贩卖征收机器人礼包"),robotLv);
                _btnGet.gameObject.SetActive(false);
                break;
            case JumpType.TechRobot:
                _Inf1.SetActive(true);
                _Inf2.SetActive(false);
                _Inf3.SetActive(false);
                _Inf4.SetActive(false);
                // Same parsing as above, for vip-shop entry 73.
                cfg_vip_shop rob1 = Cfg.VipShop.GetData(73);
                int robotLv1 = int.Parse(rob1.condition.Split('|')[1]);
                _txtInfo1.text = string.Format(Lang.Get("商店亲密度达到Lv.{0}后有几率贩卖智能机器人礼包"), robotLv1);
                _btnGet.gameObject.SetActive(false);
                break;
            case JumpType.Soldier:
                _Inf1.SetActive(true);
                _Inf2.SetActive(false);
                _Inf3.SetActive(false);
                _Inf4.SetActive(false);
                // Both buttons are re-shown explicitly because the robot cases and DoRes may have
                // hidden _btnGet earlier.
                _btnBuy.gameObject.SetActive(true);
                _btnGet.gameObject.SetActive(true);
                _txtInfo1.text = Lang.Get("指挥官，您战舰的士兵不足！\n商店可以购买士兵");
                _txtGet.text = Lang.Get("前往招募");
                _btnGet.SetListener(() =>
                {
                    // A free factory whose pos is 0 counts as none, and an alert replaces the
                    // recruit screen.
                    if (Uinfo.Instance.Produce.GetFreeRobotFactory().pos != 0)
                    {
                        DialogManager.Show<_D_RobotFactory>().OnShow(21, 1, 0);
                    }
                    else
                    {
                        Alert.Ok(Lang.Get("请指挥官先建造兵营以招募士兵。"));
                    }
                    Close();
                });
                if (_callback != null)
                {
                    _callback();
                }
                break;
            case JumpType.Kr:
                _Inf1.SetActive(false);
                _Inf2.SetActive(false);
                _Inf3.SetActive(false);
                _Inf4.SetActive(true);
                break;

        }
    }

    /// <summary>
    /// Separate entry point for a missing resource, showing Inf_01 with the resource name. The
    /// collect button appears only while TaxInfo.free_count is above zero. It opens the command
    /// center with argument 1 and closes this dialog.
    /// </summary>
    public void DoRes(ResType type)
    {
        _Inf1.SetActive(true);
        _Inf2.SetActive(false);
        _Inf3.SetActive(false);
        _Inf4.SetActive(false);
        _txtInfo1.text = string.Format(Lang.Get("指挥官，您的{0}不足！\n是否通过下面途径前往获取？"), GameText.GetResName(type));
        _btnBuy.gameObject.SetActive(true);
        if (Uinfo.Instance.Res.TaxInfo.free_count > 0)
        {
            _btnGet.gameObject.SetActive(true);
            _txtGet.text = Lang.Get("前往征收");
            _btnGet.SetListener(() =>
            {
                DialogManager.Show<_D_CommandCenter>().OnShow(1);
                Close();
            });
        }
        else
        {
            _btnGet.gameObject.SetActive(false);
        }
    }
}
