/*
 * Shows a construction tab with three parts: a timer for the hired building team with hire and
 * extend buttons, an auto-build counter with start, resume and cancel buttons, and a list with a
 * row for each building that is either under construction or can be upgraded. Awake finds the
 * widgets, OnCreate builds the list view and wires the button and event listeners, and OnShow
 * reads Uinfo state to redraw everything. After that, EventCenter events and the once-per-second
 * TimePassSecond tick keep the list, the team countdown and the auto-build panel current. Each
 * list rebuild wires the row buttons again through SetListener, and the purchase callbacks replace
 * the team expiry timestamp and redraw the hire banner.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class _PlayerInfoTab3 : TabViewBase
{
    /// <summary>
    /// Gold cost of the auto-build feature; it appears in the confirmation text and is checked with
    /// ItemGold before the buy request is sent.
    /// </summary>
    public const int _price = 100;

    Button _hireBtn;
    Button _addBtn;
    Text _leftTimeText;
    Button _startAutoBtn;
    Button _resumeAutoBtn;
    Button _cancelAutoBtn;
    Text _autoText;

    /// <summary>
    /// Shown only when the player's building list has no entries.
    /// </summary>
    GameObject _freePage;

    /// <summary>
    /// Holds AutoBuildingTeam.IsOpen() as read at the last UpdateAutoBuildingInfo; the resume and
    /// cancel clicks check it before sending any request.
    /// </summary>
    bool _auto;
    /// <summary>
    /// Becomes true once the team refresh requested at timer expiry has answered, so UpdateProgress
    /// requests that refresh only until then; both purchase callbacks set it back to false so a
    /// later expiry refreshes again.
    /// </summary>
    bool _onFresh;

    ListView _listView;

    public override void Awake()
    {
        base.Awake();

        // The hire button sits under a Busy child, and the add button and countdown sit under a
        // Free child; UpdateHireBuildingUI toggles these widgets themselves, not their parents.
        _hireBtn = transform.Find<Button>("Banner/HireBuild/Busy/Btn_hire");
        _addBtn = transform.Find<Button>("Banner/HireBuild/Free/Btn_add");
        _leftTimeText = transform.Find<Text>("Banner/HireBuild/Free/Text_lefttime");

        _startAutoBtn = transform.Find<Button>("Banner/AutoBuild/Busy/Btn_start");
        _resumeAutoBtn = transform.Find<Button>("Banner/AutoBuild/Free/Btn_resume");
        _cancelAutoBtn = transform.Find<Button>("Banner/AutoBuild/Free/Btn_cancel");
        _autoText = transform.Find<Text>("Banner/AutoBuild/Free/Text_auto");

        _freePage = transform.Find("Free_page").gameObject;
    }

    public override void OnCreate()
    {
        // Must be created before InitListener runs, because the constructing-update and harvest
        // listeners read _listView._listItems.
        _listView = ListView.Create<_ConstructingListItem>(transform.Find<Transform>("ScrollView"));

        InitListener();
    }

    public override void OnShow()
    {
        // Redraws from current state each time the tab is shown, so changes made while the tab was
        // hidden appear on show.
        InitUI();
    }

    public override void OnClose()
    {

    }

    void InitListener()
    {
        _hireBtn.onClick.AddListener(OnClickHireBtn);
        _startAutoBtn.onClick.AddListener(OnClickStartAutoBtn);
        _cancelAutoBtn.onClick.AddListener(OnClickStopAutoBtn);
        _resumeAutoBtn.onClick.AddListener(OnClickResumeAutoBtn);
        _addBtn.onClick.AddListener(OnClickAddBtn);


        // Runs UpdateProgress every second, which rewrites the countdown text and detects expiry.
        TimeManager.Instance.TimePassSecond += OnTimePass;

        // The auto-build panel is redrawn only when this event fires; InitUI asks AutoBuildingTeam
        // to Refresh instead of calling UpdateAutoBuildingInfo directly.
        EventCenter.Instance.UpdateAutoBuilding.AddListener(UpdateAutoBuildingInfo);

        // Both start and finish rebuild the whole list, because a started build must become a busy
        // row at the top and a finished one may become upgradable again.
        EventCenter.Instance.ConstructingFinish.AddListener(data =>
        {
            ShowListPanel();
        });
        EventCenter.Instance.ConstructingStart.AddListener(data =>
        {
            ShowListPanel();
        });
        EventCenter.Instance.ConstructingTimeUpdate.AddListener(data =>
        {
            // A time update changes only the row for that building position, found by
            // FindItemByPos, and does not rebuild the list.
            var item = FindItemByPos(data.building_pos);
            item.OnEventConstructingTimeUpdate(data);
        });

        EventCenter.Instance.Harvest.AddListener((type, data) =>
        {
            // After a tech of type 5000 is harvested, every row whose building is still
            // constructing redraws its speed-up button from the current team info; idle rows are
            // left unchanged.
            if (type == ProduceType.Tech && Cfg.Tech.GetTechType(data.pid) == 5000)
            {
                List<ListItem> items = _listView._listItems;
                for (int i = 0; i < items.Count; i++)
                {
                    _ConstructingListItem item = (_ConstructingListItem)items[i];
                    int building_pos = item.GetBuildingPos();
                    if (Uinfo.Instance.BuildingTeam.IsConstructing(building_pos))
                    {
                        item.SetSpeedUpBtn(Uinfo.Instance.BuildingTeam.GetInfo(building_pos));
                    }
                }
            }
        });
    }

    /// <summary>
    /// Scans the rows in list order and returns the first row whose building position matches, or
    /// null when there is no such row.
    /// </summary>
    _ConstructingListItem FindItemByPos(int building_pos)
    {
        List<ListItem> items = _listView._listItems;
        for (int i = 0; i < items.Count; i++)
        {
            _ConstructingListItem item = (_ConstructingListItem)items[i];
            if (item.GetBuildingPos() == building_pos)
            {
                return item;
            }
        }
        return null;
    }

    void InitUI()
    {
        UpdateHireBuildingUI();
        // The hire banner is drawn first, then the auto-build team is refreshed, then the list is
        // rebuilt from the building and team data.
        Uinfo.Instance.AutoBuildingTeam.Refresh();
        ShowListPanel();
    }

    void OnClickHireBtn()
    {
        // Hire and add both open the same prop-purchase dialog for PropType.Building.
        DialogManager.Show<_D_BuyProp>().OnShow(PropType.Building);
    }

    void OnClickStartAutoBtn()
    {
        // With fewer than one auto-build use left, the click buys the feature; otherwise it starts
        // auto-building with the uses already held.
        if (Uinfo.Instance.AutoBuildingTeam.GetLeftCount() < 1)
        {

            //弹出是否跳转
            if (!Uinfo.Instance.Prompt.GetValue(10))
            {
                // When prompt flag 10 is off, no confirmation box appears and the gold check is
                // the only step before the buy request.
                if (new ItemGold(_price).CheckWithFalseHandle())
                {
                    Uinfo.Instance.AutoBuildingTeam.RequestBuyAutoBuilding();
                }
            }
            else
            {
                int opcode = 10;
                bool canPrompt = Uinfo.Instance.Prompt.GetValue(opcode);
                // Otherwise a yes/no box with a remember-choice toggle appears; the yes callback
                // saves the toggle into flag 10 before checking gold, so the choice is kept even
                // when gold is short, and the box closes in both outcomes.
                var box = _AlertWithPrompt.YesNo(
                    string.Format(Lang.Get("是否花费{0}氪晶购买自动建造功能?"), _price),
                    _price, canPrompt);
                box.SetYesCallback(() =>
                {
                    Uinfo.Instance.Prompt.SetPrompt(opcode, box.setPrompt);
                    if (new ItemGold(_price).CheckWithFalseHandle())
                    {
                        box.Close();
                        Uinfo.Instance.AutoBuildingTeam.RequestBuyAutoBuilding();
                    }
                    else
                    {
                        box.Close();
                    }
                });
            }
        }
        else
        {
            //执行
            Uinfo.Instance.AutoBuildingTeam.RequestStartAutoBuilding();
        }
    }

    void OnClickResumeAutoBtn()
    {
        // Resume sends a start request only if auto-build was closed at the last redraw, and
        // cancel sends a close only if it was open; while _auto is stale, a click does nothing
        // until the next UpdateAutoBuildingInfo.
        if (!_auto)
        {
            Uinfo.Instance.AutoBuildingTeam.RequestStartAutoBuilding();
        }
    }

    void OnClickStopAutoBtn()
    {
        if (_auto)
        {
            Uinfo.Instance.AutoBuildingTeam.RequestCloseAutoBuilding();
        }
    }

    void OnClickAddBtn()
    {
        DialogManager.Show<_D_BuyProp>().OnShow(PropType.Building);
    }

    void UpdateHireBuildingUI()
    {
        // Example: with build_team_ts 1000 and server time 1200, leftTime is -200 and only the
        // hire button shows; at server time 900, leftTime is 100 and the countdown and add button
        // show. A leftTime of exactly 0 counts as still active.
        long leftTime = Uinfo.Instance.BuildingTeam.build_team_ts - TimeManager.ServerTimestamp;
        _hireBtn.gameObject.SetActive(leftTime < 0);
        _leftTimeText.gameObject.SetActive(leftTime >= 0);
        _addBtn.gameObject.SetActive(leftTime >= 0);


        ExposedUI.Expose(new S_BuildingTeamBtn(_hireBtn));
    }

    void ShowListPanel()
    {
        // Clears and rebuilds every row on each call, so SetListener runs again for every new row.
        _listView.Clear();

        List<P_BuildingInfo> buildings = Uinfo.Instance.Building.Infos;
        for (int i = 0; i < buildings.Count; i++)
        {
            P_BuildingInfo building = buildings[i];
            P_BuildingTeamInfo teamInfo = Uinfo.Instance.BuildingTeam.GetInfo(building.building_pos);
            // A busy row is moved to the top with SetAsFirstSibling, so busy rows sit above idle
            // ones; if busy buildings are at list indexes 2 and 5, the row for index 5 ends up
            // topmost.
            if (teamInfo != null && teamInfo.used == ProduceState.Busy)
            {
                _ConstructingListItem item = _listView.AddItem<_ConstructingListItem>();
                item.transform.SetAsFirstSibling();
                item.RefreshConstructing(teamInfo);
                SetListener(item, teamInfo.building_pos);
            }
            else if (building.is_unlock == 1 && _BuildingManager.Instance.CanConstruct(building.building_pos, building.building_level) && building.building_level > 0)
            {
                // An idle building gets a row only if it is unlocked (is_unlock == 1), above level
                // 0 and allowed by _BuildingManager.CanConstruct; any other idle building has no
                // row.
                _ConstructingListItem item = _listView.AddItem<_ConstructingListItem>();
                item.RefreshNormal(building.building_pos, building.building_type, building.building_level);
                SetListener(item, building.building_pos);
            }

        }

        // The empty page depends on the number of buildings, not the number of rows added, so a
        // non-empty building list that adds no rows shows an empty list with the page hidden.
        if (buildings.Count == 0)
        {
            _freePage.SetActive(true);
        }
        else
        {
            _freePage.SetActive(false);
        }
    }

    /// <summary>
    /// BUY_USE spends gold through addBuildingTeamTsByGold and USE spends one owned item through
    /// useBuildingTeamItem. Both paths replace build_team_ts with the server's team_end_ts, refresh
    /// the team info, clear _onFresh, redraw the banner and countdown, and broadcast
    /// BuyUseConstructTeam.
    /// </summary>
    void ConfirmCallBack(int itemId, SelectUseItem useItem, int backPrice)
    {
        if (useItem == SelectUseItem.BUY_USE)
        {
            int curPrice = Cfg.ShopItem.GetItemGoldPrice(itemId);
            // The local gold check uses the configured shop price, but the amount subtracted is
            // the count of the first cost item the server returns.
            if (Uinfo.Instance.Player.Info.ugold >= curPrice)
            {
                Rpc.SendWithTouchBlocking<P_BuyUse_ConstructionTeam>("addBuildingTeamTsByGold", Json.ToJsonString(itemId, 1),
                    (P_BuyUse_ConstructionTeam data) =>
                    {
                        P_Item[] costItems = GlobalUtils.ParseItem(data.cost_items);
                        Uinfo.Instance.Player.AddGold(-costItems[0].count);
                        // Days added are counted from the later of the old expiry and now, so an
                        // expired team counts from the current time: with build_team_ts 0, now
                        // 1,000,000 and team_end_ts 1,259,200, the result is 259,200 / 86400 = 3
                        // days.
                        float baseTime = Mathf.Max(Uinfo.Instance.BuildingTeam.build_team_ts, TimeManager.ServerTimestamp);
                        int dayAdd = Mathf.RoundToInt((data.team_end_ts - baseTime) / 86400f);
                        MessageManager.Show(Lang.Get("增加{0}天商用建造队时间"), dayAdd);
                        // Must come after dayAdd is computed, because that calculation reads the
                        // old build_team_ts as its base.
                        Uinfo.Instance.BuildingTeam.build_team_ts = data.team_end_ts;
                        Uinfo.Instance.BuildingTeam.OnRefresh(data.building_team);
                        _onFresh = false;

                        UpdateHireBuildingUI();
                        UpdateProgress();
                        EventCenter.Instance.BuyUseConstructTeam.Broadcast();
                    });
            }
            else
            {
                Alert.Ok(Lang.Get("您的氪晶不足！"));
            }
        }
        else if (useItem == SelectUseItem.USE)
        {
            Rpc.SendWithTouchBlocking<P_BuyUse_ConstructionTeam>("useBuildingTeamItem", Json.ToJsonString(itemId, 1),
                (P_BuyUse_ConstructionTeam data) =>
                {
                    Uinfo.Instance.AddItem(itemId, -1, false);
                    Uinfo.Instance.BuildingTeam.build_team_ts = data.team_end_ts;
                    Uinfo.Instance.BuildingTeam.OnRefresh(data.building_team);
                    _onFresh = false;
                    UpdateHireBuildingUI();
                    UpdateProgress();
                    EventCenter.Instance.BuyUseConstructTeam.Broadcast();
                    MessageManager.Show(Lang.Get("商用建造队列{0} × 1"),
                        Cfg.Item.GetItemName(itemId));
                });
        }
    }

    void OnTimePass(long curTime)
    {
        UpdateProgress();
    }

    void UpdateProgress()
    {
        // Clamps the remaining time to 0 so the text never goes negative. At 0, the team refresh
        // is sent on each tick until its callback sets _onFresh and redraws the hire banner.
        long left = Uinfo.Instance.BuildingTeam.build_team_ts - TimeManager.ServerTimestamp;
        left = (long)Mathf.Max(0, left);
        _leftTimeText.text = Lang.Get("剩余时间") + GLobal.TimeFormat(left);
        if (left == 0 && !_onFresh)
        {
            Uinfo.Instance.BuildingTeam.Refresh(() =>
            {
                _onFresh = true;
                UpdateHireBuildingUI();
            });
        }
    }

    void UpdateAutoBuildingInfo()
    {
        // With fewer than one use, only the start button shows. Otherwise the text shows left/max,
        // such as 3/5, and exactly one of resume (when closed) or cancel (when open) shows.
        if (Uinfo.Instance.AutoBuildingTeam.GetLeftCount() < 1)
        {
            _startAutoBtn.gameObject.SetActive(true);
            _resumeAutoBtn.gameObject.SetActive(false);
            _cancelAutoBtn.gameObject.SetActive(false);
            _autoText.gameObject.SetActive(false);
        }
        else
        {
            //显示有自动次数，执行下一个
            _startAutoBtn.gameObject.SetActive(false);
            _autoText.gameObject.SetActive(true);

            _autoText.text = string.Format("{0}/{1}",
                Uinfo.Instance.AutoBuildingTeam.GetLeftCount(),
                Uinfo.Instance.AutoBuildingTeam.GetMaxCount());

            _auto = Uinfo.Instance.AutoBuildingTeam.IsOpen();
            _resumeAutoBtn.gameObject.SetActive(!_auto);
            _cancelAutoBtn.gameObject.SetActive(_auto);
        }
        ExposedUI.Expose(new S_AutoBuildBtn(_resumeAutoBtn));
    }

    void SetListener(_ConstructingListItem item, int buildingPos)
    {
        // Before sending a request, the config for the next level must exist, then metal and then
        // crystal must cover its cost. The first shortfall opens the jump dialog for that resource
        // and stops: needing 500 metal and 300 crystal with 400 metal opens the metal dialog, and
        // crystal is not checked.
        item._btnConstruct.onClick.SetListener(() =>
        {
            int buildingType = Cfg.Building.GetBuildingTypeByPos(buildingPos);
            int curBuldingLv = Uinfo.Instance.Building.GetBuildingLv(buildingPos);
            cfg_lv_building cfgBuilding = Cfg.Building.GetData(buildingType, curBuldingLv + 1);
            if (cfgBuilding == null)
            {
                Alert.Ok(string.Format("Can't find the cfg_lv_building info, buildingType = {0}, buildingLv = {1}", buildingType, curBuldingLv));
                return;
            }

            int needMetal = cfgBuilding.need_metal;
            long curMetal = Uinfo.Instance.Res.Info.num_metal;
            if (curMetal < needMetal)
            {
                DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Metal);
                return;
            }
            int needCrystal = cfgBuilding.need_crystal;
            long curCrystal = Uinfo.Instance.Res.Info.num_crystal;
            if (curCrystal < needCrystal)
            {
                DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Crystal);
                return;
            }

            // Vector2.up is (0,1), the top of a vertical scroll, where busy rows are placed; it is
            // set in the next frame so that this frame's row changes happen first.
            Uinfo.Instance.BuildingTeam.StartConstructing(buildingPos, info =>
            {
                _Scheduler.Instance.PerformInNextFrame(() =>
                {
                    _listView.ScrollRect.normalizedPosition = Vector2.up;
                });
            });
        });

        item._btnSpeedup.onClick.SetListener(() =>
        {
            DialogManager.Show<_D_SelectSpeedUp>().OnShowBuilding(buildingPos);
        });

        item._btnFreeSpeedup.onClick.SetListener(() =>
        {
            // A free speed-up is handled by the row itself, which receives the building position.
            item.RequestFreeSpeedUp(buildingPos);
        });
    }
}
