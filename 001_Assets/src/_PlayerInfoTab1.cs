/*
 * Shows the player's profile tab: uid, name, level and experience, action points out of 100,
 * state, power, honor, head icon and month card time. Awake finds the widgets. OnCreate sets uid,
 * state and head icon, wires the buttons, and subscribes to action point, photo and name events
 * and to a once-per-second tick. OnShow fills the remaining fields each time the tab appears.
 * RefreshLeftTime runs both from OnShow and on every tick to keep the month card countdown
 * current.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// _PlayerInfoTab1信息页签
/// </summary>
public class _PlayerInfoTab1 : TabViewBase
{
    private Text _textUid;
    private Text _textName;
    private Text _textLv;
    private Text _textExp;
    private Text _textTili;
    private Text _textState;
    private Text _textPower;
    private Text _textHornor;
    private Image _imgHeadicon;
    private Slider _expSlider;
    private Slider _tiliSlider;
    private Button _setBtn;
    private Button _btnBuyTili;
    private Text _leftTimeText;
    private Button _privilegeBtn;

    public override void Awake()
    {
        base.Awake();
        _textUid = transform.Find<Text>("ScrollView/Viewport/Content/User_Inf/Text_UID");
        _textName = transform.Find<Text>("ScrollView/Viewport/Content/User_Inf/Text_Name");
        _textLv = transform.Find<Text>("ScrollView/Viewport/Content/User_Inf/Text_Lv");
        _textExp = transform.Find<Text>("ScrollView/Viewport/Content/User_Inf/SliderExp/Text_exp");
        _textTili = transform.Find<Text>("ScrollView/Viewport/Content/User_Inf/SliderTili/TextTili");
        _textState = transform.Find<Text>("ScrollView/Viewport/Content/User_Inf/TextState");
        _textPower = transform.Find<Text>("ScrollView/Viewport/Content/User_Inf/TextPower");
        _textHornor = transform.Find<Text>("ScrollView/Viewport/Content/User_Inf/TextHonor");
        _imgHeadicon = transform.Find<Image>("ScrollView/Viewport/Content/User_Inf/UserIcon");
        _expSlider = transform.Find<Slider>("ScrollView/Viewport/Content/User_Inf/SliderExp");
        _tiliSlider = transform.Find<Slider>("ScrollView/Viewport/Content/User_Inf/SliderTili");
        _setBtn = transform.Find<Button>("ScrollView/Viewport/Content/User_Inf/SetButton");
        _btnBuyTili = transform.Find<Button>("ScrollView/Viewport/Content/User_Inf/AddButton");
        _leftTimeText = transform.Find<Text>("ScrollView/Viewport/Content/User_Inf/Text_lefttime");
        _privilegeBtn = transform.Find<Button>("ScrollView/Viewport/Content/User_Inf/Btn_privilege");
        
    }

    public override void OnCreate()
    {
        _textUid.text = string.Format("(UID:{0})", User.Uid);
        _textState.text = string.Format(Lang.Get("势力: {0}"), GameText.GetStateName(Uinfo.Instance.Player.Info.ustate));
        _imgHeadicon.sprite = Cfg.Role.GetBodyIcon(Uinfo.Instance.Player.Info.uphoto);
        _setBtn.onClick.AddListener(() => {
            DialogManager.Show<_D_ChangePlayerName>().OnShow();
        });
        _btnBuyTili.onClick.AddListener(OnClickBuyTili);
        _privilegeBtn.onClick.SetListener(() =>
        {
            DialogManager.Show<_D_Pay>().OnShow(1);
        });
        // These handlers each update one field when the matching event fires, so the tab stays
        // current without a full OnShow.
        EventCenter.Instance.UpdatePlayerTili.AddListener(RefreshTili);
        EventCenter.Instance.UpdatePlayerPhoto.AddListener(RefreshPhoto);
        EventCenter.Instance.UpdatePlayerName.AddListener(RefreshName);
        // Adds RefreshLeftTime to the per-second tick; the handler ignores its long argument.
        TimeManager.Instance.TimePassSecond += RefreshLeftTime;
    }
    void RefreshPhoto()
    {
        _imgHeadicon.sprite = Cfg.Role.GetBodyIcon(Uinfo.Instance.Player.Info.uphoto);
    }
    void RefreshName()
    {
        _textName.text = Uinfo.Instance.Player.Info.uname;
    }

    void RefreshTili()
    {
        var info = Uinfo.Instance.Player.Info;
        // Action points are shown against a fixed cap of 100: a value of 45 shows "45/100" and
        // sets the slider to 0.45.
        _textTili.text = info.u_tili + "/100";
        _tiliSlider.normalizedValue = info.u_tili / 100f;
    }
    void OnClickBuyTili()
    {
        int tili = Uinfo.Instance.Player.Info.u_tili;
        // A purchase is tried only below the cap; at 100 or more an alert says the points are
        // full.
        if (tili < 100)
        {
            Uinfo.Instance.Player.TryBuyTili(null);
        }
        else
        {
            Alert.Ok(Lang.Get("行动力已满，无需购买"));
        }
    }
    public override void OnShow()
    {
        var info = Uinfo.Instance.Player.Info;
        _textName.text = info.uname;
        _textLv.text = "Lv." + info.ulevel;
        int needExp = Cfg.Role.GetNeedExp(info.ulevel);
        _textExp.text = info.uexp + "/" + needExp;
        // The cast to float avoids integer division: 30 of 120 experience gives 0.25 rather than
        // 0.
        _expSlider.normalizedValue = (float)info.uexp / needExp;
        RefreshTili();
        _textPower.text = Lang.Get("战力") +": "+ info.upower;
        _textHornor.text = Lang.Get("功勋") +": "+ info.uface;

        RefreshLeftTime(TimeManager.ServerTimestamp);
    }
    public override void OnClose()
    {

    }
    void RefreshLeftTime(long obj)
    {
        // With no month card data, or when getCrad is false, both the countdown and the privilege
        // button are hidden.
        if (Uinfo.Instance.MonthCard == null ||  !Uinfo.Instance.MonthCard.getCrad)
        {
            _leftTimeText.gameObject.SetActive(false);
            _privilegeBtn.gameObject.SetActive(false);
            return;
        }
        if (Uinfo.Instance.MonthCard.leftTime >= 0 )
        {
            if (!_leftTimeText.IsActive())
            {
                _leftTimeText.gameObject.SetActive(true);
            }
            // leftTime is read as seconds: 90061 becomes 1 day, 1 hour, 1 minute and 1 second,
            // printed without zero padding as 1d 1：1：1.
            System.TimeSpan time = new System.TimeSpan(0, 0, (int)Uinfo.Instance.MonthCard.leftTime);
            _leftTimeText.text =  string.Format(Lang.Get("月卡剩余时间 <Color=#00ff00ff>{0}d {1}：{2}：{3}</Color>"), time.Days, time.Hours, time.Minutes, time.Seconds);
        }
        else
        {
            // A negative remaining time hides the same two widgets as the no-card case.
            _leftTimeText.gameObject.SetActive(false);
            _privilegeBtn.gameObject.SetActive(false);
        }
    }
}
