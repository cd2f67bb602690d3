/*
 * Drives one row of the city outline panel: a UI block with an Unlock area (progress slider plus a
 * Go or speed-up button) and a LockTip area, which the refresh code toggles as a pair. The
 * constructor resolves the child widgets, and an Init method then picks the row's job: building
 * teams, auto-build, tax count, tech research, soldier camps, the shipyard or workshop materials.
 * Each job reads state from Uinfo.Instance and redraws either on TimeManager's per-second tick or
 * on EventCenter events. The refresh methods store the current queue entry in fields such as
 * _btinfo, _produceTeam, _soldierProduceItem and _matProduceItem, and the click handlers read
 * those fields later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// A plain class that holds the Transform it was given and has no update loop of its own, so every
/// redraw comes from the subscriptions its Init methods add.
/// </summary>
public class _CityOutlineItem {

    public Transform transform;
    public GameObject gameObject;

    /// <summary>
    /// Placeholder for the icon timer whenever no countdown applies, for example when the remaining
    /// time is negative or no queue entry is busy.
    /// </summary>
    private string _blankTime = "--:--";

    private Text _textIconTime;

    private GameObject _icon;

    private Transform _tipLock;

    private Text _textTipLock;

    private Button _btnBuyBuildingTeam;

    private Button _btnToBuilding;
    private Button _btnToWorkShop;

    private Transform _unlock;

    private Slider _slider;

    private Button _btnGo;

    private Button _btnToTechCenter;

    private Image _imgGo;

    private Button _btnStartBuild;
    private Button _btnStopBuild;

    /// <summary>
    /// Mirrors AutoBuildingTeam.IsOpen() as last read in UpdateAutoBuildingInfo; StopAutoBuild and
    /// ResumrAutoBuild check it so they send no request that matches the known state.
    /// </summary>
    private bool _auto = false;

    private Text _textDesc;

    private Text _textProcess;

    public _CityOutlineItem(Transform t)
    {
        transform = t;
        gameObject = t.gameObject;
        // Find is called twice so that a missing Icon child leaves _icon null instead of throwing
        // here.
        _icon = t.Find("Icon") != null ? t.Find("Icon").gameObject : null;
        _textIconTime = UguiExtension.FindText(t, "Icon/Text");
        _tipLock = t.Find("LockTip");
        _textTipLock = UguiExtension.FindText(t, "LockTip");
        // These three fields resolve the same child path, LockTip/Button, so showing, hiding or
        // adding listeners through any of them acts on one and the same button.
        _btnBuyBuildingTeam = UguiExtension.FindButton(t, "LockTip/Button", false);
        _btnToBuilding = UguiExtension.FindButton(t, "LockTip/Button", false);
        _btnToWorkShop = UguiExtension.FindButton(t, "LockTip/Button", false);
        _btnToTechCenter = UguiExtension.FindButton(t, "Unlock/ButtonToTechCenter", false);
        _unlock = t.Find("Unlock");
        // The slider, the Go button and its image are children of Unlock; without that child they
        // stay null, and every refresh or click path that touches them expects a row that has
        // Unlock.
        if (_unlock != null)
        {
            _slider = UguiExtension.Find<Slider>(t, "Unlock/Slider");
            _btnGo = UguiExtension.FindButton(t, "Unlock/Button", false);
            _imgGo = UguiExtension.FindImage(t, "Unlock/Button", false);
        }
        _btnStartBuild = UguiExtension.FindButton(t, "StartBuild", false);
        _btnStopBuild = UguiExtension.FindButton(t, "StopBuild", false);
        _textDesc = UguiExtension.FindText(t, "Unlock/Desc");
        _textProcess = UguiExtension.FindText(t, "Unlock/Process");

    }

    public void SetDesc(string desc)
    {
        _textDesc.text = desc;
    }

    /// <summary>
    /// Shows one of the two areas and hides the other; the refresh methods below follow the same
    /// pairing when they toggle the areas themselves.
    /// </summary>
    public void SetUnlock(bool unlock)
    {
        if(unlock)
        {
            _unlock.gameObject.SetActive(true);
            _tipLock.gameObject.SetActive(false);
        }
        else
        {
            _unlock.gameObject.SetActive(false);
            _tipLock.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Adds a listener rather than replacing one, so calling this twice makes a single click run
    /// both callbacks; a null callback adds nothing.
    /// </summary>
    public void SetBtnCallback(System.Action callback)
    {
        if (callback != null)
            _btnGo.onClick.AddListener(() => 
                callback()
            );
    }

    #region 自动建造

    /// <summary>
    /// Buys or starts auto-build. With no uses left it must buy first: _price is fixed at 100,
    /// which is below the 200 limit, so the purchase runs without a dialog whenever prompt flag 10
    /// is false, and the confirm dialog appears only when that flag is set. With uses left it only
    /// asks the server to start.
    /// </summary>
    public void StartAutoBuild()
    {
        int _price = 100;
        if (Uinfo.Instance.AutoBuildingTeam.GetLeftCount() < 1)
        {
            bool _prompt;
            if (!Uinfo.Instance.Prompt.GetValue(10) && _price < 200)
            {
                ItemGold _goldItem = new ItemGold(_price);
                // CheckWithFalseHandle gates the request on having enough gold; when the check
                // fails, no purchase request is sent.
                if (_goldItem.CheckWithFalseHandle())
                {
                    Uinfo.Instance.AutoBuildingTeam.RequestBuyAutoBuilding();
                }
            }
            else
            {
                int _opcode = 10;
                _prompt = Uinfo.Instance.Prompt.GetValue(_opcode);
                _AlertYesNoWithPrompt _dialog = _AlertWithPrompt.YesNo(string.Format(Lang.Get("是否花费{0}氪晶购买自动建造功能?"), _price), _price, _prompt);

                _dialog.SetYesCallback(delegate(){

                    // The checkbox state is saved before the gold check, so it is stored even when
                    // the purchase then fails.
                    Uinfo.Instance.Prompt.SetPrompt(_opcode, _dialog.setPrompt);

                    ItemGold _goldItem = new ItemGold(_price);
                    if (_goldItem.CheckWithFalseHandle())
                    {
                        // The dialog is closed on both outcomes; only a passing gold check sends
                        // the purchase request.
                        _dialog.Close();

                        Uinfo.Instance.AutoBuildingTeam.RequestBuyAutoBuilding();
                    }
                    else
                    {
                        _dialog.Close();
                    }
                });
            }
        }
        else
        {
            Uinfo.Instance.AutoBuildingTeam.RequestStartAutoBuilding();
        }
    }

    public void StopAutoBuild()
    {
        if (_auto)
        {
            Uinfo.Instance.AutoBuildingTeam.RequestCloseAutoBuilding();
        }
    }

    /// <summary>
    /// Sends a start request only when the last known state was closed; this is the Start button's
    /// handler while uses remain.
    /// </summary>
    public void ResumrAutoBuild()
    {
        if (!_auto)
        {
            Uinfo.Instance.AutoBuildingTeam.RequestStartAutoBuilding();
        }
    }

    /// <summary>
    /// Each construction start triggers a refresh while auto-build is on, and the
    /// UpdateAutoBuilding event redraws the row. A refresh is requested at once, but the texts and
    /// buttons are written only by UpdateAutoBuildingInfo, the handler for that event.
    /// </summary>
    public void InitAutoBuild()
    {
        EventCenter.Instance.ConstructingStart.AddListener(delegate (P_BuildingTeamInfo data)
        {
            if (_auto)
            {
                Uinfo.Instance.AutoBuildingTeam.Refresh();
            }
        });
        EventCenter.Instance.UpdateAutoBuilding.AddListener(UpdateAutoBuildingInfo);

        _btnStopBuild.onClick.AddListener(StopAutoBuild);

        Uinfo.Instance.AutoBuildingTeam.Refresh();
    }

    /// <summary>
    /// Two layouts. With fewer than one use left, the counter reads 0/max, Stop is hidden and Start
    /// opens the purchase flow. Otherwise the counter shows left/max (for example 3/5), _auto is
    /// taken from IsOpen(), and only one of Start (resume) or Stop is visible. The first layout
    /// does not touch _auto, so it keeps its last value.
    /// </summary>
    private void UpdateAutoBuildingInfo()
    {
        if (Uinfo.Instance.AutoBuildingTeam.GetLeftCount() < 1)
        {
            _btnStartBuild.gameObject.SetActive(true);
            _btnStartBuild.onClick.SetListener(StartAutoBuild);
            _btnStopBuild.gameObject.SetActive(false);
            // The rich-text Color tag tints the first number green; uGUI Text renders the tag as
            // markup only when rich text is enabled on the component.
            _textProcess.text = string.Format("<Color=#00ff33ff>{0}</Color>/{1}", 0, Uinfo.Instance.AutoBuildingTeam.GetMaxCount());
        }
        else
        {
            _textProcess.text = string.Format("<Color=#00ff33ff>{0}</Color>/{1}", Uinfo.Instance.AutoBuildingTeam.GetLeftCount(), Uinfo.Instance.AutoBuildingTeam.GetMaxCount());
            _auto = Uinfo.Instance.AutoBuildingTeam.IsOpen();
            _btnStartBuild.gameObject.SetActive(!_auto);
            _btnStartBuild.onClick.SetListener(ResumrAutoBuild);
            _btnStopBuild.gameObject.SetActive(_auto);
        }
    }
#endregion

    /// <summary>
    /// The busy building-team entry last seen by UpdateProgress; it stays null until one is seen.
    /// UpdateProgress shows the Unlock area, which holds the Go button, only in the same branches
    /// that assign this field.
    /// </summary>
    private P_BuildingTeamInfo _btinfo;

    /// <summary>
    /// 0 for the row that follows team_id 1 and 1 for the row that follows team_id 2;
    /// InitBuildingTeam sets it before the first UpdateProgress, which branches on it.
    /// </summary>
    private int _constructingType;

    private void OnClickHireBtn()
    {
        DialogManager.Show<_D_BuyProp>().OnShow(PropType.Building);
    }

    /// <summary>
    /// Refreshes the building-team data only while auto-build is open.
    /// </summary>
    private void OnBuyUseConstructTeam()
    {
        if (Uinfo.Instance.AutoBuildingTeam.IsOpen())
        {
            Uinfo.Instance.BuildingTeam.Refresh();
        }
    }

    /// <summary>
    /// Per-second tick handler; the timestamp argument is not used, because UpdateProgress reads
    /// the server time itself.
    /// </summary>
    private void OnBuildingTimePass(long curTime)
    {
        UpdateProgress();
    }

    /// <summary>
    /// Redraws a building-team row. A type 1 row whose second team is not enabled shows the lock
    /// tip with the hire button and returns. Otherwise the method scans for the entry that matches
    /// the row (team_id 1 for type 0, team_id 2 for type 1), draws it and stops at the first match;
    /// a null or empty list leaves the row unchanged.
    /// </summary>
    private void UpdateProgress()
    {
        List<P_BuildingTeamInfo> _list = Uinfo.Instance.BuildingTeam.Infos;

        if (!Uinfo.Instance.BuildingTeam.IsSecondTeamEnable() && _constructingType == 1)
        {
            _unlock.gameObject.SetActive(false);
            _tipLock.gameObject.SetActive(true);
            _btnBuyBuildingTeam.gameObject.SetActive(true);
            _textIconTime.text = _blankTime;
            _icon.SetActive(false);
            _textTipLock.text = Lang.Get("尚未开启");
            return;
        }

        if(_list != null && _list.Count > 0)
        {
            for(int i = 0; i < _list.Count; i ++)
            {
                var info = _list[i];
                if(info.team_id == 1 && _constructingType == 0)
                {
                    //王城建造
                    if(info.used == ProduceState.Free)
                    {
                        _unlock.gameObject.SetActive(false);
                        _tipLock.gameObject.SetActive(true);
                        return;
                    }
                    else
                    {
                        _unlock.gameObject.SetActive(true);
                        _tipLock.gameObject.SetActive(false);
                        _btinfo = info;
                        // _left_time here is total minus remaining, which is the elapsed time: a
                        // total of 600 with 150 remaining gives 450 and a slider value of 450/600
                        // = 0.75.
                        int _left_time = info.total_time - info.GetLeftTime();
                        _slider.normalizedValue = (float)_left_time / (float)info.total_time;
                        var tech = Uinfo.Instance.Tech.GetCurrentTech(5000);
                        bool isCurrentEnergy = tech != null;
                        // The speed-up is free when the entry allows a free one and
                        // GetCurrentTech(5000) returns an entry, or when other_free is at least
                        // 300. The flag selects sprite 0 (free) or sprite 1, and OnClickSpeedUp
                        // reads it later.
                        if ((info.do_free && isCurrentEnergy) || info.other_free >= 300)
                            _isSpeedUpFree = true;
                        else
                            _isSpeedUpFree = false;

                        _imgGo.sprite = _CityOutline._btnSpeedUp[(_isSpeedUpFree)?0:1];
                    }

                    break;
                }else if(info.team_id == 2 && _constructingType == 1)
                {
                    // This row's countdown comes from BuildingTeam.GetBuildingEndTime(), not from
                    // the entry. It runs before the free or busy check, so the icon updates even
                    // while the team is idle.
                    long during = Uinfo.Instance.BuildingTeam.GetBuildingEndTime() - TimeManager.ServerTimestamp;
                    if(during < 0)
                    {
                        _textIconTime.text = _blankTime;
                        _icon.SetActive(false);
                    }else
                    {
                        // The values are not zero-padded: 125 s gives "2:5", and 3725 s gives
                        // 3725/3600 = 1 h, 125/60 = 2 min and 5 s, shown as "1:2:5".
                        if(during < 60 * 60)
                        {
                            long m = during / 60;
                            long s = during % 60;
                            _textIconTime.text = string.Format("{0}:{1}", m, s);
                            _icon.SetActive(true);
                        }else
                        {
                            long h = during / (60 * 60);
                            long m = (during % (60 * 60)) / 60;
                            long s = during % 60;
                            _textIconTime.text = string.Format("{0}:{1}:{2}", h, m, s);
                            _icon.SetActive(true);
                        }

                    }

                    if (info.used == ProduceState.Free)
                    {
                        _unlock.gameObject.SetActive(false);
                        _tipLock.gameObject.SetActive(true);
                        // Unlike the not-enabled case, the hire button is hidden here because the
                        // second team exists and is only idle.
                        _btnBuyBuildingTeam.gameObject.SetActive(false);
                        _textTipLock.text = Lang.Get("建筑队列空闲");
                        
                        return;
                    }
                    else
                    {
                        _unlock.gameObject.SetActive(true);
                        _tipLock.gameObject.SetActive(false);
                        _btinfo = info;
                        int _left_time = info.GetLeftTime();
                        // The same progress ratio as for team 1, written directly as (total -
                        // remaining) / total.
                        _slider.normalizedValue = (float)(info.total_time - _left_time) / (float)info.total_time;
                        var tech = Uinfo.Instance.Tech.GetCurrentTech(5000);
                        bool isCurrentEnergy = tech != null;
                        if ((info.do_free && isCurrentEnergy) || info.other_free >= 300)
                            _isSpeedUpFree = true;
                        else
                            _isSpeedUpFree = false;

                        _imgGo.sprite = _CityOutline._btnSpeedUp[(_isSpeedUpFree)?0:1];
                    }

                    break;
                }
            }
        }
    }
    /// <summary>
    /// Caches the decision of the last UpdateProgress, so a click acts on the state from the most
    /// recent tick.
    /// </summary>
    private bool _isSpeedUpFree;

    /// <summary>
    /// The free path asks the server directly; otherwise it opens the speed-up selection dialog for
    /// the entry's building position.
    /// </summary>
    private void OnClickSpeedUp()
    {
        if(_isSpeedUpFree)
        {
            RequestFreeSpeedUp();
        }
        else
        {
            DialogManager.Show<_D_SelectSpeedUp>().OnShowBuilding(_btinfo.building_pos);
        }
    }

    /// <summary>
    /// Re-reads the entry by building position because _btinfo may be from an earlier tick, and
    /// returns silently if the entry is gone. It then re-checks the two free conditions in the same
    /// order as UpdateProgress, tech first; if neither still holds, it sends no request and opens
    /// no dialog.
    /// </summary>
    private void RequestFreeSpeedUp()
    {
        P_BuildingTeamInfo info = Uinfo.Instance.BuildingTeam.GetInfo(_btinfo.building_pos);
        if (info == null)
        {
            return;
        }

        if (info.do_free && Uinfo.Instance.Tech.GetCurrentTech(5000) != null)
        {
            Uinfo.Instance.Building.BuildSpeedUpTechFree(info, delegate
            {
                P_Tech tech = Uinfo.Instance.Tech.GetCurrentTech(5000);
                // The message reports tvalue from the tech config, not a value taken from the
                // entry.
                int tvalue = Cfg.Tech.GetTechData(tech.tid).tvalue;
                MessageManager.Show(Lang.Get("免费加速{0}秒完毕"), tvalue);
            });
        }
        else if (info.other_free >= 300)
        {
            Uinfo.Instance.Building.BuildSpeedUpOtherFree(info, delegate
                {
                    MessageManager.Show(Lang.Get("免费加速{0}秒完毕"), info.other_free);
                    // After the other_free speed-up, _btinfo is fetched again so later clicks see
                    // the updated entry; the tech path does not fetch it again.
                    _btinfo = Uinfo.Instance.BuildingTeam.GetInfo(_btinfo.building_pos);
                });
        }

    }

    /// <summary>
    /// Sets up a building-team row and draws it once. For type 1 the blank timer set after
    /// UpdateProgress replaces the countdown until the next tick, and the hire button and the
    /// team-purchase event are wired only for that type.
    /// </summary>
    public void InitBuildingTeam(int type)
    {
        _constructingType = type;
        _btnGo.onClick.SetListener(OnClickSpeedUp);
        UpdateProgress();

        TimeManager.Instance.TimePassSecond += OnBuildingTimePass;

        if (_constructingType == 1)
        {
            EventCenter.Instance.BuyUseConstructTeam.AddListener(OnBuyUseConstructTeam);
            _textIconTime.text = _blankTime;
            _icon.SetActive(false);
            _btnBuyBuildingTeam.onClick.AddListener(OnClickHireBtn);
        }
    }

    /// <summary>
    /// Tax row: shows free tax uses out of the maximum, redraws on UpdateTaxInfo, and sends the Go
    /// button to building type 10.
    /// </summary>
    public void InitTaxCount()
    {
        int taxCount = Uinfo.Instance.Res.TaxInfo.free_count;
        _textProcess.text = string.Format("<Color=#00ff33ff>{0}</Color>/{1}", taxCount, Uinfo.Instance.Res.MaxTaxCount);
        EventCenter.Instance.UpdateTaxInfo.AddListener(UpdateTaxCount);

        int buildingtype = 10;
        _btnGo.onClick.AddListener(
            () => MoveToTargetBuilding(buildingtype)
        );
    }

    private void UpdateTaxCount()
    {
        int taxCount = Uinfo.Instance.Res.TaxInfo.free_count;
        _textProcess.text = string.Format("<Color=#00ff33ff>{0}</Color>/{1}", taxCount, Uinfo.Instance.Res.MaxTaxCount);
    }

    /// <summary>
    /// Redraws the tech row on each tick. An inactive tech center hides the row through
    /// _CityOutline, and an active one shows it again. Only the first produce entry is examined:
    /// Busy shows progress and the speed-up button, Finish shows a full bar and the
    /// go-to-tech-center button, and Free shows the idle tip.
    /// </summary>
    private void UpdateTechTime()
    {

        int buildingtype = BuildingTypes.TechCenter;
        if (!Uinfo.Instance.Building.IsBuildingActive(buildingtype))
        {
            _unlock.gameObject.SetActive(false);
            _tipLock.gameObject.SetActive(true);

            _btnToBuilding.gameObject.SetActive(false);
            // The activeSelf checks avoid calling HideItem or ShowItem when the row is already in
            // that state.
            if (gameObject.activeSelf)
                _CityOutline.Instance.HideItem(transform);
            return;
        }
        else
        {
            if (!gameObject.activeSelf)
                _CityOutline.Instance.ShowItem(transform);
        }

        _produceTeam = Uinfo.Instance.Produce.GetProduceTeam(buildingtype);
        if (_produceTeam.GetBusyTeamNum() > 0)
        {
            _unlock.gameObject.SetActive(true);
            _tipLock.gameObject.SetActive(false);
            P_ProduceItem info = _produceTeam.Infos[0];
            if (info.used == ProduceState.Busy)
            {
                _slider.normalizedValue = (float)(info.total_time - info.left_time) / (float)info.total_time;
                _btnGo.gameObject.SetActive(true);
                _btnToTechCenter.gameObject.SetActive(false);
                P_TalentInfo talent = Uinfo.Instance.Talent.GetTechInfo();
                // Uses the free sprite when other_free is at least 300, or when a talent speed-up
                // is still running (end_ts is in the future) and this entry has talent_id 0;
                // TechSpeedUp tests the same conditions, talent first.
                if (info.other_free >= 300 || ((talent.end_ts - TimeManager.ServerTimestamp) > 0 && info.talent_id == 0))
                {
                    _imgGo.sprite = _CityOutline._btnSpeedUp[0];
                }
                else
                {
                    _imgGo.sprite = _CityOutline._btnSpeedUp[1];
                }
            }
            else if (info.used == ProduceState.Finish)
            {
                _slider.normalizedValue = 1;
                _btnGo.gameObject.SetActive(false);
                _btnToTechCenter.gameObject.SetActive(true);
            }
            else if ((int)info.used == (int)ProduceState.Free)
            {
                _unlock.gameObject.SetActive(false);
                _tipLock.gameObject.SetActive(true);
                _btnToBuilding.gameObject.SetActive(true);
                _textTipLock.text = Lang.Get("研究队列空闲");
            }
        }
        else
        {
            _unlock.gameObject.SetActive(false);
            _tipLock.gameObject.SetActive(true);
            _btnToBuilding.gameObject.SetActive(true);
            _textTipLock.text = Lang.Get("研究队列空闲");
        }
    }

    /// <summary>
    /// Three-tier speed-up for the first tech entry: the talent free speed-up, then the other_free
    /// free speed-up, then gold. Below 200 gold with prompt flag 0 off, the gold is spent without
    /// asking (for example 150); otherwise a confirm dialog appears (for example 250, or any cost
    /// when the flag is on). It needs _produceTeam to hold the tech center team, which InitTechTime
    /// and UpdateTechTime both set.
    /// </summary>
    private void TechSpeedUp()
    {
        P_ProduceItem info = _produceTeam.Infos[0];
        P_TalentInfo talent = Uinfo.Instance.Talent.GetTechInfo();
        if ((talent.end_ts - TimeManager.ServerTimestamp) > 0 && info.talent_id == 0)
        {
            // The completion callback is empty; the row picks up the change on a later tick.
            Uinfo.Instance.Produce.TechSpeedUpTalentFree(info.id, delegate (LitJson.JsonData _data)
            {
            });

        }
        else if (info.other_free >= 300)
        {
            Uinfo.Instance.Produce.ProduceSpeedUpFree(BuildingTypes.TechCenter);
        }
        else
        {
            int gold = DataItem.GetGoldConsumeBuyTime(_produceTeam.GetLeftTime(info.id), _produceTeam.Type);
            bool _prompt;
            int _opcode = 0;
            _prompt = Uinfo.Instance.Prompt.GetValue(_opcode);
            if (!_prompt && gold < 200)
            {
                ItemGold _goldItem = new ItemGold(gold);
                if (_goldItem.CheckWithFalseHandle())
                {
                    _produceTeam.Speedup(info.id);
                }
            }
            else
            {

                _AlertYesNoWithPrompt _dialog = _AlertWithPrompt.YesNo(string.Format(Lang.Get("是否花费{0}{1}进行加速?"), gold, Cfg.Item.GetItemName(10)), gold, _prompt);
                // Same confirm flow as StartAutoBuild: save the checkbox to prompt flag 0, close
                // the dialog on either outcome, and speed up only when the gold check passes.
                _dialog.SetYesCallback(delegate() {
                    Uinfo.Instance.Prompt.SetPrompt(_opcode, _dialog.setPrompt);
                    ItemGold _goldItem = new ItemGold(gold);
                    if (_goldItem.CheckWithFalseHandle())
                    {
                        _dialog.Close();
                        _produceTeam.Speedup(info.id);
                    }
                    else
                    {
                        _dialog.Close();
                    }
                });
            }
        }
    }

    /// <summary>
    /// Each Update method overwrites this with its own building's team, and the speed-up handlers
    /// read it at click time.
    /// </summary>
    private ProduceTeamInfo _produceTeam;

    private int _studyingId;

    /// <summary>
    /// Go runs TechSpeedUp, both navigation buttons lead to the tech center, and the row redraws
    /// every second. No redraw runs here, so the first one comes with the next tick.
    /// </summary>
    public void InitTechTime()
    {
        _produceTeam = Uinfo.Instance.Produce.GetProduceTeam(BuildingTypes.TechCenter);
        _btnGo.onClick.SetListener(TechSpeedUp);

        TimeManager.Instance.TimePassSecond += (long _time) =>
        {
            UpdateTechTime();
        };
        int buildingtype = BuildingTypes.TechCenter;
        _btnToTechCenter.onClick.AddListener(
            () => MoveToTargetBuilding(buildingtype)
        );
         _btnToBuilding.onClick.AddListener(
            () => MoveToTargetBuilding(buildingtype)
        );
    }

    /// <summary>
    /// Redraws a soldier camp row. The building type is RobotFactory1 + _campType - 1, so camp type
    /// 1 maps to RobotFactory1 and type 2 to the constant after it. The first Busy entry is drawn
    /// and ends the scan; if none is busy, a Finished entry shows the done text, and otherwise the
    /// text depends on whether the camp is full.
    /// </summary>
    private void UpdateCampTime()
    {

        // Cleared first so that SoldierSpeedUp does nothing unless this pass finds a busy entry.
        _soldierProduceItem = null;
        int buildingtype = BuildingTypes.RobotFactory1 + _campType - 1;
        if (!Uinfo.Instance.Building.IsBuildingActive(buildingtype))
        {
            if (gameObject.activeSelf)
                _CityOutline.Instance.HideItem(transform);
            return;
        }
        else
        {
            if (!gameObject.activeSelf)
                _CityOutline.Instance.ShowItem(transform);
        }

        _produceTeam = Uinfo.Instance.Produce.GetProduceTeam(buildingtype);
        bool isFinish = false;
        bool isBusy = false;
        if (_produceTeam.GetBusyTeamNum() > 0)
        {
            _unlock.gameObject.SetActive(true);
            _tipLock.gameObject.SetActive(false);

            foreach (P_ProduceItem info in _produceTeam.Infos)
            {
                if (info.used == ProduceState.Busy)
                {
                    isBusy = true;
                    _soldierProduceItem = info;
                    _slider.normalizedValue = (float)(info.total_time - info.left_time) / (float)info.total_time;
                    _btnGo.gameObject.SetActive(true);
                    if (info.other_free >= 300)
                    {
                        _imgGo.sprite = _CityOutline._btnSpeedUp[0];
                    }
                    else
                    {
                        _imgGo.sprite = _CityOutline._btnSpeedUp[1];
                    }
                    // Here the remaining time comes from the entry itself, unlike the
                    // building-team row, and uses the same unpadded format: 59 s gives "0:59".
                    int during = info.left_time;
                    if (during < 3600)
                    {
                        //分钟
                        long m = during / 60;
                        long s = during % 60;
                        _textIconTime.text = string.Format("{0}:{1}", m, s);
                        _icon.SetActive(true);
                    }
                    else
                    {
                        long h = during / 3600;
                        long m = (during % 3600) / 60;
                        long s = during % 60;
                        _textIconTime.text = string.Format("{0}:{1}:{2}", h, m, s);
                        _icon.SetActive(true);
                    }
                    break;
                }
                else if (info.used == ProduceState.Finish)
                {
                    isFinish = true;
                }
            }
            if (!isBusy)
            {
                _textIconTime.text = _blankTime;
                _icon.SetActive(false);

                _soldierProduceItem = null;

                _unlock.gameObject.SetActive(false);
                _tipLock.gameObject.SetActive(true);
                if (isFinish)
                {
                    _textTipLock.text = Lang.Get("士兵征召完毕");
                    _btnToBuilding.gameObject.SetActive(true);
                }
                else
                {
                    int _soldierCount = Uinfo.Instance.Soldier.GetInfo(buildingtype).soldier_count;
                    // Capacity is the cap for the building level plus the cap for added produce
                    // lists: a cap of 100 plus 20 gives 120, and a count of 120 shows the
                    // full-camp text.
                    int _max_soldier = Cfg.RobotFactory.GetRobotCap(Uinfo.Instance.Building.GetBuildingLv(buildingtype)) + Cfg.RobotFactory.GetRobotCapByTeamNum(_produceTeam.AddedProduceListNum);
                    if (_soldierCount < _max_soldier)
                    {
                        _textTipLock.text = Lang.Get("征兵队列空闲");
                    }else
                    {
                        _textTipLock.text = Lang.Get("兵营已满");
                    }
                    _btnToBuilding.gameObject.SetActive(true);
                }

            }
        }
        else
        {
            _textIconTime.text = _blankTime;
            _icon.SetActive(false);

            _soldierProduceItem = null;

            _unlock.gameObject.SetActive(false);
            _tipLock.gameObject.SetActive(true);
            _btnToBuilding.gameObject.SetActive(true);

            int _soldierCount = Uinfo.Instance.Soldier.GetInfo(buildingtype).soldier_count;
            int _max_soldier = Cfg.RobotFactory.GetRobotCap(Uinfo.Instance.Building.GetBuildingLv(buildingtype)) + Cfg.RobotFactory.GetRobotCapByTeamNum(_produceTeam.AddedProduceListNum);
            if (_soldierCount < _max_soldier)
            {
                _textTipLock.text = Lang.Get("征兵队列空闲");
            }
            else
            {
                _textTipLock.text = Lang.Get("兵营已满");
            }
            _btnToBuilding.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// A 1-based camp index set by InitSoldierTime; every place that derives the building type
    /// subtracts 1.
    /// </summary>
    private int _campType;

    /// <summary>
    /// Unlike the tech and material rows, this row redraws right after wiring, so
    /// _soldierProduceItem is filled before the first click.
    /// </summary>
    public void InitSoldierTime(int type)
    {
        _campType = type;
        int buildingtype = BuildingTypes.RobotFactory1 + _campType - 1;
        _btnGo.onClick.SetListener(SoldierSpeedUp);

        TimeManager.Instance.TimePassSecond += (long _time) =>
        {
            UpdateCampTime();
        };
         _btnToBuilding.onClick.AddListener(
            () => MoveToTargetBuilding(buildingtype)
        );

         UpdateCampTime();
    }

    private void SoldierSpeedUp()
    {
        if(_soldierProduceItem == null)
        {
            return;
        }

        int buildingtype = BuildingTypes.RobotFactory1 + _campType - 1;

        // The free path applies when other_free is at least 300; otherwise the selection dialog
        // gets the entry and a freshly fetched team.
        if (_soldierProduceItem.other_free >= 300)
        {
            int otherFree = _soldierProduceItem.other_free;
            Uinfo.Instance.Produce.ProduceSpeedUpFree(buildingtype,delegate
            {
                // other_free is read at the click, from the same item object.
                MessageManager.Show(Lang.Get("免费加速{0}秒完毕"), otherFree);
            });
        }
        else
        {
            ProduceTeamInfo produceTeamInfo = Uinfo.Instance.Produce.GetProduceTeam(buildingtype);
            DialogManager.Show<_D_SelectSpeedUp>().OnShowSoldier(_soldierProduceItem, produceTeamInfo);
        }
    }

    /// <summary>
    /// Go always navigates to the shipyard, and the description redraws on ship-copy and
    /// defend-ship refresh events, and once now.
    /// </summary>
    public void InitShipyardState()
    {
        int buildingtype = BuildingTypes.ShipYard;
        _btnGo.onClick.AddListener(
            () => MoveToTargetBuilding(buildingtype)
        );
        EventCenter.Instance.CopyDefendShips.AddListener(RefreshShipyardState);
        EventCenter.Instance.RefreshDefendShips.AddListener(RefreshShipyardState);

        RefreshShipyardState();
    }

    /// <summary>
    /// No ships at all, or any ship below full hp, shows the needs-repair text; only a non-empty
    /// list with every ship at hp_max shows the undamaged text. The loop returns at the first
    /// damaged ship.
    /// </summary>
    private void RefreshShipyardState()
    {
        int buildingType = BuildingTypes.ShipYard;
        if (!Uinfo.Instance.Building.IsBuildingActive(buildingType))
        {
            if (gameObject.activeSelf)
                _CityOutline.Instance.HideItem(transform);
            return;
        }
        else
        {
            if (!gameObject.activeSelf)
                _CityOutline.Instance.ShowItem(transform);
        }
        _btnGo.gameObject.SetActive(true);

        List<P_CopyShip> shipList = Uinfo.Instance.ShipYard.CopyShips;
        if (shipList == null || shipList.Count == 0)
        {
            _textDesc.text = Lang.Get("战舰需修复");
        }
        else
        {
            foreach (var ship in shipList)
            {
                if (ship.hp < ship.hp_max)
                {
                    _textDesc.text = Lang.Get("战舰需修复");
                    return;
                }
            }
            _textDesc.text = Lang.Get("战舰未损坏");
        }
    }

    #region 材料生产

    /// <summary>
    /// The busy camp entry found by the last UpdateCampTime, or null when none is busy;
    /// SoldierSpeedUp checks for null.
    /// </summary>
    private P_ProduceItem _soldierProduceItem;

    /// <summary>
    /// The busy workshop entry from the last UpdateMatTime, which MatProduceSpeedUp reads.
    /// </summary>
    private P_ProduceItem _matProduceItem;


    /// <summary>
    /// The workshop version of UpdateCampTime, with the same scan and timer format but no capacity
    /// check: with nothing busy it shows either the finished text or the idle text.
    /// </summary>
    private void UpdateMatTime()
    {
        _matProduceItem = null;
        int buildingtype = BuildingTypes.Workshop;
        if (!Uinfo.Instance.Building.IsBuildingActive(buildingtype))
        {
            if (gameObject.activeSelf)
                _CityOutline.Instance.HideItem(transform);
            return;
        }
        else
        {
            if (!gameObject.activeSelf)
                _CityOutline.Instance.ShowItem(transform);
        }

        _produceTeam = Uinfo.Instance.Produce.GetProduceTeam(buildingtype);
        bool isFinish = false;
        bool isBusy = false;
        if (_produceTeam.GetBusyTeamNum() > 0)
        {
            _unlock.gameObject.SetActive(true);
            _tipLock.gameObject.SetActive(false);

            foreach (P_ProduceItem info in _produceTeam.Infos)
            {
                if (info.used == ProduceState.Busy)
                {
                    isBusy = true;
                    _matProduceItem = info;
                    _slider.normalizedValue = (float)(info.total_time - info.left_time) / (float)info.total_time;
                    _btnGo.gameObject.SetActive(true);
                    if (info.other_free >= 300)
                    {
                        _imgGo.sprite = _CityOutline._btnSpeedUp[0];
                    }
                    else
                    {
                        _imgGo.sprite = _CityOutline._btnSpeedUp[1];
                    }
                    int during = info.left_time;
                    if (during < 3600)
                    {
                        //分钟
                        long m = during / 60;
                        long s = during % 60;
                        _textIconTime.text = string.Format("{0}:{1}", m, s);
                        _icon.SetActive(true);
                    }
                    else
                    {
                        long h = during / 3600;
                        long m = (during % 3600) / 60;
                        long s = during % 60;
                        _textIconTime.text = string.Format("{0}:{1}:{2}", h, m, s);
                        _icon.SetActive(true);
                    }
                    break;
                }
                else if (info.used == ProduceState.Finish)
                {
                    isFinish = true;
                }
            }
            if (!isBusy)
            {
                _textIconTime.text = _blankTime;
                _icon.SetActive(false);

                _matProduceItem = null;

                _unlock.gameObject.SetActive(false);
                _tipLock.gameObject.SetActive(true);
                if (isFinish)
                {
                    _textTipLock.text = Lang.Get("材料生产完毕");
                    // _btnToWorkShop is the LockTip/Button child, the same object as
                    // _btnToBuilding, which InitMatTime wires to the workshop.
                    _btnToWorkShop.gameObject.SetActive(true);
                }
                else
                {
                    _textTipLock.text = Lang.Get("生产队列空闲");
                    _btnToWorkShop.gameObject.SetActive(true);
                }

            }
        }
        else
        {
            _textIconTime.text = _blankTime;
            _icon.SetActive(false);

            _matProduceItem = null;

            _unlock.gameObject.SetActive(false);
            _tipLock.gameObject.SetActive(true);
            _btnToWorkShop.gameObject.SetActive(true);
            _textTipLock.text = Lang.Get("生产队列空闲");
            _btnToWorkShop.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Wires the workshop row; the first redraw happens on the next tick.
    /// </summary>
    public void InitMatTime()
    {
        _btnGo.onClick.SetListener(MatProduceSpeedUp);

        TimeManager.Instance.TimePassSecond += (long _time) =>
        {
            UpdateMatTime();
        };
        int buildingtype = BuildingTypes.Workshop;
        _btnToBuilding.onClick.AddListener(
            () => MoveToTargetBuilding(buildingtype)
        );
    }

    /// <summary>
    /// Gold-only speed-up for the busy workshop entry, using prompt flag 3 and the same 200-gold
    /// limit for buying without a dialog. It reads _matProduceItem.id, which is set only while an
    /// entry is busy; the Go button is a child of Unlock, which UpdateMatTime hides whenever that
    /// field is null.
    /// </summary>
    private void MatProduceSpeedUp()
    {
        int gold = DataItem.GetGoldConsumeBuyTime(_produceTeam.GetLeftTime(_matProduceItem.id), _produceTeam.Type);
        bool _prompt;
        if (!Uinfo.Instance.Prompt.GetValue(3) && gold < 200)
        {
            ItemGold _goldItem = new ItemGold(gold);
            if (_goldItem.CheckWithFalseHandle())
            {
                _produceTeam.Speedup(_matProduceItem.id);
            }
        }
        else
        {
            int _opcode = 3;
            _prompt = Uinfo.Instance.Prompt.GetValue(_opcode);

            _AlertYesNoWithPrompt _dialog = _AlertWithPrompt.YesNo(string.Format(Lang.Get("是否花费{0}{1}进行加速?"), gold, Cfg.Item.GetItemName(10)), gold, _prompt);
            _dialog.SetYesCallback(delegate() {

                Uinfo.Instance.Prompt.SetPrompt(_opcode, _dialog.setPrompt);

                ItemGold _goldItem = new ItemGold(gold);
                if (_goldItem.CheckWithFalseHandle())
                {
                    _dialog.Close();
                    _produceTeam.Speedup(_matProduceItem.id);
                }
                else
                {
                    _dialog.Close();
                }
            });
            
        }
    }
    #endregion
    #region
    /// <summary>
    /// Closes the outline, moves the city view to the building and moves the clickable highlight.
    /// The previous target's effect is removed before CurrentTargetBuilding is overwritten, since
    /// the old id is lost after that; a value of 0 means there is no previous target.
    /// </summary>
    private void MoveToTargetBuilding(int buildingtype)
    {

        _CityOutline.Instance.HideOutline();
        _CityMoveHelper.Instance.MoveToTargetBuildingPos(buildingtype);
        //引导特效--闪烁
        if (_CityOutline.Instance.CurrentTargetBuilding != 0)
        {
            _BuildingManager.Instance.RemoveClickableEffect(_CityOutline.Instance.CurrentTargetBuilding);
        }
        _CityOutline.Instance.CurrentTargetBuilding = buildingtype;
        _BuildingManager.Instance.ShowClickableEffect(buildingtype);
    }
    #endregion
}
