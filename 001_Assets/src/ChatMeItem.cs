/*
 * Chat list row for one message. OnCreate caches child widgets, and Refresh fills the user info,
 * picks the State or World bubble by channel, sizes the bubble and row to the text, and wires
 * clicks. A message whose data object has a positive type becomes clickable and forwards to the
 * talk dialog with the bubble's centre in world space. Otherwise a coordinate-link text can jump
 * to a planet in the World scene.
 */
using UnityEngine;
using UnityEngine.UI;


public class ChatMeItem : ListItem
{
	// Child
	private Text[]	_textMsg;
    private Image[] _ImgChat;
	private Text	_textName;
	private Text	_textLv;
	private Text	_textRank;
	private Text	_textRegion;
	private Text	_textState;
	private Text	_textVip;
	private Image	_imgRank;
	private Image	_imgHead;
	
	private	Transform		_stateChat;
	private	Transform		_stateWorld;
	
	private RectTransform	_chatRect;
	private RectTransform	_imgBgRect;

	private bool			_enableClick;
	
	public override void OnCreate()
	{
		//RootTransform
		_chatRect = transform.gameObject.GetComponent<RectTransform>();
		_textMsg		= new Text[2];
		_ImgChat		= new Image[2];
		_textMsg[0]	= transform.Find<Text>("Chat/State/Text_msg");
		_textMsg[1]	= transform.Find<Text>("Chat/World/Text_msg");
        _ImgChat[0] = transform.Find<Image>("Chat/State/Img_bg");
        _ImgChat[1] = transform.Find<Image>("Chat/World/Img_bg");
		_textName		= transform.Find<Text>("UserInf/Text_Name");
		_textLv			= transform.Find<Text>("Text_Lv");
		_textRank		= transform.Find<Text>("UserInf/Text_Rank");
		_textRegion		= transform.Find<Text>("UserInf/Text_Region");
		_textState		= transform.Find<Text>("UserInf/Text_State");
		_textVip		= transform.Find<Text>("UserInf/Text_Vip");
		_imgRank		= transform.Find<Image>("UserInf/Img_Rank");
		_imgHead		= transform.Find<Image>("Img_Head");
		//Chat/State , Chat/World
		_stateChat		= transform.Find<Transform>("Chat/State");
		_stateWorld		= transform.Find<Transform>("Chat/World");
	}
	private P_Chat msg;
	
	private void MsgOnClick(){
		if(!_enableClick) return;

        // The bubble centre in local space is the mean of its offsetMin and offsetMax corners,
        // e.g. (0,0) and (200,60) give (100,30). It is then converted to world space through the
        // State node.
        _refPos = (_imgBgRect.offsetMax + _imgBgRect.offsetMin) / 2.0f;

        _refPos = _stateChat.transform.TransformPoint(_refPos);
		DialogManager.GetInstanceOfDialog<_D_Talk>().ClickMessage(msg, _refPos);
	}
	
	private void SetMsgClick(P_Chat data,Text t){
		msg = data;
		Button btn = t.gameObject.GetComponent<Button>();
		// The Button, sound trigger and listener are added only once per text object, so later
		// refreshes reuse them instead of stacking listeners.
		if(btn == null){
			btn = t.gameObject.AddComponent<Button>();
			t.gameObject.AddComponent<SoundTrigger>();
			btn.onClick.AddListener(MsgOnClick);
		}

		// The row is clickable only when the message carries data whose type is above zero;
		// otherwise both the flag and the button are turned off.
		if( data.data != null && data.dataObj().type >0 ){
			_enableClick = true;
			btn.enabled = true;
			return;
		}

		_enableClick = false;
		btn.enabled = false;
		
	}

    private Vector3 _refPos;

	private void OnCoordClick(Vector2 coord)
	{
		WorldTrigger.Inst.SetNextTargetPos(WorldPositionCul.WorldPosToPlanetId(coord) );
		DialogManager.CloseDialog<_D_Talk>();
		// The target planet is set first; the scene switch happens only when the World scene is
		// not already current.
		if (_GameSceneManager.Instance.CurrentScene.Name != "World")
		{
			_GameSceneManager.Instance.SwitchScene("World");
		}
	}

	public void Refresh(P_Chat data)
	{
		_textName.text = data.uname;		
		_textLv.text = "Lv." + data.ulevel;
		_textRank.gameObject.SetActive(false);
        if (data.channel == 100){
			_textState.gameObject.SetActive(true);
            _textState.text = string.Format("<Color={0}>{1}</Color>", _ColorConfig.GetStateColor(data.ustate), GameText.GetStateName(data.ustate));
        }else{
			_textState.gameObject.SetActive(false);
		}

		if(data.vip > 0)
		{
			_textVip.gameObject.SetActive(true);
			_textVip.text = "VIP" + data.vip;
		}
		else
		{
			_textVip.gameObject.SetActive(false);
		}
        _textVip.gameObject.SetActive(false);
		
		_imgRank.sprite = Cfg.Office.GetOfficeSprite(data.uoffice_lv);
		_textRegion.text = Cfg.CastleName.GetAreaName(data.world_pos);
		_imgHead.sprite = Cfg.Role.GetHeadIcon(data.uphoto);
		
		Text t;
		float inWidth = 0;
		
		// Channel 100 uses the World bubble, which gets 54 extra width units; every other channel
		// uses the State bubble with none.
		if(data.channel == 100){
			t = _textMsg[1];
			_stateChat.gameObject.SetActive(false);
			_stateWorld.gameObject.SetActive(true);
			inWidth = 54.00f;
			_imgBgRect = _ImgChat[1].rectTransform;
		}else{
			t = _textMsg[0];
			_stateChat.gameObject.SetActive(true);
			_stateWorld.gameObject.SetActive(false);
			inWidth = 0.00f;
			_imgBgRect = _ImgChat[0].rectTransform;
		}
		
		t.text = data.msg;
		t.raycastTarget = true;

		Vector2 sd = _imgBgRect.sizeDelta;

        // Width is capped at the text box width, so long messages wrap. E.g. preferred 300 in a
        // 240-wide box gives 240, so the bubble is 240 + 50 + inWidth wide and preferredHeight +
        // 27 tall.
        float x = Mathf.Min(t.preferredWidth, t.rectTransform.rect.width);
		float y = t.preferredHeight;
		
		sd.x = x + 50f + inWidth;
		sd.y = y + 27f;

		_imgBgRect.sizeDelta = sd;

		SetMsgClick(data,t);

		if(!_enableClick){
            var normalTxt = t as Text4Coord;
            if (normalTxt != null)
            {
                // Removing before adding keeps exactly one OnCoordClick subscription when the row
                // is refreshed again.
                normalTxt._CoordCallback -= OnCoordClick;
                normalTxt._CoordCallback += OnCoordClick;
            }

        }

        // The row takes the bubble's size so the list spaces rows to fit the message.
        _chatRect.sizeDelta = sd;
		
		// Text that fits within its box is right-aligned, while text wider than the box wraps and
		// is left-aligned.
		if(t.preferredWidth <= t.rectTransform.rect.width)
			t.alignment = TextAnchor.MiddleRight;
		else
			t.alignment = TextAnchor.MiddleLeft;
	}
}
