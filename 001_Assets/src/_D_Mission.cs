/*
 * Full-screen mission dialog with two registered tabs. Tab_01 lists main and branch missions in a
 * ListView. Tab_02 holds three fixed daily slots with refresh and reset buttons. One
 * RefreshMission overload rebuilds each tab, and both are also bound to EventCenter events. Daily
 * refresh and reset pass a gold check, and sometimes a confirm alert, before the request; results
 * return through RefreshDailyMissionByGold. The daily tab button shows only from level
 * LvCanShowDailyMission, checked on show and on each level up.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class _D_Mission : DialogWithTabs
{
    private Text _finishedMissionNumText;
    private Text _costMoneyText;
    private Button _refreshMissionBtn;
    private Button _resetMissionBtn;
    private GameObject _dailyMissionSubBtn;//Btn_Tab2

    private Button[] _acceptTask;
    /// <summary>
    /// Index 0 is the normal accept-button text color. Index 1 is the dimmed one used once five
    /// daily missions are done.
    /// </summary>
    private readonly Color[] _colorMenu = new Color[] { Color.white, new Color(0.6f, 0.6f, 0.6f) };
    private ListView _tabListView;
    /// <summary>
    /// The three daily slots are filled by position, so a daily list with more than three entries
    /// throws IndexOutOfRangeException.
    /// </summary>
    private _MissionListItem[] _dailyList;
    private int LvCanShowDailyMission = 200;
    
    Button _btnTab1;
    TabViewBase _tab1;
    Button _btnTab2;
    TabViewBase _tab2;

    protected override void InitRef()
    {
        _finishedMissionNumText = UI.Text("Text_FinishedNum");
        _costMoneyText = UI.Text("Text_CostMoney");
        _refreshMissionBtn = UI.Button("Btn_RefreshMission");
        _resetMissionBtn = UI.Button("Btn_ResetMission");
        _dailyMissionSubBtn = UI["Btn_Tab2"];
        _acceptTask = new Button[] { UI.Button("Btn_Accept1"), UI.Button("Btn_Accept2"), UI.Button("Btn_Accept3") };

        Transform tabList = transform.Find("Tab_01/Scroll View");
        _tabListView = ListView.Create<_MissionListItemGrow>(tabList);
        _dailyList = new _MissionListItem[]{new _MissionListItem(transform.Find("Tab_02/Item_Mission1")),
        new _MissionListItem(transform.Find("Tab_02/Item_Mission2")),new _MissionListItem(transform.Find("Tab_02/Item_Mission3"))};

        _btnTab1 = UI.Button("Btn_Tab1");
        // TabViewBase is attached to each tab object so it can be registered with its button.
        _tab1 = UI.GetGO("Tab_01").AddBehaviour<TabViewBase>();
        _btnTab2 = UI.Button("Btn_Tab2");
        _tab2 = UI.GetGO("Tab_02").AddBehaviour<TabViewBase>();
    }
    
    protected override void OnCreate()
    {
        // Tabs are registered in this order, so tab 0 is the mission list, which SwitchTab(0) in
        // OnShow relies on.
        base.OnCreate();
        RegisterTab(_tab1, _btnTab1);
        RegisterTab(_tab2, _btnTab2);

        _refreshMissionBtn.onClick.AddListener(RefreshDailyMission);
        _resetMissionBtn.onClick.AddListener(ResetDailyMission);

        // Each event binds the RefreshMission overload whose parameter matches its payload type.
        EventCenter.Instance.MissionRefresh.AddListener(RefreshMission);
        EventCenter.Instance.DailyMissionRefresh.AddListener(RefreshMission);
        EventCenter.Instance.DailyMissionGet.AddListener(DailyMissionGetBtnHide);
        EventCenter.Instance.DailyMissionGiveUp.AddListener(DailyMissionGetBtnShow);
        EventCenter.Instance.PlayerLvUp.AddListener(()=> {
            _dailyMissionSubBtn.SetActive(Uinfo.Instance.Player.Info.ulevel >= LvCanShowDailyMission);
        });
        helpType = HelpType.Mission;
    }

    public void OnShow()
    {
        // The mission list is rebuilt at once from cached data. The daily tab is redrawn only when
        // the Refresh callback fires.
        UpdateMissionList();
        Uinfo.Instance.DailyMission.Refresh(() => RefreshMission(Uinfo.Instance.DailyMission.MissionList));
        SwitchTab(0);
        // normalizedPosition (0,1) scrolls the list to its top.
        _tabListView.ScrollRect.normalizedPosition = Vector2.up;
        _dailyMissionSubBtn.SetActive(Uinfo.Instance.Player.Info.ulevel >= LvCanShowDailyMission);
    }

    public override bool IsFullScreen()
    {
        return true;
    }

    private void UpdateMissionList()
    {
        RefreshMission(Uinfo.Instance.Mission.MissionList);
    }

    /// <summary>
    /// index is passed to the item: 0 for the main mission, i + 1 for branch missions.
    /// </summary>
    public void AddMission(P_Mission info,int index, int tabIndex = 0)
    {
        _MissionListItemGrow item = _tabListView.AddItem<_MissionListItemGrow>();
        item.Refresh(info, index);
    }

    public void AddDailyMission(P_DailyMission info,int missionIdx)
    {
        _MissionListItem item = _dailyList[missionIdx];
        item.Refresh(info);
    }

    public void RefreshMission(P_MissionList missionList)
    {
        // The main mission goes first when present. Branch missions follow, sorted in place in
        // missionList by finished (higher first), then GetGtypeSortingWeight (lower first), then
        // tid (lower first).
        _tabListView.Clear();
        if (missionList.main_mission != null)
        {
            AddMission(missionList.main_mission, 0 , 0);
        }
        List<P_Mission> branchMission = missionList.branch_mission;
        // Example: finished 1 precedes finished 0. Among equal finished values, weight 2 precedes
        // weight 5.
        branchMission.Sort((P_Mission a, P_Mission b) =>
        {
            if (a.finished > b.finished) return -1;
            if (a.finished < b.finished) return 1;
            if (a.GetGtypeSortingWeight() < b.GetGtypeSortingWeight()) return -1;
            if (a.GetGtypeSortingWeight() > b.GetGtypeSortingWeight()) return 1;
            if (a.tid < b.tid) return -1;
            if (a.tid > b.tid) return 1;
            return 0;
        });
        for (int i = 0; i < branchMission.Count; i++)
        {
            // World tasks are skipped, but the sort position still becomes the index, so indexes
            // can have gaps.
            if (!Cfg.Mission.isWorldTask(branchMission[i].tid))
            {
                AddMission(branchMission[i], i + 1, 0);
            }
        }
    }

    public void RefreshMission(P_DailyMissionList missionList)
    {
        // Five completions is the daily cap, shown as count/5.
        _finishedMissionNumText.text = string.Format("{0}:<color=#00FF00FF>{1}</color>/5",Lang.Get("日常任务已完成"),missionList.do_count);
        // At five or more, reset replaces refresh, the label shows 0 when mission_reset is 0 and
        // 25 otherwise, and the accept buttons are dimmed and disabled. Below five, only the
        // button swap is reversed.
        if (missionList.do_count >= 5)
        {
            _costMoneyText.text = (Uinfo.Instance.DailyAction.Info.mission_reset == 0 ? 0 : 25) + "";
            _refreshMissionBtn.gameObject.SetActive(false);
            _resetMissionBtn.gameObject.SetActive(true);

            for (int i = 0; i < _acceptTask.Length; i++)
            {
                _acceptTask[i].GetComponent<Image>().sprite = JDResources.Load<Sprite>("Button/btn_162");
                _acceptTask[i].transform.FindChild("Text").GetComponent<Text>().color = _colorMenu[1];
                _acceptTask[i].interactable = false;
            }
        }
        else
        {
            _refreshMissionBtn.gameObject.SetActive(true);
            _resetMissionBtn.gameObject.SetActive(false);
        }
        // hideTid keeps the tid of the last received mission. Its get button is hidden after every
        // slot has been filled.
        bool haveGetReward = false;
        int hideTid = 0;
        for (int i = 0; i < missionList.daily_mission.Count; i++)
        {
            P_DailyMission item = missionList.daily_mission[i];
            if (item.received == 1)
            {
                haveGetReward = true;
                hideTid = item.tid;
            }
            AddDailyMission(item, i);
        }
        if (haveGetReward)
            DailyMissionGetBtnHide(hideTid);
    }

    /// <summary>
    /// Result handler for both gold refresh and reset. It updates the count, refills the slots in
    /// order, and restores the accept buttons' normal sprite, color and interactivity.
    /// </summary>
    public void RefreshDailyMissionByGold(P_RefreshDailyMissionByGold refreshList)
    {
        _finishedMissionNumText.text = string.Format("{0}:<color=#00FF00FF>{1}</color>/5", Lang.Get("日常任务已完成"), refreshList.do_count);
        for (int j = 0; j < refreshList.daily_mission.Count; j++)
        {
            AddDailyMission(refreshList.daily_mission[j], j);
        }
        for (int i = 0; i < _acceptTask.Length; i++)
        {
            _acceptTask[i].GetComponent<Image>().sprite = JDResources.Load<Sprite>("Button/btn_31");
            _acceptTask[i].transform.FindChild("Text").GetComponent<Text>().color = _colorMenu[0];
            _acceptTask[i].interactable = true;
        }
    }
    
    private void RefreshDailyMission()
    {
        // If the RefreshDailyTasks prompt value is false, a 5-gold check runs and the request goes
        // out directly. Otherwise a confirm alert shows the cost, starting from the saved value of
        // opcode 12.
        if (!Uinfo.Instance.Prompt.GetValue(PromptOpcode.RefreshDailyTasks))
        {
            if (new ItemGold(5).CheckWithFalseHandle())
            {
                Uinfo.Instance.DailyMission.RefreshByGold(RefreshDailyMissionByGold);
            }
        }
        else
        {
            int opcode = 12;
            bool v = Uinfo.Instance.Prompt.GetValue(opcode);
            var confirm = _AlertWithPrompt.YesNo(string.Format(Lang.Get("是否使用{0}氪晶刷新日常任务？"), 5), 5, v);
            confirm.SetYesCallback(() =>
            {
                // The alert's choice is stored back to opcode 12 when Yes is pressed, before the
                // gold check.
                Uinfo.Instance.Prompt.SetPrompt(opcode, confirm.setPrompt);

                if (new ItemGold(5).CheckWithFalseHandle())
                {
                    confirm.Close();
                    Uinfo.Instance.DailyMission.RefreshByGold(RefreshDailyMissionByGold);
                }
                else
                {
                    confirm.Close();
                }
            });
        }
    }

    private void ResetDailyMission()
    {
        // Reset is free when mission_reset is zero or less and costs 25 otherwise.
        int iNeedGold = Uinfo.Instance.DailyAction.Info.mission_reset > 0 ? 25 : 0; ;
        if (iNeedGold == 0)
        {
            // On success, every reset callback sets the cost label to 5, swaps reset back to
            // refresh and refills through RefreshDailyMissionByGold.
            Uinfo.Instance.DailyMission.resetDailyMission((P_RefreshDailyMissionByGold data) =>
            {
                _costMoneyText.text = 5 + "";
                _refreshMissionBtn.gameObject.SetActive(true);
                _resetMissionBtn.gameObject.SetActive(false);
                RefreshDailyMissionByGold(data);
            });
        }
        else
        {
            // A paid reset follows the same direct-or-confirm choice as refresh, keyed on
            // ResetDailyTasks and opcode 13.
            if (!Uinfo.Instance.Prompt.GetValue(PromptOpcode.ResetDailyTasks) && iNeedGold < 200)
            {
                if (new ItemGold(iNeedGold).CheckWithFalseHandle())
                {
                    Uinfo.Instance.DailyMission.resetDailyMission((P_RefreshDailyMissionByGold data) =>
                    {
                        _costMoneyText.text = 5 + "";
                        _refreshMissionBtn.gameObject.SetActive(true);
                        _resetMissionBtn.gameObject.SetActive(false);
                        RefreshDailyMissionByGold(data);
                    });
                }
            }
            else
            {
                int opcode = 13;
                bool v = Uinfo.Instance.Prompt.GetValue(opcode);
                var confirm = _AlertWithPrompt.YesNo(string.Format(Lang.Get("是否使用{0}氪晶刷新日常任务？"), iNeedGold), iNeedGold, v);
                confirm.SetYesCallback(() =>
                {
                    Uinfo.Instance.Prompt.SetPrompt(opcode, confirm.setPrompt);

                    if (new ItemGold(25).CheckWithFalseHandle())
                    {
                        confirm.Close();
                        Uinfo.Instance.DailyMission.resetDailyMission((P_RefreshDailyMissionByGold data) =>
                        {
                            _costMoneyText.text = 5 + "";
                            _refreshMissionBtn.gameObject.SetActive(true);
                            _resetMissionBtn.gameObject.SetActive(false);
                            RefreshDailyMissionByGold(data);
                        });
                    }
                    else
                    {
                        confirm.Close();
                    }
                });
            }
        }
    }

    private void DailyMissionGetBtnHide(int tid)
    {
        // Passes the tid to each of the three slots.
        for (int i = 0; i < _dailyList.Length; i++)
            _dailyList[i].HideGetButton(tid);
    }

    /// <summary>
    /// Bound to DailyMissionGiveUp; restores the get button on every slot.
    /// </summary>
    private void DailyMissionGetBtnShow()
    {
        for (int i = 0; i < _dailyList.Length; i++)
            _dailyList[i].ShowGetButton();
    }
}
