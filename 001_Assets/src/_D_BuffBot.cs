/*
 * Shows the robot buff dialog for one of two talents: info.talent 1 fills the Main_01 panel with
 * resource-output tiers, and any other value fills Main_02 with tech-speed tiers. InitRef caches
 * the widgets of both panels by hierarchy path, OnCreate wires the close buttons and a per-second
 * timer, and OnShow picks one of three states by comparing info.end_ts with server time and the
 * talent config. The timer keeps both remaining-time labels ticking. Once an active buff's end
 * time passes, it refetches talent info and calls OnShow again. The use and buy buttons send an
 * employTalent RPC; when the reply arrives, they refresh the open command or tech center tab and
 * close this dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using UnityEngine.Events;
using DG.Tweening;
#pragma warning disable 0612 
#pragma warning disable 1591 

public class _D_BuffBot : Dialog
{
	/// <summary>
	/// Root of the panel shown when info.talent is 1; _main2 is the panel for every other talent
	/// value, and OnShow leaves exactly one of them active.
	/// </summary>
	private GameObject _main1;
	private GameObject _main2;
	/// <summary>
	/// Slot 01 shows the running buff and 01_Free replaces it while no buff is active; slot 03
	/// previews the tier after the one offered in slot 02.
	/// </summary>
	private GameObject _01;
	private GameObject _01Free;
	private GameObject _03;
	private Image _imgIconQua1;
	private Text _txtName1;
	private Text _txtInc1;
	private Text _txtTime1;
	private Image _imgIconQua2;
	private Text _txtName2;
	private Text _txtInc2;
	private Text _txtTime2;
	private Button _btnUse2;
	private Button _btnBuy2;
	private Image _imgIconQua3;
	private Text _txtName3;
	private Text _txtInc3;
	private Text _txtTime3;
	private Button _btnClose;

	/// <summary>
	/// Same widgets as above for the Main_02 panel; the T suffix marks that panel throughout the
	/// class.
	/// </summary>
	private GameObject _01T;
	private GameObject _01FreeT;
	private GameObject _03T;
	private Image _imgIconQua1T;
	private Text _txtName1T;
	private Text _txtInc1T;
	private Text _txtTime1T;
	private Image _imgIconQua2T;
	private Text _txtName2T;
	private Text _txtInc2T;
	private Text _txtTime2T;
	private Button _btnUse2T;
	private Button _btnBuy2T;
	private Image _imgIconQua3T;
	private Text _txtName3T;
	private Text _txtInc3T;
	private Text _txtTime3T;
	private Button _btnCloseT;

	/// <summary>
	/// Server timestamp at which the shown buff ends, copied from info.end_ts in the active states;
	/// it stays 0 until such a state has been rendered.
	/// </summary>
	private long _lastTime;
	private long _lastTimeT;
	/// <summary>
	/// Set in the active states so the per-second timer triggers a refresh once _lastTime passes;
	/// cleared inside the refresh callback after OnShow has re-rendered.
	/// </summary>
	private bool _needRef = false;
	private bool _needRefT = false;
	/// <summary>
	/// Paths are relative to this dialog's transform, and both panels use the same child layout
	/// (01, 01_Free, 02, 03, Button), so renaming a node in the prefab means changing both halves.
	/// </summary>
	protected override void InitRef ()
	{
		_main1 = transform.Find("Main_01").gameObject;
		_main2 = transform.Find("Main_02").gameObject;
		_01 = transform.Find ("Main_01/01").gameObject;
		_01Free = transform.Find ("Main_01/01_Free").gameObject;

		_03 = transform.Find ("Main_01/03").gameObject;
		_imgIconQua1 = transform.Find<Image> ("Main_01/01/Icon/ImageIcon", true);
		_txtName1 = transform.Find<Text> ("Main_01/01/TextName", true);
		_txtInc1 = transform.Find<Text> ("Main_01/01/TextIncrease", true);
		_txtTime1 = transform.Find<Text> ("Main_01/01/TextLeftTime", true);

		_imgIconQua2 = transform.Find<Image> ("Main_01/02/Icon/ImageIcon", true);
		_txtName2 = transform.Find<Text> ("Main_01/02/TextName", true);
		_txtInc2 = transform.Find<Text> ("Main_01/02/TextIncrease", true);
		_txtTime2 = transform.Find<Text> ("Main_01/02/TextLeftTime", true);
		_btnUse2 = transform.Find<Button> ("Main_01/02/Button_01", true);
		_btnBuy2 = transform.Find<Button> ("Main_01/02/Button_02", true);

		_imgIconQua3 = transform.Find<Image> ("Main_01/03/Icon/ImageIcon", true);
		_txtName3 = transform.Find<Text> ("Main_01/03/TextName", true);
		_txtInc3 = transform.Find<Text> ("Main_01/03/TextIncrease", true);
		_txtTime3 = transform.Find<Text> ("Main_01/03/TextLeftTime", true);

		_btnClose = transform.Find<Button> ("Main_01/Button", true);

		_01T = transform.Find ("Main_02/01").gameObject;
		_01FreeT = transform.Find ("Main_02/01_Free").gameObject;

		_03T = transform.Find ("Main_02/03").gameObject;
		_imgIconQua1T = transform.Find<Image> ("Main_02/01/Icon/ImageIcon", true);
		_txtName1T = transform.Find<Text> ("Main_02/01/TextName", true);
		_txtInc1T = transform.Find<Text> ("Main_02/01/TextIncrease", true);
		_txtTime1T = transform.Find<Text> ("Main_02/01/TextLeftTime", true);

		_imgIconQua2T = transform.Find<Image> ("Main_02/02/Icon/ImageIcon", true);
		_txtName2T = transform.Find<Text> ("Main_02/02/TextName", true);
		_txtInc2T = transform.Find<Text> ("Main_02/02/TextIncrease", true);
		_txtTime2T = transform.Find<Text> ("Main_02/02/TextLeftTime", true);
		_btnUse2T = transform.Find<Button> ("Main_02/02/Button_01", true);
		_btnBuy2T = transform.Find<Button> ("Main_02/02/Button_02", true);

		_imgIconQua3T = transform.Find<Image> ("Main_02/03/Icon/ImageIcon", true);
		_txtName3T = transform.Find<Text> ("Main_02/03/TextName", true);
		_txtInc3T = transform.Find<Text> ("Main_02/03/TextIncrease", true);
		_txtTime3T = transform.Find<Text> ("Main_02/03/TextLeftTime", true);

		_btnCloseT = transform.Find<Button> ("Main_02/Button", true);
	}

	public override bool IsFullScreen ()
	{
		return false;
	}

	protected override void OnCreate ()
	{
		_btnClose.onClick.AddListener (Close);
		_btnCloseT.onClick.AddListener (Close);

		// Subscribed once per created dialog; the handler runs every second and rewrites both
		// panels' remaining-time labels, whichever panel is visible.
		TimeManager.Instance.TimePassSecond += delegate(long ts) {
			// A negative difference means the buff has expired; with _needRef also set, talent
			// info is refetched and re-rendered, which moves the panel to the inactive state.
			// Example: _lastTime 1000 and server time 1001 give -1, so the refresh fires.
			if (_lastTime - TimeManager.ServerTimestamp < 0 && _needRef) {
				Uinfo.Instance.Talent.RefreshInfo (() => {
					P_TalentInfo info = Uinfo.Instance.Talent.GetResInfo ();
					OnShow (info);
					_needRef = false;
				});
			}
			// The countdown is recomputed from scratch each tick; e.g. end 5000 and server time
			// 4400 pass 600 to GLobal.TimeFormat.
			_txtTime1.text = Lang.Get ("剩余时间") + " " + GLobal.TimeFormat (_lastTime - TimeManager.ServerTimestamp, true, true);

			// Same expiry check for the tech panel, but it re-renders from GetTechInfo instead of
			// GetResInfo.
			if (_lastTimeT - TimeManager.ServerTimestamp < 0 && _needRefT) {
				Uinfo.Instance.Talent.RefreshInfo (() => {
					P_TalentInfo info = Uinfo.Instance.Talent.GetTechInfo ();
					OnShow (info);
					_needRefT = false;
				});
			}
			_txtTime1T.text = Lang.Get ("剩余时间") + " " + GLobal.TimeFormat (_lastTimeT - TimeManager.ServerTimestamp, true, true);
		};
	}

	/// <summary>
	/// Renders one talent record; the branch depends first on info.talent, then on whether
	/// info.end_ts is still in the future. The timer calls it again on the same instance, so each
	/// branch sets the visibility flags it relies on and rebinds the button handlers.
	/// </summary>
	public void OnShow (P_TalentInfo info)
	{
		if (info.talent == 1) {
			_main1.SetActive (true);
			_main2.SetActive (false);
			// The top-tier state can hide slot 02, so it is re-enabled here before a state is
			// chosen.
			_txtName2.transform.parent.gameObject.SetActive (true);

			DataTalent cfg = Cfg.Talent;
			// Top tier entry for the resource robot from config; the inactive and below-top states
			// offer this tier, and the top-tier test compares the running tier's level with its
			// level.
			cfg_talent maxInfo = cfg.GetMaxResRobInfo ();

			// Not started or already expired: 01_Free replaces slot 01, slot 02 offers the maxInfo
			// tier and slot 03 previews the tier after it.
			if (info.end_ts - TimeManager.ServerTimestamp <= 0) { //还没开启或到期关闭  
				_01.SetActive (false);
				_01Free.SetActive (true);
				_03.SetActive (true);

				var curInfo = cfg.GetData (maxInfo.id);
				// The next tier is looked up as id + 1; FindData's result is null-checked, and a
				// null hides slot 03.
				var nextInfo = cfg.FindData (maxInfo.id + 1);
		
				_txtName2.text = "Lv." + curInfo.level + " " + Lang.Get ("征收机器人");
				_txtName2.color = _ColorConfig.GetQuaColor (curInfo.qua);
				// Dividing buff by 100 gives the shown percent, so buff 1500 displays as 15.
				_txtInc2.text = string.Format(Lang.Get("资源产量增加{0}%"), (curInfo.buff / 100f));
				_imgIconQua2.sprite = SpriteConfig.GetQuaIcon (curInfo.qua);

				_03.SetActive (nextInfo != null);
				if (nextInfo != null) {
					_txtName3.text = "Lv." + nextInfo.level + " " + Lang.Get ("征收机器人");
					_txtName3.color = _ColorConfig.GetQuaColor (nextInfo.qua);
					_txtInc3.text = string.Format(Lang.Get("资源产量增加{0}%"), (nextInfo.buff / 100f));
					_imgIconQua3.sprite = SpriteConfig.GetQuaIcon (nextInfo.qua);
					// Requirement line: the next tier's building_level followed by the name of
					// building id 10 from Cfg.Building.
					_txtTime3.text = "Lv." + nextInfo.building_level + " " + Cfg.Building.GetBuildingName (10) + " " + Lang.Get ("免费体验");
				}

				// HasFreeTime with talent type 1 decides between the free Use button and the gold
				// Buy button for this tier; one is shown and the other hidden.
				if (Uinfo.Instance.Talent.HasFreeTime(1, maxInfo.id)) {
					_txtTime2.text = Lang.Get ("可免费启用");
					_btnUse2.gameObject.SetActive (true);
					_btnBuy2.gameObject.SetActive (false);
					_btnUse2.onClick.SetListener (() => {
						// Sends the tier id as JSON; the reply handler acts only when a
						// _D_CommandCenter dialog is open, refreshing its second tab and closing
						// this one.
						Rpc.SendWithTouchBlocking ("employTalent", Json.ToJsonString (curInfo.id), (JsonData data) => {
							if(DialogManager.GetInstanceOfDialog<_D_CommandCenter>())
							{
								_D_CommandCenter dlg= DialogManager.GetInstanceOfDialog<_D_CommandCenter>();
								dlg._tab2.OnShow ();
								Close ();
							}
						});
					});
				} else {
					_txtTime2.text = Lang.Get ("可雇佣");
					_btnUse2.gameObject.SetActive (false);
					_btnBuy2.gameObject.SetActive (true);
					_btnBuy2.onClick.SetListener(() => {
						// curInfo is captured by the closure, so the price shown and the id sent
						// are those of the tier rendered in this OnShow call.
						_AlertYesNo yesNoDlg = Alert.YesNo (string.Format (Lang.Get ("是否花费{0}氪金雇佣征收机器人？"), curInfo.need_gold));
						yesNoDlg.SetYesCallback (() => {
							// CheckWithFalseHandle gates the RPC on the gold check; the
							// confirmation dialog closes either way, without waiting for the
							// server reply.
							if(new ItemGold(curInfo.need_gold).CheckWithFalseHandle())
								Rpc.SendWithTouchBlocking("employTalent", Json.ToJsonString(curInfo.id), (JsonData data)=>{
									if(DialogManager.GetInstanceOfDialog<_D_CommandCenter>())
									{	
										_D_CommandCenter dlg= DialogManager.GetInstanceOfDialog<_D_CommandCenter>();
										// Gold is subtracted locally only after the server
										// replies, and only within the branch where the command
										// center dialog is found.
										Uinfo.Instance.Player.AddGold(-curInfo.need_gold);
										dlg._tab2.OnShow ();
										Close();
									}
								});
							yesNoDlg.Close ();
						});
					});
				}

			} else if (info.end_ts - TimeManager.ServerTimestamp > 0 && cfg.GetData(info.id).level == maxInfo.level) {	//已开启 上限级
				// Active and already at the top tier: slot 01 counts down the running buff, slot
				// 02 only previews the next tier with its building requirement, and both buttons
				// are hidden.
				_needRef = true;
				_01.SetActive (true);
				_01Free.SetActive (false);
				_03.SetActive (false);

				// Here the running tier's id is the base for the next-tier lookup, whereas the
				// other two states use maxInfo.id.
				var curInfo = cfg.GetData (info.id);
				var nextInfo = cfg.FindData (info.id + 1);
		
				_txtName1.text = "Lv." + curInfo.level + " " + Lang.Get ("征收机器人");
				_txtName1.color = _ColorConfig.GetQuaColor (curInfo.qua);
				_txtInc1.text = string.Format(Lang.Get("资源产量增加{0}%"), (curInfo.buff / 100f));
				_imgIconQua1.sprite = SpriteConfig.GetQuaIcon (curInfo.qua);
				_lastTime = info.end_ts;
				_txtTime1.text = Lang.Get ("剩余时间") + " " + GLobal.TimeFormat (_lastTime - TimeManager.ServerTimestamp, true, true);

				// Slot 02 is hidden when no next tier exists; the re-enable at the top of the
				// branch undoes this on the next call.
				_txtName2.transform.parent.gameObject.SetActive (nextInfo != null);
				if (nextInfo != null) {
					_txtName2.text = "Lv." + nextInfo.level + " " + Lang.Get ("征收机器人");
					_txtName2.color = _ColorConfig.GetQuaColor (nextInfo.qua);
					_txtInc2.text = string.Format(Lang.Get("资源产量增加{0}%"), (nextInfo.buff / 100f));
					_imgIconQua2.sprite = SpriteConfig.GetQuaIcon (nextInfo.qua);
					_txtTime2.text = string.Format (Lang.Get ("指挥中心 {0} 级可免费体验"), nextInfo.building_level);
				}
				_btnUse2.gameObject.SetActive (false);
				_btnBuy2.gameObject.SetActive (false);

			} else if (info.end_ts - TimeManager.ServerTimestamp > 0 && cfg.GetData(info.id).level < maxInfo.level) {	//已开启 未上限
				// Active below the top tier: slot 01 shows the running tier, slot 02 offers
				// maxInfo's tier for free use, and slot 03 previews the entry with id maxInfo.id +
				// 1 if config has one.
				_needRef = true;
				_01.SetActive (true);
				_01Free.SetActive (false);

				// _curInfo is the running tier and curInfo the offered top tier; the Use handler
				// below captures curInfo, so it employs the top tier.
				var _curInfo = cfg.GetData (info.id);
				var curInfo = cfg.GetData (maxInfo.id);
				var nextInfo = cfg.FindData (maxInfo.id + 1);
				_03.SetActive (nextInfo != null);

				_txtName1.text = "Lv." + _curInfo.level + " " + Lang.Get ("征收机器人");
				_txtName1.color = _ColorConfig.GetQuaColor (_curInfo.qua);
				_txtInc1.text = string.Format(Lang.Get("资源产量增加{0}%"), (_curInfo.buff / 100f));
				_imgIconQua1.sprite = SpriteConfig.GetQuaIcon (_curInfo.qua);
				_lastTime = info.end_ts;
				_txtTime1.text = Lang.Get ("剩余时间") + " " + GLobal.TimeFormat (_lastTime - TimeManager.ServerTimestamp, true, true);

				_txtName2.text = "Lv." + curInfo.level + " " + Lang.Get ("征收机器人");
				_txtName2.color = _ColorConfig.GetQuaColor (curInfo.qua);
				_txtInc2.text = string.Format(Lang.Get("资源产量增加{0}%"), (curInfo.buff / 100f));
				_imgIconQua2.sprite = SpriteConfig.GetQuaIcon (curInfo.qua);
				// This state has no HasFreeTime check: Use is shown and Buy hidden regardless.
				_txtTime2.text = Lang.Get ("可免费启用");
				_btnUse2.gameObject.SetActive (true);
				_btnBuy2.gameObject.SetActive (false);
				_btnUse2.onClick.SetListener (() => {
					Rpc.SendWithTouchBlocking ("employTalent", Json.ToJsonString (curInfo.id), (JsonData data) => {
						if(DialogManager.GetInstanceOfDialog<_D_CommandCenter>())
						{
							_D_CommandCenter dlg= DialogManager.GetInstanceOfDialog<_D_CommandCenter>();
							dlg._tab2.OnShow ();
							Close ();
						}
					});
				});

				if (nextInfo != null) {
					_txtName3.text = "Lv." + nextInfo.level + " " + Lang.Get ("征收机器人");
					_txtName3.color = _ColorConfig.GetQuaColor (nextInfo.qua);
					_txtInc3.text = string.Format(Lang.Get("资源产量增加{0}%"), (nextInfo.buff / 100f));
					_imgIconQua3.sprite = SpriteConfig.GetQuaIcon (nextInfo.qua);
					_txtTime3.text = string.Format (Lang.Get ("指挥中心 {0} 级可免费体验"), nextInfo.building_level);
				}
			}

		} else {
			_main1.SetActive (false);
			_main2.SetActive (true);
			// Tech panel counterpart of the slot 02 reset above.
			_txtName2T.transform.parent.gameObject.SetActive (true);

			DataTalent cfg = Cfg.Talent;
			// Tech counterpart of GetMaxResRobInfo; the states below mirror the resource panel but
			// render buff as a time bonus and report to _D_TechCenter.
			cfg_talent maxInfo = cfg.GetMaxTechRobInfo ();

			if (info.end_ts - TimeManager.ServerTimestamp <= 0) { //还没开启或到期关闭  
				_01T.SetActive (false);
				_01FreeT.SetActive (true);
				_03T.SetActive (true);

				var curInfo = cfg.GetData (maxInfo.id);
				var nextInfo = cfg.FindData (maxInfo.id + 1);
				
				_txtName2T.text = "Lv." + curInfo.level + " " + Lang.Get ("智能机器人");
				_txtName2T.color = _ColorConfig.GetQuaColor (curInfo.qua);
				// Here buff is a count of seconds; a whole number of hours shows hours only,
				// otherwise hours and minutes, with leftover seconds dropped by integer division.
				// Example: 7200 shows 2 hours, and 5430 shows 1 hour 30 minutes.
				if (curInfo.buff % 3600 == 0) {
					_txtInc2T.text = string.Format (Lang.Get ("科技研究进度加快{0}小时"), curInfo.buff / 3600);
				} else {
					_txtInc2T.text = string.Format (Lang.Get ("科技研究进度加快{0}小时{1}分钟"), curInfo.buff / 3600, curInfo.buff % 3600 / 60);
				}
				_imgIconQua2T.sprite = SpriteConfig.GetQuaIcon (curInfo.qua);

				_03T.SetActive (nextInfo != null);
				if (nextInfo != null) {
					_txtName3T.text = "Lv." + nextInfo.level + " " + Lang.Get ("智能机器人");
					_txtName3T.color = _ColorConfig.GetQuaColor (nextInfo.qua);
					if (nextInfo.buff % 3600 == 0) {
						_txtInc3T.text = string.Format (Lang.Get ("科技研究进度加快{0}小时"), nextInfo.buff / 3600);
					} else {
						_txtInc3T.text = string.Format (Lang.Get ("科技研究进度加快{0}小时{1}分钟"), nextInfo.buff / 3600, nextInfo.buff % 3600 / 60);
					}
					_imgIconQua3T.sprite = SpriteConfig.GetQuaIcon (nextInfo.qua);
					// The requirement names building id 6 here instead of 10.
					_txtTime3T.text = "Lv." + nextInfo.building_level + " " + Cfg.Building.GetBuildingName (6) + " " + Lang.Get ("免费体验");
				}

				// This panel passes talent type 2 to HasFreeTime, versus 1 for the resource panel.
				if (Uinfo.Instance.Talent.HasFreeTime(2, maxInfo.id)) {
					_txtTime2T.text = Lang.Get ("可免费启用");
					_btnUse2T.gameObject.SetActive (true);
					_btnBuy2T.gameObject.SetActive (false);
					_btnUse2T.onClick.SetListener (() => {
						Rpc.SendWithTouchBlocking ("employTalent", Json.ToJsonString (curInfo.id), (JsonData data) => {
							// The reply targets _D_TechCenter; if that dialog is not open, nothing
							// is refreshed and this dialog stays open.
							if(DialogManager.GetInstanceOfDialog<_D_TechCenter>())
							{
								_D_TechCenter dlg= DialogManager.GetInstanceOfDialog<_D_TechCenter>();
								dlg._tab2.OnShow ();
								Close ();
							}
						});
					});
				} else {
					_txtTime2T.text = Lang.Get ("可雇佣");
					_btnUse2T.gameObject.SetActive (false);
					_btnBuy2T.gameObject.SetActive (true);
					_btnBuy2T.onClick.SetListener(() => {
						_AlertYesNo yesNoDlg = Alert.YesNo (string.Format (Lang.Get ("是否花费{0}氪金雇佣智能机器人？"), curInfo.need_gold));
						yesNoDlg.SetYesCallback (() => {
							// Same gold gate as the resource panel; the confirmation closes
							// whether or not the RPC is sent.
							if(new ItemGold(curInfo.need_gold).CheckWithFalseHandle())
								Rpc.SendWithTouchBlocking("employTalent", Json.ToJsonString(curInfo.id), (JsonData data)=>{
									if(DialogManager.GetInstanceOfDialog<_D_TechCenter>())
									{	
										_D_TechCenter dlg= DialogManager.GetInstanceOfDialog<_D_TechCenter>();
										Uinfo.Instance.Player.AddGold(-curInfo.need_gold);
										dlg._tab2.OnShow ();
										Close();
									}
								});
							yesNoDlg.Close ();
						});
					});
				}

			} else if (info.end_ts - TimeManager.ServerTimestamp > 0 && cfg.GetData(info.id).level == maxInfo.level) {	//已开启 上限级
				// Tech robot at its top tier: no button is shown, and _needRefT arms the expiry
				// refresh.
				_needRefT = true;
				_01T.SetActive (true);
				_01FreeT.SetActive (false);
				_03T.SetActive (false);

				var curInfo = cfg.GetData (info.id);
				var nextInfo = cfg.FindData (info.id + 1);
				
				_txtName1T.text = "Lv." + curInfo.level + " " + Lang.Get ("智能机器人");
				_txtName1T.color = _ColorConfig.GetQuaColor (curInfo.qua);
				if (curInfo.buff % 3600 == 0) {
					_txtInc1T.text = string.Format (Lang.Get ("科技研究进度加快{0}小时"), curInfo.buff / 3600);
				} else {
					_txtInc1T.text = string.Format (Lang.Get ("科技研究进度加快{0}小时{1}分钟"), curInfo.buff / 3600, curInfo.buff % 3600 / 60);
				}
				_imgIconQua1T.sprite = SpriteConfig.GetQuaIcon (curInfo.qua);
				_lastTimeT = info.end_ts;
				_txtTime1T.text = Lang.Get ("剩余时间") + " " + GLobal.TimeFormat (_lastTimeT - TimeManager.ServerTimestamp, true, true);

				_txtName2T.transform.parent.gameObject.SetActive (nextInfo != null);
				if (nextInfo != null) {
					_txtName2T.text = "Lv." + nextInfo.level + " " + Lang.Get ("智能机器人");
					_txtName2T.color = _ColorConfig.GetQuaColor (nextInfo.qua);
					if (nextInfo.buff % 3600 == 0) {
						_txtInc2T.text = string.Format (Lang.Get ("科技研究进度加快{0}小时"), nextInfo.buff / 3600);
					} else {
						_txtInc2T.text = string.Format (Lang.Get ("科技研究进度加快{0}小时{1}分钟"), nextInfo.buff / 3600, nextInfo.buff % 3600 / 60);
					}
					_imgIconQua2T.sprite = SpriteConfig.GetQuaIcon (nextInfo.qua);
					// Here the building name is part of the localized format string, whereas the
					// inactive state builds it from Cfg.Building.
					_txtTime2T.text = string.Format (Lang.Get ("科研中心 {0} 级可免费体验"), nextInfo.building_level);
				}
				_btnUse2T.gameObject.SetActive (false);
				_btnBuy2T.gameObject.SetActive (false);

			} else if (info.end_ts - TimeManager.ServerTimestamp > 0 && cfg.GetData(info.id).level < maxInfo.level) {	//已开启 未上限
				// Tech robot below its top tier: same three-slot layout as the resource panel,
				// with Use offered for the maxInfo tier.
				_needRefT = true;
				_01T.SetActive (true);
				_01FreeT.SetActive (false);

				var _curInfo = cfg.GetData (info.id);
				var curInfo = cfg.GetData (maxInfo.id);
				var nextInfo = cfg.FindData (maxInfo.id + 1);
				_03T.SetActive (nextInfo != null);
				
				_txtName1T.text = "Lv." + _curInfo.level + " " + Lang.Get ("智能机器人");
				_txtName1T.color = _ColorConfig.GetQuaColor (_curInfo.qua);
				if (_curInfo.buff % 3600 == 0) {
					_txtInc1T.text = string.Format (Lang.Get ("科技研究进度加快{0}小时"), _curInfo.buff / 3600);
				} else {
					_txtInc1T.text = string.Format (Lang.Get ("科技研究进度加快{0}小时{1}分钟"), _curInfo.buff / 3600, _curInfo.buff % 3600 / 60);
				}
				_imgIconQua1T.sprite = SpriteConfig.GetQuaIcon (_curInfo.qua);
				_lastTimeT = info.end_ts;
				_txtTime1T.text = Lang.Get ("剩余时间") + " " + GLobal.TimeFormat (_lastTimeT - TimeManager.ServerTimestamp, true, true);

				_txtName2T.text = "Lv." + curInfo.level + " " + Lang.Get ("智能机器人");
				_txtName2T.color = _ColorConfig.GetQuaColor (curInfo.qua);
				if (curInfo.buff % 3600 == 0) {
					_txtInc2T.text = string.Format (Lang.Get ("科技研究进度加快{0}小时"), curInfo.buff / 3600);
				} else {
					_txtInc2T.text = string.Format (Lang.Get ("科技研究进度加快{0}小时{1}分钟"), curInfo.buff / 3600, curInfo.buff % 3600 / 60);
				}
				_imgIconQua2T.sprite = SpriteConfig.GetQuaIcon (curInfo.qua);
				_txtTime2T.text = Lang.Get ("可免费启用");
				_btnUse2T.gameObject.SetActive (true);
				_btnBuy2T.gameObject.SetActive (false);
				// Captures curInfo (the top tier), not the running _curInfo.
				_btnUse2T.onClick.SetListener (() => {
					Rpc.SendWithTouchBlocking ("employTalent", Json.ToJsonString (curInfo.id), (JsonData data) => {
						if(DialogManager.GetInstanceOfDialog<_D_TechCenter>())
						{
							_D_TechCenter dlg= DialogManager.GetInstanceOfDialog<_D_TechCenter>();
							dlg._tab2.OnShow ();
							Close ();
						}
					});
				});

				if (nextInfo != null) {
					_txtName3T.text = "Lv." + nextInfo.level + " " + Lang.Get ("智能机器人");
					_txtName3T.color = _ColorConfig.GetQuaColor (nextInfo.qua);
					if (nextInfo.buff % 3600 == 0) {
						_txtInc3T.text = string.Format (Lang.Get ("科技研究进度加快{0}小时"), nextInfo.buff / 3600);
					} else {
						_txtInc3T.text = string.Format (Lang.Get ("科技研究进度加快{0}小时{1}分钟"), nextInfo.buff / 3600, nextInfo.buff % 3600 / 60);
					}
					_imgIconQua3T.sprite = SpriteConfig.GetQuaIcon (nextInfo.qua);
					_txtTime3T.text = string.Format (Lang.Get ("科研中心 {0} 级可免费体验"), nextInfo.building_level);
				}
			}
		}
	}
}
