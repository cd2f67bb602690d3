/*
 * Drives one row of the daily mission list. The constructor binds the row to an existing UI
 * hierarchy. Each Refresh fills the title, stars and reward icons from a P_DailyMission plus the
 * DailyMission and DailyStar config tables, then picks which of four action buttons to show. The
 * button callbacks send accept, quick-finish, give-up and claim requests through
 * Uinfo.Instance.DailyMission, and their success callbacks switch the buttons locally rather than
 * waiting for another Refresh. missionId, the progress counters and daily_info are set by Refresh,
 * so Refresh must run before any button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class _MissionListItem
{
    [Tooltip("任务名 文本")]
    private Text _TextMissionTitle;
    [Tooltip("领取任务 按钮")]
    private Button _BtnMissionGet;
    [Tooltip("前往任务 按钮")]
    private Button _BtnMissionForward;
    [Tooltip("放弃任务 按钮")]
    private Button _BtnMissionGiveUp;
    [Tooltip("领取奖励 按钮")]
    private Button _BtnMissionClear;
    [Tooltip("任务奖励 图标")]
    private Image[] IconsReward;
    [Tooltip("任务星级 图标")]
    private Image[] IconsStars;

    private int missionId;
    /// <summary>
    /// Progress count shown in the title. It starts at -1 and changes only when Refresh sees a
    /// mission with a finish condition, so a row without one keeps whatever value was last set.
    /// </summary>
    private int missionState = -1;
    /// <summary>
    /// Target count parsed from mission_finish by GetMissionTarget. After a quick finish it is used
    /// as both numbers of the title.
    /// </summary>
    private int missionClearState;
    private P_DailyMission daily_info;

    private Transform transform;

    /// <summary>
    /// Looks up all widgets by child path under trs, so the paths must match the prefab: reward
    /// slots are 02/Icon/01..04 and stars are 01/Star/Star1..Star5. Listeners are attached only to
    /// buttons that were found, but Refresh uses all four buttons directly, so each of them must
    /// exist.
    /// </summary>
    public _MissionListItem(Transform trs)
    {
        transform = trs;
        _TextMissionTitle = transform.FindText("01/Text/Text");
        _BtnMissionGet = transform.FindButton("Btn_Accept");

        _BtnMissionForward = transform.FindButton("ButtonGoto");
        _BtnMissionGiveUp = transform.FindButton("ButtonGiveUp");
        _BtnMissionClear = transform.FindButton("ButtonClear");

        IconsReward = new Image[4];
        for (int i = 0; i < IconsReward.Length; i++)
        {
            IconsReward[i] = transform.Find<Image>("02/Icon/0" + (i + 1));
        }

        IconsStars = new Image[5];
        for (int i = 0; i < IconsStars.Length; i++)
        {
            IconsStars[i] = transform.Find<Image>("01/Star/Star" + (i + 1));
        }
        if (_BtnMissionGet != null)
        {
            _BtnMissionGet.onClick.AddListener(GetMission);
        }
        if (_BtnMissionForward != null)
        {
            _BtnMissionForward.onClick.AddListener(ForwardTask);
        }
        if (_BtnMissionGiveUp != null)
        {
            _BtnMissionGiveUp.onClick.AddListener(GiveUpTaskTask);
        }
        if (_BtnMissionClear != null)
        {
            _BtnMissionClear.onClick.AddListener(GetReward);
        }
    }

    public void Refresh(P_DailyMission info)
    {
        daily_info = info;
        missionId = info.id;
        cfg_daily_mission data = Cfg.DailyMission.GetData(info.tid);

        // A mission with an empty finish condition shows only its name and leaves the progress
        // fields untouched. Otherwise the title gets a progress suffix: do_number 2 with
        // mission_finish "3|5" gives "name  (2/5)", with the 2 in green.
        if (data.mission_finish == "")
        {
            _TextMissionTitle.text = data.name;
        }
        else
        {
            missionState = info.do_number;
            missionClearState = GetMissionTarget(data.mission_finish);
            _TextMissionTitle.text = string.Format("{0}  (<color=#00ff00ff>{1}</color>/{2})",
                                                   data.name, missionState, missionClearState);
        }

        SetStar(info.star);
        // Reward icons come from the star level's config rather than from the mission itself, so
        // two missions with the same star show the same rewards.
        ReadReward(Cfg.DailyStar.GetData(info.star).reward);

        // All buttons are hidden first so that state from an earlier Refresh of this row cannot
        // linger; the branches below then switch on only the buttons that apply.
        _BtnMissionGet.gameObject.SetActive(false);
        _BtnMissionForward.gameObject.SetActive(false);
        _BtnMissionGiveUp.gameObject.SetActive(false);
        _BtnMissionClear.gameObject.SetActive(false);

        // received 0 means the mission is not accepted yet, so only the accept button shows.
        // Accepted but unfinished shows go-to and give-up; accepted and finished shows only the
        // claim button.
        if (info.received == 0)
        {
            _BtnMissionGet.gameObject.SetActive(true);
        }
        else
        {
            if (info.finished == 0)
            {
                _BtnMissionForward.gameObject.SetActive(true);
                _BtnMissionGiveUp.gameObject.SetActive(true);
                _BtnMissionClear.gameObject.SetActive(false);
            }
            else
            {
                // Rebuilds the same progress title as above. For a mission with an empty finish
                // condition, this replaces the plain name with the last stored counters.
                _TextMissionTitle.text = string.Format("{0}  (<color=#00ff00ff>{1}</color>/{2})",
                                                       data.name,
                                                       missionState, missionClearState);
                _BtnMissionForward.gameObject.SetActive(false);
                _BtnMissionGiveUp.gameObject.SetActive(false);
                _BtnMissionClear.gameObject.SetActive(true);
            }
        }
    }

    public void ShowGetButton()
    {
        _BtnMissionGet.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides this row's accept button when its missionId differs from tid, and leaves the row with
    /// the matching id untouched. Before the first Refresh, daily_info is still null and nothing
    /// happens.
    /// </summary>
    public void HideGetButton(int tid)
    {
        if (daily_info != null)
        {
            if (missionId != tid)
            {
                _BtnMissionGet.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 读取任务奖励
    /// </summary>
    /// <param name="rewardStr"></param>
    private void ReadReward(string rewardStr)
    {
        // A null reward string hides every slot.
        if (rewardStr == null)
        {
            for (int i = 0; i < IconsReward.Length; i++)
            {
                IconsReward[i].gameObject.SetActive(false);
            }
            return;
        }

        // rewardStr is a comma-separated list of id|count pairs, filled into the slots in order.
        // For example, "101|5,202|1" fills slots 0 and 1 and hides slots 2 and 3; any entries past
        // the fourth are ignored.
        string[] str = rewardStr.Split(',');
        for (int i = 0; i < IconsReward.Length; i++)
        {
            Image e = IconsReward[i];
            // Each slot needs Icon, Image and Text children. A detail helper is created on the
            // icon for every slot on every call.
            Image icon = e.transform.Find("Icon").GetComponent<Image>();
            _PrizeItemDetail itemDetail = PrzDetail.Create(icon.transform);
            Image quality = e.transform.Find("Image").GetComponent<Image>();
            Text count = e.transform.Find("Text").GetComponent<Text>();

            if (str.Length <= i)
            {
                e.gameObject.SetActive(false);
            }
            else
            {
                string[] rewards = str[i].Split('|');
                // An entry with fewer than two parts leaves the slot's active state as it was. A
                // non-numeric part makes int.Parse throw, which stops the remaining slots from
                // being filled.
                if (rewards.Length >= 2)
                {
                    e.gameObject.SetActive(true);
                    int id = int.Parse(rewards[0]);
                    int c = int.Parse(rewards[1]);
                    IItemForShow item = ItemHelper.CreateItemForShow(id, c);
                    icon.sprite = item.GetIcon();
                    itemDetail.Refresh(id, c);
                    int qua = item.GetQua();
                    quality.sprite = SpriteConfig.GetQuaIcon(qua);
                    // The count comes from the display item's GetCount, formatted by
                    // GLobal.NumFormat and prefixed with x.
                    count.text = "x" + GLobal.NumFormat(item.GetCount());
                }
            }
        }
    }

    #region 回调

    private void GetMission()
    {
        // On a successful accept, the accept button is swapped for go-to and give-up, and
        // missionId is broadcast on DailyMissionGet.
        Uinfo.Instance.DailyMission.Receive(missionId, () =>
                                                       {
                                                           _BtnMissionGet.gameObject.SetActive(false);
                                                           _BtnMissionForward.gameObject.SetActive(true);
                                                           _BtnMissionGiveUp.gameObject.SetActive(true);
                                                           EventCenter.Instance.DailyMissionGet.Broadcast(missionId);
                                                       });
    }

    private void ForwardTask()
    {
        // Offers to finish the mission at once for 10 of the currency checked by ItemGold. When
        // prompt flag 14 is set, a yes/no dialog with a prompt toggle appears first and the
        // toggle's value is saved on yes. Otherwise the request is sent directly and a message
        // confirms success. In both paths the gold check must pass before QuickFinish is sent.
        if (Uinfo.Instance.Prompt.GetValue(14))
        {
            int opcode = 14;
            var t = Uinfo.Instance.Prompt.GetValue(opcode);
            _AlertYesNoWithPrompt dialog = _AlertWithPrompt.YesNo(string.Format(Lang.Get("是否使用{0}氪晶快速完成该任务？"), 10), 10, t);
            dialog.SetYesCallback(() =>
                                  {
                                      Uinfo.Instance.Prompt.SetPrompt(opcode, dialog.setPrompt);
                                      // The dialog closes whatever the outcome, but only a passing
                                      // check sends the request.
                                      if (new ItemGold(10).CheckWithFalseHandle(null))
                                      {
                                          dialog.Close();

                                          Uinfo.Instance.DailyMission.QuickFinish(missionId, data =>
                                                                                             {
                                                                                                 // The spent amount arrives in data.gold and is
                                                                                                 // subtracted locally. The title then shows
                                                                                                 // target/target, for example (5/5), and only the
                                                                                                 // claim button remains.
                                                                                                 Uinfo.Instance.AddItem(ItemId.Gold, -data.gold, false);
                                                                                                 _TextMissionTitle.text = string.Format("{0}  (<color=#00ff00ff>{1}</color>/{2})",
                                                                                                                                         Cfg.DailyMission.GetData(daily_info.tid).name,
                                                                                                                                         missionClearState, missionClearState);
                                                                                                 _BtnMissionForward.gameObject.SetActive(false);
                                                                                                 _BtnMissionGiveUp.gameObject.SetActive(false);
                                                                                                 _BtnMissionClear.gameObject.SetActive(true);
                                                                                             });
                                      }
                                      else
                                      {
                                          dialog.Close();
                                      }
                                  });
        }
        else
        {
            if (new ItemGold(10).CheckWithFalseHandle(null))
            {
                Uinfo.Instance.DailyMission.QuickFinish(missionId, data =>
                                                                   {
                                                                       Uinfo.Instance.AddItem(ItemId.Gold, -data.gold, false);
                                                                       MessageManager.Show(Lang.Get("目标任务已直接完成"));
                                                                       _TextMissionTitle.text = string.Format("{0}  (<color=#00ff00ff>{1}</color>/{2})",
                                                                                                               Cfg.DailyMission.GetData(daily_info.tid).name,
                                                                                                               missionClearState, missionClearState);
                                                                       _BtnMissionForward.gameObject.SetActive(false);
                                                                       _BtnMissionGiveUp.gameObject.SetActive(false);
                                                                       _BtnMissionClear.gameObject.SetActive(true);
                                                                   });
            }
        }
    }

    private void GiveUpTaskTask()
    {
        // Asks for confirmation, then sends GiveUp. On success the title is redrawn from the
        // stored counters and the row goes back to showing only the accept button.
        _AlertYesNo dialog = Alert.YesNo(Lang.Get("放弃任务会使任务完成度清零，确定放弃任务？"));
        dialog.SetYesCallback(() =>
                              {
                                  dialog.Close();
                                  Uinfo.Instance.DailyMission.GiveUp(() =>
                                                                     {
                                                                         _TextMissionTitle.text = string.Format("{0}  (<color=#00ff00ff>{1}</color>/{2})",
                                                                                                                 Cfg.DailyMission.GetData(daily_info.tid).name,
                                                                                                                 missionState, missionClearState);
                                                                         _BtnMissionForward.gameObject.SetActive(false);
                                                                         _BtnMissionGiveUp.gameObject.SetActive(false);
                                                                         _BtnMissionGet.gameObject.SetActive(true);
                                                                     });
                              });
    }

    private void GetReward()
    {
        // Adds each returned item to the local inventory and shows it as an id|count reward
        // message. It then broadcasts the new do_count and daily_mission on DailyMissionRefresh so
        // the list can rebuild.
        Uinfo.Instance.DailyMission.GetReward(missionId, (data) =>
                                                         {
                                                             List<P_Item3> reward = data.get_items;
                                                             for (int i = 0; i < reward.Count; i++)
                                                             {
                                                                 Uinfo.Instance.AddItem(reward[i].itemid, reward[i].count, false);
                                                                 MessageManager.ShowRewards(reward[i].itemid.ToString() + "|" + reward[i].count);
                                                             }
                                                             EventCenter.Instance.DailyMissionRefresh.Broadcast(new P_DailyMissionList()
                                                                                                                {
                                                                                                                    do_count = data.do_count,
                                                                                                                    daily_mission = data.daily_mission
                                                                                                                });
                                                         });
        // Hidden right after the request is issued, without waiting for the callback.
        _BtnMissionClear.gameObject.SetActive(false);
    }

    #endregion

    #region Other
    private void SetStar(int num)
    {
        // Shows the first num stars and hides the rest: num 3 turns on Star1..Star3 and turns off
        // Star4 and Star5, while num 0 or less hides all. A num above five returns early and
        // leaves the stars as they were.
        if (num > IconsStars.Length)
        {
            return;
        }

        for (int i = 0; i < IconsStars.Length; i++)
        {
            if (i < num)
            {
                IconsStars[i].gameObject.SetActive(true);
            }
            else
            {
                IconsStars[i].gameObject.SetActive(false);
            }
        }
    }

    private int GetMissionTarget(string finish)
    {
        // Reads the target from mission_finish. A single value is the target itself ("5" gives 5),
        // a pair uses its second part ("3|5" gives 5), and any other number of parts gives 0.
        string[] str = finish.Split('|');
        if (str.Length == 1)
        {
            return int.Parse(str[0]);
        }
        else if (str.Length == 2)
        {
            return int.Parse(str[1]);
        }

        return 0;
    }

    #endregion
}
