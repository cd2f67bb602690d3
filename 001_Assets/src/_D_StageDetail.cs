/*
 * Shows one rebel dungeon stage as a non-fullscreen dialog: its title, earned stars, remaining
 * action points (tili), first-clear or repeat rewards, and attack or sweep buttons. OnShow stores
 * the stage config, the player's state for it and the next stage id, then SetFunction and
 * ShowRebelInfo fill the widgets that InitRef found by hierarchy path. RefreshTili derives the
 * sweep count that both the sweep cost text and CallSweep use. Attacking sends the "atkDungeon"
 * RPC and plays the battle through DisplayBattle, while sweeping goes through the stage service
 * and opens a reward dialog that can sweep again; both deduct tili, refresh the shipyard and close
 * this dialog.
 */
#region using

using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

#endregion

public class _D_StageDetail:Dialog
{
	[SerializeField]
	private Button _btnAttack;
	[SerializeField]
	private Button _btnAttack2;
	[SerializeField]
	private Button _btnAdvanceAttack;
	[SerializeField]
	private GameObject _tagDefeat;

	[SerializeField]
	private Text _textDesc;
	[SerializeField]
	private Text _txt_Tili;
	[SerializeField]
	private Image[] _imgStars;

	[SerializeField]
	private _PlnItemLine _myItems;

	[SerializeField]
	private GameObject _defaultMod;
	[SerializeField]
	private Text _txt_desc_tili;
	[SerializeField]
	private Text _txt_Sweep;
	[SerializeField]
	private Text _txt_SweepDesc;
	[SerializeField]
	private Text _txt_Atk2;
	[SerializeField]
	private Button _starHelp;
	[SerializeField]
	private GameObject _starTips;
	[SerializeField]
    private GameObject[] _starTipsStar;
    [SerializeField]
    private Text[] _starGetCondition;

	[SerializeField]
	private Button _starTipsBack;
	private P_Rebel_state _rebel_state;
	private cfg_rebel_dungeon _rebel_detail;
    /// <summary>
    /// Sweep repetitions, set only by RefreshTili and always between 1 and 5.
    /// </summary>
    private int _sweepCount;
    /// <summary>
    /// Stage id after this one; DisplayBattle passes whether it is greater than the current mid to
    /// the battle replay.
    /// </summary>
    private int _next_mid;
	public override bool IsFullScreen ()
	{
		return false;
	}

	/// <summary>
	/// Runs once per dialog instance, so the button listeners and the tili listener are added only
	/// once; the listener keeps the sweep count in step with any tili change.
	/// </summary>
	protected override void OnCreate ()
	{
		SetButtonClick ();
		EventCenter.Instance.UpdatePlayerTili.AddListener (()=>{
			RefreshTili();
		});
	}

	void RefreshTili()
	{
		var allTili = Uinfo.Instance.Player.Info.u_tili;
		var times = allTili / 10;
		// One sweep per 10 tili, clamped to 1..5: 37 tili gives 3, 80 gives 8 capped to 5, and 5
		// gives 0 raised to 1, leaving CallSweep's tili check to reject it.
		_sweepCount = times == 0 ? 1 : times > 5 ? 5 : times;
		_txt_Tili.text = string.Format("{0}:{1}",Lang.Get("剩余行动力"),allTili);
		_txt_Sweep.text = string.Format(Lang.Get("扫荡{0}次"),_sweepCount);
		_txt_SweepDesc.text = string.Format(Lang.Get("{0}倍收益"),_sweepCount);
	}

	//显示战报
    void DisplayBattle(P_Battle breport, string prize)
	{
		WorldTrigger.Inst.SkipWorldEnter(); //取消建筑开关显示

		// Hides every dialog while the battle plays; the completion callback shows them again and
		// only then grants captured ships and prize items.
		String _strReward = prize;
		
		DialogManager.SetAllDialogsVisible(false);
		_Battle.Instance.Show(breport, () =>
		{
			DialogManager.SetAllDialogsVisible(true);
			// Only the first rob_info entry's ships are added, each as a single item.
			if(breport.rob_info!=null&&breport.rob_info.Count>0&&breport.rob_info[0].get_ships!=null)
			{
				for (int i = 0; i < breport.rob_info[0].get_ships.Length; i++)
				{
					P_ShipInfo shipInfo = breport.rob_info[0].get_ships[i];
					Uinfo.Instance.Temp.PushShipInfo(shipInfo);
					Uinfo.Instance.AddItem(shipInfo.ship_id,1,false);
				}
			}
			if (!String.IsNullOrEmpty(_strReward))
			{
				// Prize text is comma-separated "id|count" pairs, e.g. "1001|2,1002|5" adds 2 of
				// item 1001 and 5 of 1002; int.Parse throws on an entry that is not in this form.
				string[] itemsList = _strReward.Split(',');

				foreach (string itemStr in itemsList)
				{
					string[] itemKeyVal = itemStr.Split('|');
					int itemid = int.Parse(itemKeyVal[0]);
					int itemCount = int.Parse(itemKeyVal[1]);

					Uinfo.Instance.AddItem(itemid, itemCount, false);
				}
			}
		}, _next_mid > _rebel_detail.mid);
	}

	/// <summary>
	/// Does nothing for an empty item string; otherwise shows an OK alert whose text is the title
	/// followed by the item description.
	/// </summary>
	private void ShowReward(string _itemStr, string _strTitle)
	{
		if (string.IsNullOrEmpty(_itemStr))
		{
			return;
		}
		string strbg = _strTitle;

		strbg += WorldUtils.ItemStrToDesc(_itemStr);
		
		Alert.Ok(strbg);
	}

    void Sweep()
    {
		// The server response supplies the tili spent, the prize string and per-ship fight info;
		// tili is deducted from the reported cost, not from _sweepCount.
		Uinfo.Instance.Stage.SweepDugeon(_rebel_detail.mid, _sweepCount, (data) =>
		{
            int tiliCost = data.tili_cost;
            
            string prize = data.prize;
            var shipFightInfos = data.ship_info;

            Uinfo.Instance.Player.AddTili(-tiliCost);
            DialogManager.GetInstanceOfDialog<_D_Stages>().Refresh(_rebel_detail.mid);
            // Wraps the prize in a single rob entry for the current user so the battle reward
            // dialog can list it like a battle result.
            List<P_RobInfo> robInfos = new List<P_RobInfo>();
            robInfos.Add(new P_RobInfo());
            robInfos[0].uid = User.Uid.ToString();
            robInfos[0].item = prize;
			// The reward dialog's callback closes it and goes through CallSweep, so a repeated
			// sweep is checked against the tili left after this one.
			DialogManager.Show<_D_BattleReward>().OnShowSweep(robInfos, shipFightInfos, _txt_Sweep.text,()=>
			{
				DialogManager.CloseDialog<_D_BattleReward>();//取消奖励界面
				CallSweep();//再次请求服务器扫荡
			});
            // Same prize parsing as DisplayBattle, but the items are added at once because no
            // replay is shown.
            if (!string.IsNullOrEmpty(prize))
            {
                string[] itemsList = prize.Split(',');

                foreach (string itemStr in itemsList)
                {
                    string[] itemKeyVal = itemStr.Split('|');
                    int itemid = int.Parse(itemKeyVal[0]);
                    int itemCount = int.Parse(itemKeyVal[1]);

                    Uinfo.Instance.AddItem(itemid, itemCount, false);
                }
            }
			// Recomputes the sweep count from the reduced tili before any repeated sweep reads it.
			RefreshTili();
			Uinfo.Instance.ShipYard.Refresh (null);
			Close ();
		});
       
    }
    void CallAttack()
    {
        // A single attack needs 10 tili; CheckWithFalseHandle handles the failure itself, so this
        // only returns.
        var check = new ItemTili(10).CheckWithFalseHandle(null);
        if (!check)
            return;
        EventCenter.Instance.TryEnterBattle.Broadcast();   //进入前
        // Level-up messages are held back during the request and re-enabled at the end of the
        // callback in both the success and the error branch.
        _GameSceneManager.Instance.CanShowPlayerLvUpMessage = false;
        Rpc.SendWithTouchBlocking("atkDungeon", Json.ToJsonString(new object[] { _rebel_detail.mid.ToString() }),
			data=>{
                // A first element of 1 marks success; otherwise CancelEnterBattle undoes the
                // earlier TryEnterBattle broadcast and the server message is shown.
                if ((int)data[0] == 1)
                {
                    int retVal = (int)data[1]["win"];

                    P_Battle result = Rpc.ToObject<P_Battle>(data[1]["battle_report"]);

                    // Starts the replay before deducting tili; the prize is granted later, when
                    // the replay ends.
                    DisplayBattle(result, data[1]["prize"].ToString());
                    int tiliCost = (int)data[1]["tili_cost"];
                    Uinfo.Instance.Player.AddTili(-tiliCost);
                    // Only a win (1) marks the stage defeated and refreshes the stage list; a loss
                    // still costs tili.
                    if (retVal == 1)
                    {
                        Uinfo.Instance.Rebel.OnDefeatRebel(_rebel_detail.mid);
                        DialogManager.GetInstanceOfDialog<_D_Stages>().Refresh(_rebel_detail.mid);
                    }
					RefreshTili();
					Uinfo.Instance.ShipYard.Refresh (null);
					Close ();
                }
                else
                {
                    EventCenter.Instance.CancelEnterBattle.Broadcast();
                    Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
                }
                _GameSceneManager.Instance.CanShowPlayerLvUpMessage = true;
            }
       );
    }

    void CallSweep()
    {
        // Cost scales with the sweep count, e.g. 3 sweeps need 30 tili.
        var check = new ItemTili(_sweepCount*10).CheckWithFalseHandle(null);
        if (check)
            Sweep ();
    }
	/// <summary>
	/// Both attack buttons share CallAttack; a second call would add a duplicate listener to each
	/// button.
	/// </summary>
	public void SetButtonClick()
	{
		_btnAttack2.onClick.AddListener (CallAttack);
		_btnAttack.onClick.AddListener(CallAttack);

        _txt_Atk2.text = string.Format(Lang.Get("攻击{0}次"), 1);

		_btnAdvanceAttack.onClick.AddListener(CallSweep);
		_starHelp.onClick.AddListener (()=>{
			_starTips.SetActive(true);
		});
        _starTipsBack.onClick.AddListener(() =>
        {
            _starTips.SetActive(false);
        });
	}

	private void ShowRebelInfo()
	{
	    // Must run first because the cost text below reads _sweepCount.
	    RefreshTili();
		_defaultMod.SetActive (true);
		if (_rebel_state.win_count > 0)
        {
            // Sweeping needs at least one previous win plus either three stars or remaining month
            // card time; otherwise only the single attack button is shown.
            if (_rebel_state.star >= 3 || Uinfo.Instance.MonthCard.leftTime > 0)
            {
                _btnAttack.gameObject.SetActive(false);
                _btnAdvanceAttack.gameObject.SetActive(true);
                _btnAttack2.gameObject.SetActive(true);
            }
            else
            {
                _btnAttack.gameObject.SetActive(true);
                _btnAdvanceAttack.gameObject.SetActive(false);
                _btnAttack2.gameObject.SetActive(false);
            }
		}
        else
        {
            _btnAttack.gameObject.SetActive(true);
            _btnAdvanceAttack.gameObject.SetActive(false);
            _btnAttack2.gameObject.SetActive(false);
        }

        // Relies on both star arrays having the three entries built in InitRef.
        for (int i = 0; i < 3; i++)
        {
            if (i < _rebel_state.star)
            {
                _imgStars[i].gameObject.SetActive(true);
                _starTipsStar[i].SetActive(true);
            }
            else
            {
                _imgStars[i].gameObject.SetActive(false);
                _starTipsStar[i].SetActive(false);
            }
        }

        
        // Cleared stages show the sweep cost text, the defeated tag and the repeat rewards;
        // uncleared ones show the 10 tili cost and the first-clear rewards.
        if (_rebel_state.win_count > 0)
        {
            _txt_desc_tili.text = string.Format(Lang.Get("攻击1次需要行动力x10,扫荡{0}次需要行动力x{1}"),_sweepCount,_sweepCount * 10);
            _tagDefeat.SetActive(true);
            _myItems.ShowItems(_rebel_detail.m_get_second);
        }
        else
        {
            _txt_desc_tili.text = Lang.Get("需要行动力x10");
            _tagDefeat.SetActive(false);
            _myItems.ShowItems(_rebel_detail.m_get_first);
        }
		
	}

    /// <summary>
    /// Expects InitRef and OnCreate to have run; the fields must be set before SetFunction reads
    /// them.
    /// </summary>
    public void OnShow(cfg_rebel_dungeon info, P_Rebel_state detail, int next_mid)
    {
        _next_mid = next_mid;
		this._rebel_detail = info;
		this._rebel_state = detail;
        SetFunction();
        ExposedUI.Expose(new S_Rebel5TimesButton(_btnAdvanceAttack));
    }
    void SetFunction()
    {
        // The main panel is hidden while the title is set; ShowRebelInfo activates it again.
        _defaultMod.SetActive (false);
		_textDesc.text = Cfg.Rebel.GetRebelDugeonName(this._rebel_detail.mid);
		ShowRebelInfo ();
    }
    /// <summary>
    /// Paths are relative to this dialog's transform; the star tips use odd-numbered images for
    /// stars and even-numbered texts for their conditions.
    /// </summary>
    protected override void InitRef()
    {
        _btnAttack = UguiExtension.Find<Button>(transform, "Monst_rebel/Main/Button/Button_Atk1", true);
		_btnAttack2 = UguiExtension.Find<Button>(transform, "Monst_rebel/Main/Button/Button_Atk2", true);
		_btnAdvanceAttack = UguiExtension.Find<Button>(transform, "Monst_rebel/Main/Button/Button_Sweep", true);
        _tagDefeat = transform.Find("Monst_rebel/Main/TagDefeat").gameObject;
		_textDesc =  UguiExtension.Find<Text>(transform, "Monst_rebel/Bg/Title", true);
        _txt_Tili = UguiExtension.Find<Text>(transform, "Monst_rebel/Main/Text_Tili", true);
        _imgStars = new[] {
			UguiExtension.Find<Image>(transform, "Monst_rebel/Main/Star/Star1", true), 
			UguiExtension.Find<Image>(transform, "Monst_rebel/Main/Star/Star2", true),
			UguiExtension.Find<Image>(transform, "Monst_rebel/Main/Star/Star3", true)
        };
        _myItems = new _PlnItemLine(transform.Find("Monst_rebel/Main/Icon"), 4, true);
        _defaultMod = transform.Find("Monst_rebel/Main").gameObject;
		_txt_desc_tili = UguiExtension.Find<Text>(transform, "Monst_rebel/Main/Text_Desc_Tili", true);
		_txt_Sweep = UguiExtension.Find<Text>(transform, "Monst_rebel/Main/Button/Button_Sweep/Btn_Text", true);
		_txt_SweepDesc = UguiExtension.Find<Text>(transform, "Monst_rebel/Main/Button/Button_Sweep/Text", true);
		_txt_Atk2 = UguiExtension.Find<Text>(transform, "Monst_rebel/Main/Button/Button_Atk2/Text", true);
		_starHelp = UguiExtension.Find<Button>(transform, "Monst_rebel/Main/Image_Help", true);
		_starTips = transform.Find("Monst_rebel/Main/Tips").gameObject;
        _starTipsStar =new[] 
        {
            transform.Find("Monst_rebel/Main/Tips/Image_01").gameObject,
            transform.Find("Monst_rebel/Main/Tips/Image_03").gameObject,
            transform.Find("Monst_rebel/Main/Tips/Image_05").gameObject
        };
        _starGetCondition = new[]{
            UguiExtension.Find<Text>(transform, "Monst_rebel/Main/Tips/Text_02",true),
            UguiExtension.Find<Text>(transform,"Monst_rebel/Main/Tips/Text_04",true),
            UguiExtension.Find<Text>(transform,"Monst_rebel/Main/Tips/Text_06",true)};

        // Condition texts are fixed and set once here, with the allowed losses given as fractions
        // 5/6 and 2/3 of the ships sent.
        _starGetCondition[0].text = Lang.Get("战斗胜利");
        _starGetCondition[1].text = string.Format(Lang.Get("阵亡战舰数不超过参战战舰的{0}/{1}"), 5, 6);
        _starGetCondition[2].text = string.Format(Lang.Get("阵亡战舰数不超过参战战舰的{0}/{1}"), 2, 3);
		_starTipsBack = UguiExtension.Find<Button> (transform, "Monst_rebel/Main/Tips/StarTipsBack", true);
        BtnClose = UguiExtension.Find<Button>(transform, "Monst_rebel/Bg/CloseButton", true);
        ScaleRoot = UguiExtension.Find<Transform>(transform, "Monst_rebel",true);
    }

}
