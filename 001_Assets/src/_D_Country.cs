/*
 * Full-screen nation dialog. It shows the player's rank, office, honor and bonus, plus the
 * nation's level, experience, notice and commander. Buttons open sub-dialogs, and event listeners
 * registered in OnCreate redraw parts of the view when game data changes. Nation data comes from
 * Uinfo.Instance.State, which OnShow creates and loads from the server on first use before calling
 * Refresh. Small effect objects over the buttons mark pending actions such as elections or mission
 * rewards.
 */
using UnityEngine;
using UnityEngine.UI;
public class _D_Country : Dialog
{
	public override bool IsFullScreen()
	{
		return true;
	}

	#region 字段
	Button _btnRankList; //  排行榜
	Button _btnBuild; //城市建设
	Button _btnOffice;
	Button _btnExChange; // 兑换
	Button _btnPlanets; //附属星球
	/// <summary>
	/// Indexed in InitRef's order: 0 Build, 1 Office, 2 RankList, 3 WareHouse, 4 Exchange, 5
	/// Planets.
	/// </summary>
	GameObject[] _btnEffects;

	Text _textCountryLv; // 国家等级
	Text _textHornor; // 功勋
	Text _textPlayerRank; //排名
	Text _textMilitary; // 军衔
	Text _textOffice; // 官衔
	Text _textExp; // exp
	Slider _sliderExp;

	Text _textStateName; // 国家名
	Text _textStateNotice; // 公告
	InputField _inputStateNotice;
	Button _changeNotic;
	Text _textStateLeader; // 统领
	Image _imgState;

	Button _promotionBtn; // 晋升按钮

	Text _textMilitaryPlus;

	GameObject _particleOffice;
	#endregion

	protected override void OnCreate()
	{
		InitUI();
		InitButtons();
		InitEvents();
		SetStateMissionEffect();

		helpType = HelpType.UnionBuild;
	}

	void InitEvents()
	{
		EventCenter.Instance.UpdateStateBuild.AddListener(RefreshStateBuildInfo);
		EventCenter.Instance.UpdatePlayerHonor.AddListener(RefreshPlayerInfo);
		// Only the rank text is redrawn on an office change, not the whole player panel.
		EventCenter.Instance.UpdatePlayerOffice.AddListener(() =>
		{
			_textMilitary.text = string.Format("{0}：<Color=#00CCFFFF>{1}</Color>", Lang.Get("我的军衔"), Cfg.Office.GetOfficeName(Uinfo.Instance.Player.Info.uoffice_lv));
		});
		EventCenter.Instance.RefreshStateMissionState.AddListener(SetStateMissionEffect);

		EventCenter.Instance.ElectionUpdate.AddListener(RefreshPlayerInfo);

		EventCenter.Instance.Push.AddListener((opcade, data) =>
		{
			// Only push opcode 2060 triggers a redraw of the player panel; all other pushes are
			// ignored.
			if (opcade == 2060)
			{
				RefreshPlayerInfo();
			}
		});
	}

	void InitButtons()
	{
		_btnExChange.onClick.AddListener(() =>
		{
			DialogManager.Show<_D_StateMission>().OnShow();
		});

		_btnRankList.onClick.AddListener(() =>
		{
			DialogManager.Show<_D_Top_Country_Rank>().OnShow();
		});

		_btnBuild.onClick.AddListener(() =>
		{
			DialogManager.Show<_D_Top_CountryBuild>().OnShow();
		});

		_btnOffice.onClick.AddListener(() =>
		{
			// The first click records that the official dialog has been opened, and hides the
			// office particle for good.
			if (!Uinfo.Instance.Election.DialogHasOpend)
			{
				Uinfo.Instance.Election.DialogHasOpend = true;
				_particleOffice.SetActive(false);
			}
			DialogManager.Show<_D_Top_Country_Official>().OnShow();
		});

		_btnPlanets.onClick.AddListener(() =>
		{
			DialogManager.Show<_D_StatePlanets>().OnShow();
		});

		_promotionBtn.onClick.AddListener(() =>
		{
			DialogManager.Show<_Dialog_MilitaryRank>().OnShow();
		});

		_changeNotic.onClick.AddListener(() =>
		{
			// An empty notice is rejected locally without a request. On success (data[0] == 1) the
			// nation data is reloaded and the view redrawn; otherwise data[1] holds the message
			// shown to the user.
			if (!string.IsNullOrEmpty(_inputStateNotice.text))
			{
				Rpc.SendWithTouchBlocking("changeStateDesc", Json.ToJsonString(_inputStateNotice.text), (data) =>
				{
					if ((int)data[0] == 1)
					{
						Uinfo.Instance.State.Refresh(Refresh);
					}
					else
					{
						Alert.Ok(Lang.TranslateJsonString((string)data[1]));
					}
				});
			}
			else
			{
				Alert.Ok(Lang.Get("公告不能为空"));
			}
		});
	}

	void InitUI()
	{
		int my_ustate = Uinfo.Instance.Player.Info.ustate;
		string STATE_NAME = GameText.GetStateName(my_ustate);
		_textStateName.text = STATE_NAME;
		_textStateNotice.text = string.Format(Lang.Get("{0}公告"), STATE_NAME);
		_textStateLeader.text = string.Format("[{0}]", Lang.Get("总司令"));
		_imgState.sprite = SpriteConfig.GetStateIcon(my_ustate);
	}

	#region 请求数据

	public void OnShow()
	{
		RefreshPlayerInfo();
		// On the first show there is no cached nation data, so one is created and Refresh runs
		// when it has loaded. Later shows redraw straight from the cache.
		if (Uinfo.Instance.State == null)
		{
			Uinfo.Instance.State = new StateInfo();
			Uinfo.Instance.State.Refresh(Refresh);
		}
		else
		{
			Refresh();
		}
	}

	public void RefreshPlayerInfo()
	{
		_textMilitary.text = string.Format("{0}：<Color=#00CCFFFF>{1}</Color>", Lang.Get("我的军衔"), Cfg.Office.GetOfficeName(Uinfo.Instance.Player.Info.uoffice_lv));
		_textOffice.text = string.Format("{0}：<Color=#00CCFFFF>{1}</Color>", Lang.Get("我的官职"), Constans.ChiefName[Uinfo.Instance.Player.Info.uchief]);
		_textHornor.text = string.Format("{0}：<Color=#00CCFFFF>{1}</Color>", Lang.Get("我的功勋"), GLobal.NumFormat_2(Uinfo.Instance.Player.Info.uface));

		cfg_lv_office bean = Cfg.Office.GetOfficeData(Uinfo.Instance.Player.Info.uoffice_lv);
		// The localized prefix is joined with the office description, and att_mod fills the {0} in
		// that description.
		_textMilitaryPlus.text = string.Format(Lang.Get("军衔加成：") + bean.office_desc, bean.att_mod);

		// The build hint shows only when the remaining daily build count equals 11 exactly.
		_btnEffects[0].SetActive(Uinfo.Instance.DailyAction.GetLeftStateBuildCount() == 11);//每日建设按钮的提示
		Uinfo.Instance.Election.Refresh((data) =>
		{
			GameObject go = _btnEffects[1];
			// The election effect shows while the election step is 1. Its particle stays on until
			// the official dialog has been opened once.
			go.SetActive(data.step == 1);//选举状态
			if (go.activeSelf)
			{
				_particleOffice.SetActive(!Uinfo.Instance.Election.DialogHasOpend);
			}
		});

		// Only a player whose uchief is 1 can edit the notice; for everyone else the save button
		// is hidden.
		if (Uinfo.Instance.Player.Info.uchief == 1)
		{
			_inputStateNotice.interactable = true;
			_changeNotic.gameObject.SetActive(true);
		}
		else
		{
			_inputStateNotice.interactable = false;
			_changeNotic.gameObject.SetActive(false);
		}
	}

	public void SetStateMissionEffect()
	{
		bool état = Uinfo.Instance.StateMission.HasReward();
		// Index 4 is the effect on the Exchange button, which opens the nation mission dialog; it
		// shows while a reward is waiting.
		_btnEffects[4].SetActive(état);
	}

	public void Refresh()
	{
		P_State state = Uinfo.Instance.State.Info;

		RefreshStateBuildInfo();

		_textPlayerRank.text = string.Format("{0}：<Color=#00CCFFFF>{1}</Color>", Lang.Get("我的排名"), state.state_rank);
		_inputStateNotice.text = state.state_desc;

		if (!string.IsNullOrEmpty(state.auth_name))
		{
			_textStateLeader.gameObject.SetActive(true);
			_textStateLeader.text = string.Format("[{0}]<Color=#00FFCCFF>{1}</Color>", Lang.Get("总司令"), state.auth_name);
		}
		else
		{
			_textStateLeader.gameObject.SetActive(false);
		}
	}

	void RefreshStateBuildInfo()
	{
		P_State state = Uinfo.Instance.State.Info;
		_textCountryLv.text = "Lv." + state.state_lv;
		int needExp = Cfg.State.GetLvUpNeedExp(state.state_lv);
		_textExp.text = state.state_exp + "/" + needExp;
		// The slider is filled by the share of experience toward the next level, e.g. 300 of 1200
		// gives 0.25.
		_sliderExp.normalizedValue = ((float)state.state_exp) / needExp;
	}

	protected override void InitRef()
	{
		_btnRankList = transform.FindButton("Button/BtnRankList");
		_btnBuild = transform.FindButton("Button/BtnBuild");
		_btnOffice = transform.FindButton("Button/BtnOffice");
		_btnExChange = transform.FindButton("Button/BtnExchange");
		_btnPlanets = transform.FindButton("Button/BtnPlanets");
		_btnEffects = new GameObject[]
		{
			transform.Find("Button/BtnBuild/pfb_country_pitch").gameObject,
			transform.Find("Button/BtnOffice/pfb_country_pitch").gameObject,
			transform.Find("Button/BtnRankList/pfb_country_pitch").gameObject,
			transform.Find("Button/BtnWareHouse/pfb_country_pitch").gameObject,
			transform.Find("Button/BtnExchange/pfb_country_pitch").gameObject,
			transform.Find("Button/BtnPlanets/pfb_country_pitch").gameObject,
		};
		_particleOffice = transform.Find("Button/BtnOffice/pfb_country_pitch/mesh_Rebels_01/Particle System").gameObject;

		_textCountryLv = transform.FindText("Icon/EXP/TextLv");
		_textMilitaryPlus = transform.FindText("UserInf/Text_MilitaryPlus");
		_textHornor = transform.FindText("UserInf/Text_Honor");
		_textPlayerRank = transform.FindText("UserInf/Text_Rank");
		_textMilitary = transform.FindText("UserInf/Text_Military");
		_textOffice = transform.FindText("UserInf/Text_Office");
		_textExp = transform.FindText("Icon/EXP/Slider/TextExp");
		_sliderExp = transform.Find<Slider>("Icon/EXP/Slider");

		_textStateName = transform.FindText("Title_Main/Text_Title");
		_textStateNotice = transform.FindText("Notice/Text");
		_textStateLeader = transform.FindText("Notice/Leader");
		_inputStateNotice = transform.Find<InputField>("Notice/TextDesc");
		_changeNotic = transform.FindButton("Notice/Button");

		_imgState = transform.Find<Image>("Icon/Image");

		_promotionBtn = transform.FindButton("UserInf/Button");

		// All button effects start hidden; refresh logic turns on only the ones that apply.
		foreach (var go in _btnEffects)
		{
			go.SetActive(false);
		}
	}
	#endregion
}
