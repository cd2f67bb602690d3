/*
 * Shows a small dialog that shortens one building upgrade or soldier production queue, either with
 * one of three timed speed-up props or by paying gold to finish at once. OnShowBuilding or
 * OnShowSoldier stores the target queue and its type, hooks the EventCenter time and finish events
 * for that type, and fills the banner. The time label and gold price are then filled by those
 * time-update events through RefreshTimeAndPrice. Using a prop starts a one-second countdown
 * animation that Update plays while time events are ignored. A matching finish event, or Close,
 * unhooks the listeners chosen by the current type.
 */
using System;

/// <summary>
/// 点击我的主城中 加速按钮组   弹出加速消耗道具选择界面
/// </summary>
public class _D_SelectSpeedUp : Dialog, IUpdate
{
    public static _D_SelectSpeedUp _instance;
    UnityEngine.UI.Image _icon;//图片
    UnityEngine.UI.Image _soliderIcon;//士兵图片
    UnityEngine.UI.Text _titleText;//标题
    UnityEngine.UI.Text _nameText;//名字
    UnityEngine.UI.Text _timeText;//总时间
    UnityEngine.UI.Text _iconPrice;//氪金图标后的价格
    /// <summary>
    /// Three prop rows; row i uses the item id, duration and display name at index i of
    /// _speedUpList, _speedTimeList and _speedUpPropName, so these must keep the same length and
    /// order.
    /// </summary>
    SelectSpeedUpItem[] _itemList;
    UnityEngine.UI.Button _useCoinBtn;

    /// <summary>
    /// Chooses which EventCenter events are hooked and which queue API is called; RemoveObserver
    /// reads it too, so it must still hold the value AddObserver used when Close runs.
    /// </summary>
    private ProduceType _type;
    /// <summary>
    /// Queue slot; on the soldier path a value of 0 makes OnProduceFinish and OnProduceTimeUpdate
    /// accept items from any building_pos.
    /// </summary>
    private int _buildingPos;
    /// <summary>
    /// Set only on the soldier path and nulled on the building path, so only the Soldier branches
    /// may dereference _info and _teamInfo.
    /// </summary>
    private P_ProduceItem _info;
    private ProduceTeamInfo _teamInfo;
    private Action<int> _callback;

    //加速道具包
    readonly int[] _speedUpList = new int[] { 13001, 13002, 13003 };
    /// <summary>
    /// Seconds added per prop: 300 s is 5 minutes, 3600 s one hour and 43200 s twelve hours,
    /// matching the names set in OnCreate.
    /// </summary>
    readonly int[] _speedTimeList = new int[] { 300, 3600, 43200 };
    string[] _speedUpPropName = new string[3];

    //加速所需总时间
    int _speedUpNeedTime = 0;



    /// <summary>
    /// True for the one second the countdown animation runs; while set, time-update events are
    /// ignored so they don't overwrite the animated label, and Update stops resetting the
    /// accumulated totals.
    /// </summary>
    bool _beginSpeedup;
    //加速效果
    float _durationValue;

    float _curTime = 0;
    float _startSpeedTime = 0;
    /// <summary>
    /// _totlaLeftTime is the server's remaining seconds at the last time update, _lastLeftTime is
    /// where the current animation starts, and _curValue is the value now on screen.
    /// </summary>
    int _totlaLeftTime;
    /// <summary>
    /// Seconds from all props used since the last animation ended; Update zeroes it whenever no
    /// animation runs, so presses within one second add up.
    /// </summary>
    int _speedUpTime = 0;
    int _lastLeftTime = 0;
    int _curValue = 0;
    /// <summary>
    /// Seconds of the current animation already shown as elapsed; StartSpeedUpEfeect subtracts it,
    /// so a press mid-animation only animates what is still unshown.
    /// </summary>
    int _speedCurTime = 0;

    /// <summary>
    ///是否全屏
    /// </summary>
    public override bool IsFullScreen()
    {
        return false;
    }

    /// <summary>
    /// Looks up widgets by path under the dialog; List/01 is the gold row and List/02 to 04 are the
    /// three prop rows, in _speedUpList order.
    /// </summary>
    protected override void InitRef()
    {
        _icon = transform.Find<UnityEngine.UI.Image>("Main/Banner/Icon");
        _soliderIcon = transform.Find<UnityEngine.UI.Image>("Main/Banner/IconSolider");
        _titleText = transform.FindText("Main/Text");
        _nameText = transform.FindText("Main/Banner/NameText");
        _timeText = transform.FindText("Main/Banner/TimeText");
        _iconPrice = transform.FindText("Main/List/01/Nub/PriceText");
        _useCoinBtn = transform.FindButton("Main/List/01/Button");
        _itemList = new SelectSpeedUpItem[]
        {
            new SelectSpeedUpItem(transform.Find("Main/List/02")),
            new SelectSpeedUpItem(transform.Find("Main/List/03")),
            new SelectSpeedUpItem(transform.Find("Main/List/04"))
        };
    }

    /// <summary>
    /// Localizes the prop names used in purchase confirmation text and binds the button handlers;
    /// per-show data comes later from OnShowBuilding or OnShowSoldier.
    /// </summary>
    protected override void OnCreate()
    {
        _instance = this;
        _speedUpPropName[0] = Lang.Get("5分钟加速");
        _speedUpPropName[1] = Lang.Get("1小时加速");
        _speedUpPropName[2] = Lang.Get("12小时加速");
        InitButton();
    }

    /// <summary>
    ///关闭
    /// </summary>
    public override void Close()
    {
        // Runs before base.Close while _type still names the events that were hooked.
        RemoveObserver();
        base.Close();
    }

    /// <summary>
    ///按钮监听
    /// </summary>
    void InitButton()
    {
        // Each lambda passes a constant row index to OnClickButton, so a row always maps to the
        // same prop.
        _useCoinBtn.onClick.SetListener(OnClickCoinBtn);
        _itemList[0]._btn.onClick.SetListener(() => { OnClickButton(0); });
        _itemList[1]._btn.onClick.SetListener(() => { OnClickButton(1); });
        _itemList[2]._btn.onClick.SetListener(() => { OnClickButton(2); });
    }

    /// <summary>
    ///添加事件
    /// </summary>
    void AddObserver()
    {
        // Soldier hooks produce events and Building hooks constructing events; any other type
        // hooks nothing. The soldier item listener is added in OnShowSoldier instead.
        switch (_type)
        {
            case ProduceType.Soldier:
                EventCenter.Instance.ProduceTimeUpdate.AddListener(OnProduceTimeUpdate);
                EventCenter.Instance.ProduceFinish.AddListener(OnProduceFinish);
                break;
            case ProduceType.Building:
                EventCenter.Instance.ConstructingTimeUpdate.AddListener(OnConstructingTimeUpdate);
                EventCenter.Instance.ConstructingFinish.AddListener(OnConstructingFinish);
                break;
        }
    }

    /// <summary>
    ///移除事件
    /// </summary>
    void RemoveObserver()
    {
        // Unhooks by the current _type only, so each OnShow call should be followed by Close
        // before a show of the other type.
        switch (_type)
        {
            case ProduceType.Soldier:
                EventCenter.Instance.ProduceTimeUpdate.RemoveListener(OnProduceTimeUpdate);
                EventCenter.Instance.ProduceFinish.RemoveListener(OnProduceFinish);
                EventCenter.Instance.UpdatePlayerItem.RemoveListener(RefreshUI);
                break;
            case ProduceType.Building:
                EventCenter.Instance.ConstructingTimeUpdate.RemoveListener(OnConstructingTimeUpdate);
                EventCenter.Instance.ConstructingFinish.RemoveListener(OnConstructingFinish);
                break;
        }
    }

    /// <summary>
    ///建筑队列完成 刷新显示
    /// </summary>
    void OnConstructingFinish(P_BuildingTeamInfo data)
    {
        // Ignores other slots, and closes only while the dialog object is active.
        if (data.building_pos != _buildingPos)
            return;
        if (!gameObject.activeSelf)
            return;
        Close();

    }

    /// <summary>
    ///生产队列完成 刷新显示
    /// </summary>
    void OnProduceFinish(ProduceType type, P_ProduceItem data)
    {
        if (type != _type)
            return;
        // A _buildingPos of 0 matches any slot; otherwise the finished item must have the same
        // building_pos.
        if (_buildingPos != 0 && _buildingPos != data.building_pos)
            return;
        Close();
    }

    /// <summary>
    ///生产队列数据刷新
    /// </summary>
    /// <param name="type">生产队列类型</param>
    /// <param name="data">数据</param>
    void OnProduceTimeUpdate(ProduceType type, P_ProduceItem data)
    {
        // Skipped while hidden, for other types or slots, and during the countdown animation so
        // the server value does not make the animated label jump.
        if (!IsShowing)
            return;
        if (type != _type)
            return;
        if (_buildingPos != 0 && _buildingPos != data.building_pos)
            return;
        if (_beginSpeedup)
            return;
        RefreshTimeAndPrice(data.left_time);
    }

    void OnConstructingTimeUpdate(P_BuildingTeamInfo info)
    {

        // Same guards as OnProduceTimeUpdate, except that a building slot must always match
        // exactly.
        if (!IsShowing)
            return;
        if (_buildingPos != info.building_pos)
            return;
        if (_beginSpeedup)
            return;
        RefreshTimeAndPrice(info.GetLeftTime());
    }

    /// <summary>
    ///刷新时间和价格显示
    /// </summary>
    /// <param name="leftTime">剩余时间</param>
    void RefreshTimeAndPrice(int leftTime)
    {
        // Resets both the animation start and the base remaining time to the server value, then
        // prices instant completion from it; OnClickCoinBtn parses this price label.
        _curValue = leftTime;
        _timeText.text = GLobal.TimeFormat(leftTime, false, true);
        _lastLeftTime = _totlaLeftTime = leftTime;
        _iconPrice.text = DataItem.GetGoldConsumeBuyTime(leftTime, _type).ToString();
    }

    /// <summary>
    ///显示建筑
    /// </summary>
    /// <param name="buildingPos">建筑队列ID</param>
    /// <param name="callback">使用道具的回调</param>
    public void OnShowBuilding(int buildingPos, Action<int> callback = null)
    {
        _buildingPos = buildingPos;
        _type = ProduceType.Building;
        // Soldier data is cleared so that only the Building branches run for this show.
        _info = null;
        _teamInfo = null;
        _callback = callback;

        //建筑队列ID
        var info = Uinfo.Instance.BuildingTeam.GetInfo(buildingPos);
        // Whole queue duration, used as the scale for the animation fraction in StartSpeedUpEfeect
        // and Update.
        _speedUpNeedTime = info.total_time;

        // Listeners are hooked before ExtraUpdateTime runs; InitUI does not set the time or price,
        // so those labels are filled by the next time-update event.
        AddObserver();
        InitUI();

        S_SpeedUpDirectBtn directBtn = new S_SpeedUpDirectBtn(_useCoinBtn, _type);
        ExposedUI.Expose(directBtn);

        S_SpeedUp5MinBtn speedUp5MinBtn = new S_SpeedUp5MinBtn(_itemList[0]._btn, _type, buildingPos);
        ExposedUI.Expose(speedUp5MinBtn);


        Uinfo.Instance.BuildingTeam.ExtraUpdateTime();

    }

    /// <summary>
    ///显示征兵
    /// </summary>
    /// <param name="info">士兵生产系列道具数据</param>
    public void OnShowSoldier(P_ProduceItem info, ProduceTeamInfo teamInfo)
    {
        _buildingPos = info.building_pos;
        _info = info;
        _teamInfo = teamInfo;
        _type = ProduceType.Soldier;
        // total_time comes from the item itself, while the building path reads it from
        // BuildingTeam.
        _speedUpNeedTime = info.total_time;
        AddObserver();
        InitUI();

        S_SpeedUpDirectBtn directBtn = new S_SpeedUpDirectBtn(_useCoinBtn, _type);
        ExposedUI.Expose(directBtn);

        S_SpeedUp5MinBtn speedUp5MinBtn = new S_SpeedUp5MinBtn(_itemList[0]._btn, _type, _buildingPos);
        ExposedUI.Expose(speedUp5MinBtn);

        // This listener is added on every soldier show, and Close removes it.
        EventCenter.Instance.UpdatePlayerItem.AddListener(RefreshUI);

        teamInfo.ExtraUpdateTime();
    }

    /// <summary>
    ///初始化UI
    /// </summary>
    void InitUI()
    {
        // Soldier shows the count and the soldier icon, and Building shows the name and level with
        // its configured icon; both then initialize the three prop rows.
        switch (_type)
        {
            case ProduceType.Soldier:
                _titleText.text = Lang.Get("征兵加速");
                _nameText.text = string.Format(Lang.Get("士兵") + " ×{0}", _info.count);
                _soliderIcon.gameObject.SetActive(true);
                _icon.gameObject.SetActive(false);
                break;
            case ProduceType.Building:
                // Name and level come from the slot's building info, but the icon comes from the
                // building type configured for the slot position.
                P_BuildingInfo buildingInfo = Uinfo.Instance.Building.GetBuildingInfo(_buildingPos);
                _titleText.text = Lang.Get("建筑升级加速");
                // For example, level 4 gives "Lv.4 -> Lv.5".
                _nameText.text = string.Format("{0} Lv.{1} -> Lv.{2}", Cfg.Building.GetBuildingName(buildingInfo.building_type), buildingInfo.building_level, buildingInfo.building_level + 1);
                int buildType = Cfg.Building.GetBuildingTypeByPos(_buildingPos);
                _icon.sprite = Cfg.Building.GetBuildingIcon(buildType);
                _icon.gameObject.SetActive(true);
                _soliderIcon.gameObject.SetActive(false);
                break;
        }
        // Loops over _itemList.Length, so _speedUpList must hold at least that many ids.
        for (int i = 0; i < _itemList.Length; i++)
        {
            _itemList[i].Init(_speedUpList[i]);
        }
    }

    /// <summary>
    ///刷新助手中的3个加速按钮状态
    /// </summary>
    public void RefreshUI()
    {
        // Re-reads the prop rows, for example after UpdatePlayerItem fires or after a soldier
        // speed-up.
        for (int i = 0; i < _itemList.Length; i++)
        {
            _itemList[i].RefreshUI(_speedUpList[i]);
        }
    }

    /// <summary>
    ///点击加速道具按钮
    /// </summary>
    /// <param name="index">索引</param>
    void OnClickButton(int index)
    {

        Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 9);

        // count decides the route: an owned prop is used directly; otherwise one is bought at the
        // row's price, with a confirmation dialog when the buy prompt setting is on or the price
        // is 200 or more.
        long count = Uinfo.Instance.Bag.GetItemCount(_speedUpList[index]);

        int price = _itemList[index].GetPrice();

        switch (_type)
        {

            case ProduceType.Building:

                if (count > 0)
                {
                    // The flag argument is true here and false in both purchase branches; the
                    // callback receives the seconds gained, which drive the animation and are
                    // passed on to _callback.
                    Uinfo.Instance.BuildingTeam.SpeedUpByProp(_buildingPos, _speedUpList[index], count > 0, _speedTimeList[index], (time) =>
                    {
                        Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 29);
                        MessageManager.Show(string.Format(Lang.Get("完成加速")));
                        StartSpeedUpEfeect(time);
                        if (_callback != null) _callback(time);
                    });

                }
                else
                {
                    // For example, a price of 150 with the setting off charges straight away,
                    // while 250 always asks first.
                    if (Uinfo.Instance.Prompt.GetValue(PromptOpcode.BuySpeedupProp) || price >= 200)
                    {
                        int opcode = PromptOpcode.BuySpeedupProp;
                        // The dialog opens with the stored setting, and on Yes the player's choice
                        // is written back before the gold check.
                        bool prompt = Uinfo.Instance.Prompt.GetValue((int)opcode);
                        _AlertYesNoWithPrompt ui = (_AlertYesNoWithPrompt)_AlertWithPrompt.YesNo(string.Format(Lang.Get("确定花费{0}氪金进行{1}吗？"), price, _speedUpPropName[index]), price, prompt);
                        ui.SetYesCallback(() =>
                        {
                            Uinfo.Instance.Prompt.SetPrompt((int)opcode, ui.setPrompt);
                            // If the gold check fails, the dialog just closes and nothing is used.
                            if (new ItemGold(price).CheckWithFalseHandle(null))
                            {
                                ui.Close();
                                Uinfo.Instance.BuildingTeam.SpeedUpByProp(_buildingPos, _speedUpList[index], count > 0, _speedTimeList[index], (time) =>
                                {
                                    Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 29);

                                    MessageManager.Show(string.Format(Lang.Get("购买  {0}x{1} ,并成功使用"), Cfg.Item.GetItemName(_speedUpList[index]), 1));
                                    StartSpeedUpEfeect(time);

                                    if (_callback != null) _callback(time);
                                });
                            }
                            else
                            {
                                ui.Close();
                            }
                        });
                    }
                    else
                    {
                        // No dialog: gold check, then direct purchase and use.
                        if (new ItemGold(price).CheckWithFalseHandle(null))
                        {
                            Uinfo.Instance.BuildingTeam.SpeedUpByProp(_buildingPos, _speedUpList[index], count > 0, _speedTimeList[index], (time) =>
                            {
                                Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 29);

                                MessageManager.Show(string.Format(Lang.Get("购买  {0}x{1} ,并成功使用"), Cfg.Item.GetItemName(_speedUpList[index]), 1));
                                StartSpeedUpEfeect(time);

                                if (_callback != null) _callback(time);
                            });
                        }

                    }
                }

                break;
            case ProduceType.Soldier:

                if (count > 0)
                {
                    // The soldier path goes through the team object with the item; it refreshes
                    // the prop rows but does not call _callback.
                    _teamInfo.SpeedUpByProp(_info, _speedUpList[index], count > 0, _speedTimeList[index], (time) =>
                    {
                        Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 29);

                        RefreshUI();
                        MessageManager.Show(string.Format(Lang.Get("征兵加速")));
                        StartSpeedUpEfeect(time);
                    });

                }
                else
                {
                    if (Uinfo.Instance.Prompt.GetValue(PromptOpcode.BuySpeedupProp) || price >= 200)
                    {
                        int opcode = PromptOpcode.BuySpeedupProp;
                        bool prompt = Uinfo.Instance.Prompt.GetValue((int)opcode);
                        _AlertYesNoWithPrompt ui = (_AlertYesNoWithPrompt)_AlertWithPrompt.YesNo(string.Format(Lang.Get("确定花费{0}氪金进行{1}吗？"), price, _speedUpPropName[index]), price, prompt);
                        ui.SetYesCallback(() =>
                        {
                            Uinfo.Instance.Prompt.SetPrompt((int)opcode, ui.setPrompt);
                            if (new ItemGold(price).CheckWithFalseHandle(null))
                            {
                                ui.Close();
                                _teamInfo.SpeedUpByProp(_info, _speedUpList[index], count > 0, _speedTimeList[index], (time) =>
                                {
                                    Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 29);
                                    RefreshUI();
                                    MessageManager.Show(string.Format(Lang.Get("购买  {0}x{1} ,并成功使用"), Cfg.Item.GetItemName(_speedUpList[index]), 1));
                                    StartSpeedUpEfeect(time);
                                });
                            }
                            else
                            {
                                ui.Close();
                            }
                        });
                    }
                    else
                    {
                        if (new ItemGold(price).CheckWithFalseHandle(null))
                        {
                            _teamInfo.SpeedUpByProp(_info, _speedUpList[index], count > 0, _speedTimeList[index], (time) =>
                            {
                                Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 29);
                                RefreshUI();
                                MessageManager.Show(string.Format(Lang.Get("购买  {0}x{1} ,并成功使用"), Cfg.Item.GetItemName(_speedUpList[index]), 1));
                                StartSpeedUpEfeect(time);
                            });
                        }
                    }
                }

                break;
        }
    }
    /// <summary>
    ///点击氪金完成按钮
    /// </summary>
    void OnClickCoinBtn()
    {
        // The price comes from the label set by RefreshTimeAndPrice or StartSpeedUpEfeect;
        // Int32.Parse throws if that label is not a plain integer.
        int price = Int32.Parse(_iconPrice.text);

        switch (_type)
        {
            case ProduceType.Building:
                // Same confirmation rule as prop purchase, but each type has its own prompt
                // setting: SpeedupBuild here and SpeedupRobot for soldiers.
                if (Uinfo.Instance.Prompt.GetValue(PromptOpcode.SpeedupBuild) || price >= 200)
                {
                    int opcode = PromptOpcode.SpeedupBuild;
                    bool prompt = Uinfo.Instance.Prompt.GetValue((int)opcode);
                    _AlertYesNoWithPrompt ui = (_AlertYesNoWithPrompt)_AlertWithPrompt.YesNo(string.Format(Lang.Get("确定花费{0}氪金立即完成加速{1}吗？"),
                                                                                       price, Cfg.Building.GetBuildingName(Uinfo.Instance.Building.GetBuildingInfo(_buildingPos).building_type)), price, prompt);
                    ui.SetYesCallback(() =>
                    {
                        Uinfo.Instance.Prompt.SetPrompt((int)opcode, ui.setPrompt);
                        // Re-parses the label at Yes time, so the price checked is the current
                        // label even if it changed after the message was built.
                        if (new ItemGold(int.Parse(_iconPrice.text)).CheckWithFalseHandle(null))
                        {
                            ui.Close();
                            // Instant finish starts no countdown animation.
                            Uinfo.Instance.BuildingTeam.SpeedUp(_buildingPos, () =>
                            {
                                Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 23);
                                MessageManager.Show(Lang.Get("完成加速"));
                            });
                        }
                        else
                        {
                            ui.Close();
                        }
                    });
                }
                else
                {
                    if (new ItemGold(price).CheckWithFalseHandle(null))
                    {
                        Uinfo.Instance.BuildingTeam.SpeedUp(_buildingPos, () =>
                        {
                            Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 23);
                            MessageManager.Show(Lang.Get("完成加速"));
                        });
                    }
                }
                break;
            case ProduceType.Soldier:
                if (Uinfo.Instance.Prompt.GetValue(PromptOpcode.SpeedupRobot) || price >= 200)
                {
                    int opcode = PromptOpcode.SpeedupRobot;
                    bool prompt = Uinfo.Instance.Prompt.GetValue((int)opcode);
                    // The message names the soldier line using the banner text.
                    _AlertYesNoWithPrompt ui = (_AlertYesNoWithPrompt)_AlertWithPrompt.YesNo(string.Format(Lang.Get("确定花费{0}氪金立即完成加速{1}吗？"), price, _nameText.text), price, prompt);
                    ui.SetYesCallback(() =>
                    {
                        Uinfo.Instance.Prompt.SetPrompt((int)opcode, ui.setPrompt);
                        if (new ItemGold(int.Parse(_iconPrice.text)).CheckWithFalseHandle(null))
                        {
                            ui.Close();
                            // Finishes by the produce item id, while the prop path passes the
                            // whole item.
                            _teamInfo.Speedup(_info.id, () =>
                            {
                                Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 23);
                                MessageManager.Show(Lang.Get("完成加速"));
                            });
                        }
                        else
                        {
                            ui.Close();
                        }
                    });
                }
                else
                {
                    if (new ItemGold(price).CheckWithFalseHandle(null))
                    {
                        _teamInfo.Speedup(_info.id, () =>
                        {
                            Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 23);
                            MessageManager.Show(Lang.Get("完成加速"));
                        });
                    }
                }
                break;
        }
    }

    /// <summary>
    ///开始加速效果
    /// </summary>
    /// <param name="speedUpTime">加速时间 单位：s</param>
    void StartSpeedUpEfeect(int speedUpTime)
    {
        // Restarts the one-second animation clock from unscaled time, so the animation runs the
        // same under any time scale.
        _startSpeedTime = UnityEngine.Time.unscaledTime;
        _speedUpTime += speedUpTime;
        // Fraction of the whole queue still to animate. For example, with need 3600, a 300 s prop
        // and nothing shown yet gives 300/3600 ≈ 0.083; a second 300 s press after 150 s were
        // shown gives (600 − 150)/3600 = 0.125.
        _durationValue = ((_speedUpTime - _speedCurTime) / (float)_speedUpNeedTime);
        // The new animation starts from the value now on screen, not from the last server value.
        _lastLeftTime = _curValue;
        _beginSpeedup = true;

        // Prices instant finish from the server remaining time minus only this press's seconds,
        // for example 1000 − 300 = 700.
        _iconPrice.text = DataItem.GetGoldConsumeBuyTime((_totlaLeftTime - speedUpTime), _type).ToString();
    }
    /// <summary>
    ///刷新函数
    /// </summary>
    public void Update()
    {
        // Outside an animation the accumulated totals are zeroed every frame, so the next
        // StartSpeedUpEfeect starts from zero.
        if (!_beginSpeedup)
        {
            _speedCurTime = 0;
            _speedUpTime = 0;
            return;
        }

        _curTime = UnityEngine.Time.unscaledTime;
        float dDltTime = _curTime - _startSpeedTime;
        // During the first second the label counts down linearly; after that the else branch shows
        // the final value once and ends the animation.
        if (dDltTime < 1)
        {
            float value = UnityEngine.Mathf.Lerp(0, _durationValue, dDltTime / 1);
            // Trace with need 3600, fraction 0.083 and 1000 left, at 0.5 s: value ≈ 0.0417 and
            // speedCurTime = 150, so the label shows max(1000 − 150, 1000 − 300) = 850; at 1 s it
            // shows 700.
            int speedCurTime = (int)(value * _speedUpNeedTime);
            _speedCurTime = speedCurTime;

            // Math.Max keeps the label from dropping below the final remaining time.
            _curValue = Math.Max((_lastLeftTime - speedCurTime), (_totlaLeftTime - _speedUpTime));
            // With Lerp clamping t, the font goes from 28 to 29 over the first 0.1 s, stays at 38
            // until 0.5 s, then falls to about 33 by 1 s.
            _timeText.text = GLobal.TimeFormat(_curValue, false, true);

            //fontsize 28-38-28
            if (dDltTime <= 0.1)
            { float fontValue = UnityEngine.Mathf.Lerp(28, 38, dDltTime); _timeText.fontSize = (int)fontValue; }
            else { float fontValue = UnityEngine.Mathf.Lerp(38, 28, dDltTime - 0.5f); _timeText.fontSize = (int)fontValue; }
        }
        else
        {
            _timeText.text = GLobal.TimeFormat(_totlaLeftTime - _speedUpTime, false, true);
            _beginSpeedup = false;
        }
    }

    /// <summary>
    ///设置按钮状态
    /// </summary>
    void SetButtonState(bool isShow)
    {
        // Shows or hides all three prop buttons and the gold button together.
        foreach (var v in _itemList)
        {
            v._btn.gameObject.SetActive(isShow);
        }
        _useCoinBtn.gameObject.SetActive(isShow);
    }
}
