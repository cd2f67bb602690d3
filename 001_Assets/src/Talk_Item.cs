/*
 * Builds the list rows of a chat dialog. ChatOtherItem draws a player message with name, level,
 * office icon, region, state and head; ChatSysItem draws a system line; ChatTimeItem draws a
 * timestamp separator. Each row binds child widgets by path in OnCreate and redraws from a P_Chat
 * in its refresh method. Message rows add a Button to the text on first use, enable it only when
 * the message carries a typed payload, and forward a click to the open _D_Talk dialog. Rows size
 * their root rect to the bubble, so the list spaces them by content.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChatOtherItem : ListItem
{
    Text[] _textMsg;
    Image[] _ImgChat;
    Text _textName, _textLv, _textRank, _textRegion, _textState, _textVip;

    Image _imgRank, _imgHead;
    Button _btnHead;

    Transform _stateChat, _stateWorld;

    RectTransform _chatRect;
    RectTransform _imgBgRect;
    bool _enableClick;
    P_Chat msg;
    private Vector3 _refPos;

    /// <summary>
    /// The popup anchor is the bubble rect's centre, offsetMax plus offsetMin halved, converted to
    /// world space through the _stateChat transform.
    /// </summary>
    void MsgOnClick()
    {
        if (!_enableClick)
            return;
        var a =  _imgBgRect.offsetMax + _imgBgRect.offsetMin;
       
        _refPos = a / 2;
        _refPos = _stateChat.transform.TransformPoint(_refPos);
        
       
        DialogManager
			.GetInstanceOfDialog<_D_Talk>()
			.ClickMessage(msg,_refPos);
    }

    void CheckPlayerInfo()
    {
        // Clicking the head opens the player-info dialog for the message set by the last Refresh.
        DialogManager.Show<_D_CheckPlayerInfo>().OnShow(msg);
    }

    public override void OnCreate()
    {
        _chatRect = transform.GetComponent<RectTransform>();

        // Index 0 is the regular-channel layout and index 1 the channel-100 layout; Refresh picks
        // the text and background by the same index.
        _textMsg = new[]
        {
            transform.Find<Text>("Chat/State/Text_msg", true),
            transform.Find<Text>("Chat/World/Text_msg",true)
        };
        _ImgChat = new[]
        {
            transform.Find<Image>("Chat/State/Img_bg", true),
            transform.Find<Image>("Chat/World/Img_bg", true)
        };


        _textName = transform.Find<Text>("UserInf/Text_Name", true);
        _textLv = transform.Find<Text>("Text_Lv", true);

        _textRank = transform.Find<Text>("UserInf/Text_Rank", true);
        _textRegion = transform.Find<Text>("UserInf/Text_Region", true);
        _textState = transform.Find<Text>("UserInf/Text_State", true);
        _textVip = transform.Find<Text>("UserInf/Text_Vip", true);

        _imgRank = transform.Find<Image>("UserInf/Img_Rank", true);
        _imgHead = transform.Find<Image>("Img_Head", true);

        _stateChat = transform.Find<Transform>("Chat/State", true);
        _stateWorld = transform.Find<Transform>("Chat/World", true);
        _btnHead = transform.Find<Button>("Img_Head",true);
        _btnHead.onClick.AddListener(CheckPlayerInfo);


    }


    /// <summary>
    /// Adds Button and SoundTrigger only when the text has no Button yet, so a reused row does not
    /// stack listeners; clickability is then toggled per message.
    /// </summary>
    void SetMsgClick(P_Chat data,Text t)
    {
        msg = data;
        Button b = t.gameObject.GetComponent<Button>();
        if (b == null)
        {
            b = t.gameObject.AddComponent<Button>();
            t.gameObject.AddComponent<SoundTrigger>();
            b.onClick.AddListener(MsgOnClick);
            
        }

        // A payload with type above 0 makes the message clickable; otherwise the Button is
        // disabled and MsgOnClick also returns early.
        if (data.data != null && data.dataObj().type > 0)
        {
            _enableClick = true;
            b.enabled=true;
            return;
        }
        _enableClick = false;
        b.enabled = false;
    }

    public void Refresh(P_Chat data)
    {
        _textName.text = data.uname;
        _textLv.text = "Lv." + data.ulevel;

        _textRank.gameObject.SetActive(false);

        _imgRank.sprite = Cfg.Office.GetOfficeSprite(data.uoffice_lv);
        _textRegion.text = Cfg.CastleName.GetAreaName(data.world_pos);

        // Channel 100 shows the sender's state label in its state colour; other channels hide it.
        if (data.channel == 100)
        {//当为W频道时
            _textState.gameObject.SetActive(true);
            _textState.text = string.Format("<Color={0}>{1}</Color>",_ColorConfig.GetStateColor(data.ustate), GameText.GetStateName(data.ustate));
        }
        else
        {
            _textState.gameObject.SetActive(false);
        }

        if (data.vip > 0)
        {
            _textVip.gameObject.SetActive(true);
            _textVip.text = "VIP" + data.vip;
        }
        else
        {
            _textVip.gameObject.SetActive(false);
        }

        _textVip.gameObject.SetActive(false);

        _imgHead.sprite = Cfg.Role.GetHeadIcon(data.uphoto);

        Text t;
        float extraX;

        // Channel 100 uses the second layout and adds 54 to the bubble width.
        if (data.channel == 100)
        {
            t = _textMsg[1];
            _stateChat.gameObject.SetActive(false);
            _stateWorld.gameObject.SetActive(true);
            extraX = 54;
            _imgBgRect = _ImgChat[1].rectTransform;
        }
        else
        {
            t = _textMsg[0];
            _stateChat.gameObject.SetActive(true);
            _stateWorld.gameObject.SetActive(false);
            extraX = 0;
            _imgBgRect = _ImgChat[0].rectTransform;
        }

        t.text = data.msg;
        t.raycastTarget = true;
        //调整聊天框大小
        Vector2 chatSize = _imgBgRect.sizeDelta;
        
        // Width is the preferred width capped at the text rect, so long lines wrap; e.g. preferred
        // 300, rect 400 on channel 100 gives 300 + 50 + 54 = 404, and height is the preferred
        // height plus 27.
        var textX = Mathf.Min(t.preferredWidth, t.rectTransform.rect.width);
        var textY = t.preferredHeight;
		chatSize.x = textX + 50 + extraX;
        chatSize.y = textY + 27;
        _imgBgRect.sizeDelta = chatSize;
        SetMsgClick(data,t);


        // Only non-clickable messages get the coordinate link: tapping a coordinate sets the
        // target planet, closes the chat dialog and switches to the World scene unless it is
        // already current.
        if (!_enableClick)
        {
            Text4Coord textMsg = t as Text4Coord;
            if (textMsg != null)
                textMsg._CoordCallback = coord =>
                {
                    WorldTrigger.Inst.SetNextTargetPos(WorldPositionCul.WorldPosToPlanetId(coord));
                    // close chat dlg
                    DialogManager.CloseDialog<_D_Talk>();
                    // jump to world
                    if (_GameSceneManager.Instance.CurrentScene.Name != "World")
                        _GameSceneManager.Instance.SwitchScene("World");
                };
        }
                

        // The row takes the bubble size so the list spaces rows by content.
        _chatRect.sizeDelta = chatSize;
		t.alignment = TextAnchor.MiddleLeft;
    }
}

public class ChatSysItem : ListItem
{
    Text _textSysMsg;
    RectTransform _ImgBg;
    RectTransform _chatRect;
    P_Chat msg;
    bool _enableClick;

    public override void OnCreate()
    {
        _textSysMsg = transform.Find<Text>("Image/Text_msg", true);
        _ImgBg = transform.Find<RectTransform>("Image", true);
        _chatRect = transform.GetComponent<RectTransform>();
    }

    /// <summary>
    /// Height follows the text's preferred height plus 27 while the width stays as laid out, and
    /// the row matches the background.
    /// </summary>
    public void RefreshAsSys(P_Chat data)
    {
        //调整聊天框大小

        _textSysMsg.text = string.Format("【{0}】{1}",data.uname,data.msg);
       
        _ImgBg.sizeDelta = new Vector2(_ImgBg.sizeDelta.x, _textSysMsg.preferredHeight + 27);
        _chatRect.sizeDelta = _ImgBg.sizeDelta;

        SetMsgClick(data, _textSysMsg);
    }

    /// <summary>
    /// Same lazy Button setup and payload check as in ChatOtherItem.
    /// </summary>
    void SetMsgClick(P_Chat data, Text t)
    {
        msg = data;
        Button b = t.gameObject.GetComponent<Button>();
        if (b == null)
        {
            b = t.gameObject.AddComponent<Button>();
            t.gameObject.AddComponent<SoundTrigger>();
            b.onClick.AddListener(MsgOnClick);
        }

        if (data.data != null && data.dataObj().type > 0)
        {
            _enableClick = true;
            b.enabled = true;
            return;
        }
        _enableClick = false;
        b.enabled = false;
    }

    void MsgOnClick()
    {
        if (!_enableClick)
            return;
        // System messages pass no anchor position.
        DialogManager.GetInstanceOfDialog<_D_Talk>().ClickMessage(msg, Vector3.zero);
    }
}

public class ChatTimeItem : ListItem
{

    Text _textTime;

    public override void OnCreate()
    {
        _textTime = transform.Find<Text>("Text_time", true);
    }

    public void Refresh(P_Chat data)
    {
        // Converted to server time and shown as two-digit month-day hour:minute, e.g. 5 March 9:07
        // gives 03-05 09:07.
        DateTime t = TimeManager.ToServerDateTime(data.ts);
        _textTime.text =
            string.Format("{0:D2}-{1:D2} {2:D2}:{3:D2}", t.Month, t.Day, t.Hour, t.Minute);
    }
}
