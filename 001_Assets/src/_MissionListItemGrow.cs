/*
 * Shows one entry of the mission list as a ListItem. OnCreate binds the widgets under Busy, and
 * Refresh fills them from a P_Mission and the Mission config table. Refresh also exposes the go-to
 * button, with the mission tid, through ExposedUI and plays a slide-in animation staggered by list
 * index. The go-to button closes the mission dialog and hands the tid to MissionUtils, and the
 * claim button sends a reward request for the stored mission.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System;

public class _MissionListItemGrow : ListItem
{
    [Tooltip("任务名 文本")]
    private Text _TextMissionTitle;
    [Tooltip("任务描述 文本")]
    private Text _TextMissionDesc;
    [Tooltip("领取任务 按钮")]
    private Button _BtnMissionGet;
    [Tooltip("前往任务 按钮")]
    private Button _BtnMissionForward;
    [Tooltip("背景图片")]
    private Image _ImageBack;
    [Tooltip("任务奖励 图标")]
    private Image[] IconsReward;

    private Sprite _spriteMain;
    private Sprite _spriteOther;

    private int missionId;
    private P_Mission mission_info;
    private P_DailyMission daily_info;
    private RewardItem[] Reward;

    private string _doCount;

    public override void OnCreate()
    {
        _TextMissionTitle = transform.FindText("Busy/Title");

        _TextMissionDesc = transform.FindText("Busy/TextDesc");
        _BtnMissionGet = transform.FindButton("Busy/ButtonGet");

        _BtnMissionForward = transform.FindButton("Busy/ButtonGoto");

        _ImageBack = transform.Find<Image>("Busy/ImageBack");

        IconsReward = new Image[4];
        for (int i = 1; i < 5; i++)
        {
            IconsReward[i - 1] = transform.Find<Image>("Busy/Icon/0" + i);
        }

        _spriteMain = transform.Find<Image>("Busy/Imageic").sprite;
        _spriteOther = transform.Find<Image>("Busy/Imageic").sprite;

        // Both buttons start hidden until Refresh decides which one applies.
        if (_BtnMissionGet!=null)
        {
            _BtnMissionGet.onClick.AddListener(GetReward);
            _BtnMissionGet.gameObject.SetActive(false);
        }
        if (_BtnMissionForward != null)
        {
            _BtnMissionForward.onClick.AddListener(ForwardTask);
            _BtnMissionForward.gameObject.SetActive(false);
        }
    }

    public void Refresh(P_Mission info,int index)
    {
        var data = Cfg.Mission.GetData(info.tid);

        // The title is the bracketed type name followed by the config name. gtype 0 gets the
        // yellow colour and the _spriteMain background; every other gtype gets the other colour
        // and sprite.
        _TextMissionTitle.text = string.Format("[{0}]", MissionType.GetTypeName(info.gtype)) + data.name;

        if (data.gtype == 0)
        {
            _ImageBack.sprite = _spriteMain;
            _TextMissionTitle.color = new Color(1f, 1f, 0.2f, 1f);
        }
        else
        {
            _ImageBack.sprite = _spriteOther;
            _TextMissionTitle.color = new Color(0f, 1f, 0.847058845f, 1);
        }

        // When need_count is positive, the title gets a suffix built from do_number and
        // need_count, such as (3/10).
        if (data.need_count > 0)
        {
            _doCount = string.Format("({0}/{1})", info.do_number, data.need_count);
            _TextMissionTitle.text += _doCount;
        }

        // Stored for the button callbacks, which read mission_info.tid.
        mission_info = info;
        ReadReward(data.reward);
        // For tid 10, the config description is a format string whose {0} is filled with the local
        // player's state name.
        if (info.tid == 10)
        {
            _TextMissionDesc.text = string.Format(Cfg.Mission.GetDesc(info.tid), GameText.GetStateName(Uinfo.Instance.Player.Info.ustate));
        }
        else
        {
            _TextMissionDesc.text = Cfg.Mission.GetDesc(info.tid);
        }

        // finished 0 shows go-to and finished 1 shows claim; any other value hides both.
        _BtnMissionForward.gameObject.SetActive(info.finished == 0);
        _BtnMissionGet.gameObject.SetActive(info.finished == 1);

        var c = new S_MissionListClickBtn(_BtnMissionForward, info.tid);
        ExposedUI.Expose(c);


        // 动画部分
        Transform itemTrans = transform.FindChild("Busy");
        // The row starts at zero width and widens to full width over 0.3 s after a delay of index
        // × 0.1 s. Index 3, for example, starts at 0.3 s, so rows appear one after another.
        itemTrans.localScale = new Vector3(0, 1, 1);
        Tweener   t = itemTrans.DOScaleX(1, .3f);
        Sequence  s = DOTween.Sequence();
        s.AppendInterval(index * 0.1f);
        s.Append(t);
        s.OnComplete(() =>
                     {
                         s = null;
                     });
    }

    /// <summary>
    /// 读取任务奖励
    /// </summary>
    /// <param name="rewardStr"></param>
    private void ReadReward(string rewardStr)
    {
        if (rewardStr == null)
        {
            for (int i = 0; i < IconsReward.Length; i++)
            {
                IconsReward[i].gameObject.SetActive(false);
            }
            return;
        }

        string[] str = rewardStr.Split(',');
        for (int i = 0; i < IconsReward.Length; i++)
        {
            Image e = IconsReward[i];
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
                    count.text = "x" + GLobal.NumFormat(item.GetCount());
                }
            }
        }
    }

    #region 回调

    private void ForwardTask()
    {
        // Closes the mission dialog before MissionUtils handles the stored tid, so a prior Refresh
        // is needed.
        DialogManager.CloseDialog<_D_Mission>();

        // 前往任务点击时的操作
        MissionUtils.OnClickMission(mission_info.tid);
    }

    private void GetReward()
    {
        // Ignored until Refresh has stored a mission. The success callback is empty, so this row
        // changes nothing after claiming.
        if (mission_info == null)
        {
            return;
        }
        Uinfo.Instance.Mission.GetReward(mission_info.tid, (data) =>
                                                              {
                                                              });
    }

    #endregion
}
