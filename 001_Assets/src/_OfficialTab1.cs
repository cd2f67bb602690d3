/*
 * Shows the official election tab: a ranked list of officials, the player's own row and a
 * countdown whose text depends on the election step. OnShow asks Uinfo.Instance.Election to
 * refresh, and _callbackElection rebuilds the list, toggles the step titles and records the server
 * time when the data arrived. A per-second handler registered in Awake derives the remaining time
 * from that timestamp. Once a running step reaches zero, the handler calls OnShow again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class _OfficialTab1 : TabViewBase
{

    ListView _listView;
    _OfficialListItem _me;

    GameObject _textChiefNow;
    GameObject _textChiefFuture;
    GameObject _textTopBattle;
    GameObject _textNormalBattle;

    Text _textLeftTime;
    long ShowTime;

    public override void OnShow()
    {
        Uinfo.Instance.Election.Refresh(_callbackElection);
    }

    public override void Awake()
    {
        base.Awake();
        _listView = ListView.Create<_OfficialListItem>(transform.Find("Scroll View"));

        // The Me row is not created by the ListView, so it is bound to its child object and
        // OnCreate is called by hand before any Refresh.
        _me = new _OfficialListItem();
        _me.gameObject = transform.Find("Me").gameObject;
        _me.OnCreate();

        _textChiefNow = transform.Find("Title/Chief").gameObject;
        _textChiefFuture = transform.Find("Title/ChiefFuture").gameObject;
        _textLeftTime = transform.FindText("Scroll View/LeftTime");

        _textTopBattle = transform.Find("Title/TopBattle").gameObject;
        _textNormalBattle = transform.Find("Title/NormalBattle").gameObject;

        TimeManager.Instance.TimePassSecond += longtime =>
                                               {
                                                   // Remaining time is left_time minus the seconds
                                                   // elapsed since ShowTime. For example, left_time 120
                                                   // with ShowTime 1000 and now 1030 gives 90; negative
                                                   // values are shown as 0.
                                                   long show_t = longtime - ShowTime;
                                                   P_Election ee = Uinfo.Instance.Election.Election;
                                                   long time = (ee.left_time - show_t);

                                                   if (ee.step == 1)
                                                   {
                                                       _textLeftTime.text = string.Format(Lang.Get("官员任命中，任命倒计时 {0}"), GLobal.TimeFormat(time > 0 ? time : 0, false, true));
                                                   }
                                                   else if (ee.step == 2)
                                                   {
                                                       _textLeftTime.text = string.Format(Lang.Get("下期官员任命倒计时 {0}"), GLobal.TimeFormat(time > 0 ? time : 0, false, true));
                                                   }
                                                   // When step 1 or 2 runs out, the data is requested
                                                   // again. This repeats every second until the
                                                   // refreshed left_time is positive or the step
                                                   // becomes 0.
                                                   if (ee.step != 0 && time <= 0)
                                                   {
                                                       OnShow();
                                                   }
                                               };
    }

    private void _callbackElection(P_Election data)
    {
        // The server timestamp at the moment the response is handled becomes the baseline for the
        // per-second countdown.
        ShowTime = TimeManager.ServerTimestamp;

        _listView.Clear();

        P_Election election = Uinfo.Instance.Election.Election;
        // Sorts the stored list in place: lower uchief first, and within the same uchief, higher
        // upower_history first.
        election.elec_list.Sort((r1, r2) =>
                                {
                                    if (r1.uchief < r2.uchief)
                                    {
                                        return -1;
                                    }
                                    if (r1.uchief == r2.uchief)
                                    {
                                        if (r2.upower_history < r1.upower_history)
                                        {
                                            return -1;
                                        }
                                        else
                                        {
                                            return 1;
                                        }
                                    }
                                    return 1;
                                });
        List<P_ElectionRank> list = Uinfo.Instance.Election.Election.elec_list;
        for (int j = 0; j < list.Count; j++)
        {
            var item = list[j];
            _listView.AddItem<_OfficialListItem>().Refresh(item);
        }

        // Step 1 shows the future-chief and top-battle titles, and step 2 shows the current-chief
        // and normal-battle titles; any other step hides all four.
        _textChiefNow.SetActive(election.step == 2);
        _textChiefFuture.SetActive(election.step == 1);

        _textTopBattle.SetActive(election.step == 1);
        _textNormalBattle.SetActive(election.step == 2);

        if (election.step == 1 || election.step == 2)
        {
            if (election.step == 1)
            {
                _textLeftTime.text = string.Format(Lang.Get("官员任命中，任命倒计时 {0}"), GLobal.TimeFormat(election.left_time, false, true));
            }
            else if (election.step == 2)
            {
                _textLeftTime.text = string.Format(Lang.Get("下期官员任命倒计时 {0}"), GLobal.TimeFormat(election.left_time, false, true));
            }

            // The own row is built from the player's current info, with upower in the power column
            // and the area index from WorldPosition.
            var pinfo = Uinfo.Instance.Player.Info;
            _me.Refresh(new P_ElectionRank()
                        {
                            uchief = pinfo.uchief,
                            ulevel = pinfo.ulevel,
                            uname = pinfo.uname,
                            upower_history = pinfo.upower,
                            world_pos = WorldPosition.Inst.GetPlayerAreaIndex(),
                        });
        }
        else
        {
            // Outside steps 1 and 2, the own row is blanked and the countdown line shows the
            // not-yet-open message instead.
            _me.RefreshBlank();
            _textLeftTime.text = Lang.Get("暂未开启官员任命 任意势力攻占Lv.1天体即可开启");
        }
    }
}
