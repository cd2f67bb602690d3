/*
 * Drives one row of an activity 2019 mission list. OnCreate looks up the child widgets once and
 * wires the claim button. Refresh stores a click callback and fills the row from a P_Act2019Item
 * through UpdateUI, which picks the background and button state from the finished and get_reward
 * flags, writes the mission title with progress, and shows up to three reward icons. Clicking
 * claim calls the callback and then switches the row to its claimed look locally, without waiting
 * for new data.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using UnityEngine.UI;

public class _Act2019Item : ListItem
{
    /// <summary>
    /// Matches the three Icon slots found in OnCreate; every reward array below has this length.
    /// </summary>
    private const int MAX_REWARD_COUNT = 3;

    //ui
    private Text _textTitle;
    private GameObject _btnGot;
    private Button _btnGet;
    private GameObject _btnHavent;
    private GameObject[] _bg;
    private GameObject[] _rewards;
    private Image[] _rewardIcons;
    private Image[] _rewardQua;
    private Text[] _rewardCount;

    //logic
    private Action<_Act2019Item> _btnCallback;

    public override void OnCreate()
    {
        _textTitle = transform.Find<Text>("Title");
        _btnGot = transform.Find("GotBtn").gameObject;
        _btnGet = transform.FindButton("GetBtn");
        _btnHavent = transform.Find("HaventBtn").gameObject;
        _bg = new GameObject[] {
            transform.Find ("FreeBg").gameObject,
            transform.Find ("BusyBg").gameObject,
        };
        _rewards = new GameObject[] {
            transform.Find ("Icon_01").gameObject,
            transform.Find ("Icon_02").gameObject,
            transform.Find ("Icon_03").gameObject,
        };
        _rewardIcons = new Image[] {
            _rewards[0].transform.FindImage ("img_icon"),
            _rewards[1].transform.FindImage ("img_icon"),
            _rewards[2].transform.FindImage ("img_icon"),
        };
        _rewardQua = new Image[] {
            _rewards[0].transform.FindImage ("Img_qua"),
            _rewards[1].transform.FindImage ("Img_qua"),
            _rewards[2].transform.FindImage ("Img_qua"),
        };
        _rewardCount = new Text[] {
            _rewards[0].transform.FindText ("Text"),
            _rewards[1].transform.FindText ("Text"),
            _rewards[2].transform.FindText ("Text"),
        };
        // The row switches to its claimed state right after the callback, whatever that callback
        // does; a later UpdateUI call replaces this state.
        _btnGet.onClick.AddListener(() =>
        {
            if (_btnCallback != null)
                _btnCallback(this);
            _btnGot.SetActive(true);
            _btnHavent.SetActive(false);
            _btnGet.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Must run after OnCreate, which fills the widget fields that UpdateUI uses.
    /// </summary>
    public void Refresh(P_Act2019Item info, Action<_Act2019Item> callback)
    {
        _btnCallback = callback;
        UpdateUI(info);
    }

    public void UpdateUI(P_Act2019Item info)
    {
        P_Item[] rewards = GlobalUtils.ParseItem(info.reward_item);
        // There are three states. Unfinished shows the not-yet button on FreeBg. Finished but
        // unclaimed shows the claim button. Finished and claimed shows the got button. Any nonzero
        // get_reward counts as claimed.
        if (info.finished == 0)
        {
            _bg[0].SetActive(true);
            _bg[1].SetActive(false);

            _btnGot.SetActive(false);
            _btnHavent.SetActive(true);
            _btnGet.gameObject.SetActive(false);
        }
        else
        {
            _bg[0].SetActive(false);
            _bg[1].SetActive(true);

            if (info.get_reward == 0)
            {
                _btnGot.SetActive(false);
                _btnHavent.SetActive(false);
                _btnGet.gameObject.SetActive(true);
            }
            else
            {
                _btnGot.SetActive(true);
                _btnHavent.SetActive(false);
                _btnGet.gameObject.SetActive(false);
            }
        }
        // Progress is always written against 1, so a do_number of 0 gives (0/1).
        _textTitle.text = string.Concat(
                Cfg.Activity2019.GetMissionDesc(info.tid),
                "(<Color=#00ff00ff>",
                info.do_number,
                "</Color>/1)");
        int len = rewards.Length;
        // Rewards past the third are not shown, and unused slots are hidden; for example, two
        // rewards leave Icon_03 off.
        for (int i = 0, iMax = MAX_REWARD_COUNT; i < iMax; i++)
        {
            if (len > i)
            {
                P_Item item = rewards[i];
                _rewards[i].SetActive(true);
                var itemForShow = ItemHelper.CreateItemForShow(item.id, item.count);
                _rewardIcons[i].sprite = itemForShow.GetIcon();
                _rewardQua[i].sprite = SpriteConfig.GetQuaIcon(itemForShow.GetQua());
                _rewardCount[i].text = "x" + GLobal.NumFormat(itemForShow.GetCount());
                var itemDetail = PrzDetail.Create(_rewardIcons[i].transform);
                itemDetail.Refresh(item.id, item.count);
            }
            else
                _rewards[i].SetActive(false);
        }
    }
}
