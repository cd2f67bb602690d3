/*
 * Shows battle report mails. OnShow fetches the mail detail by mid, translates the defender name
 * and builds the UI in the callback. OnShowByDetail takes a detail directly, hides delete and
 * share, and takes prizes only from the detail's rob and loss records. InitUI fills the fight
 * panel, the prize list and the lost-collection note, then picks the win or lose view and text by
 * mail type. It also sets `isDefSize`, which the replay button passes on to the battle player.
 */
using System;
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using LitJson;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 处理战斗类型 
/// </summary>
public class _MailTab3:MailTab
{
  private Text[] _textResult;  //0胜利 1失败
  private Text[] _textResult2;
  private Text _lostCollect;
  private GameObject _winView;
  private GameObject _loseView;
  private Text _resDesc;

  private GameObject _itemView;
  //按钮
  private Button _btnShare;
  private Button _btnReplay;
  private Button _btnDelOneEmail;//单独删

  private _MailFightInfo _mailFightInfo;
  private P_MailDetail _mailInfo;
  private P_Mail _pMail;

  ListView listView2;

  /// <summary>
  /// True for defense mail types and false for attack types; it is passed to the battle replay.
  /// Types outside these groups keep the previous value.
  /// </summary>
  private bool isDefSize;

  public _MailTab3(Transform trans) : base(trans)
  {
    _textResult = new Text[2];
    _textResult2 = new Text[2];
    _mailFightInfo = new _MailFightInfo(transform.Find<Transform>("FightInf"));
    _textResult[0] = transform.Find<Text>("Victory/Text_title");
    _textResult[1] = transform.Find<Text>("Defeat/Text_title");
    _textResult2[0] = transform.Find<Text>("Victory/Text_content");
    _textResult2[1] = transform.Find<Text>("Defeat/Contain/Text_content");
    _lostCollect = transform.Find<Text>("Defeat/Contain/Text_lostcollect");
    _winView = transform.Find<Transform>("Victory").gameObject;
    _loseView = transform.Find<Transform>("Defeat").gameObject;
    _itemView = transform.Find<Transform>("ScrollView").gameObject;
    _resDesc = transform.Find<Text>("Text_resdesc");
    _btnShare = transform.Find<Button>("FightInf/Btns/Btn_share");
    _btnReplay = transform.Find<Button>("FightInf/Btns/Btn_replay");
    _btnDelOneEmail = transform.Find<Button>("FightInf/Btns/Btn_dele");
  }

  public override void OnCreateMono()
  {
    _mailFightInfo.OnCreateMono();
    _btnReplay.onClick.AddListener(() =>
    {
      DialogManager.SetAllDialogsVisible(false);
      // Replays using the current detail's owner and report id; all dialogs are hidden until the
      // battle's close callback shows them again.
      _Battle.Instance.Show(_mailInfo.owner, _mailInfo.report_id, () =>
        {
          DialogManager.SetAllDialogsVisible(true);
        }, isDefSize);
    });
    //分享
    _btnShare.onClick.AddListener(() =>
    {
      IShareToChat.CreatShareInfo(ShareType.BattleMail).ShareOnClick(_pMail.mid);
    });
    _btnDelOneEmail.onClick.AddListener(EventCenter.Instance.DeleteCurrentMail.Broadcast);
    // Created once here; RefreshPrizeItems clears and refills it each time.
    listView2 = ListView.Create<_MailPrizeItem2>(_itemView.transform);
  }

  //奖励物品
  private void RefreshPrizeItems(bool onlyFromMailDetail)
  {
    listView2.Clear();
    //品质排序  

    List<P_Item> lp = new List<P_Item>();
    // Uses only the first rob entry whose uid, parsed with int.Parse, equals the owner and has
    // items; loss entries are matched the same way and their counts are negated.
    if (onlyFromMailDetail)
    {
      var rob_info = _mailInfo.rob_info;
      for (int i = 0; i < rob_info.Count; i++)
      {
        P_RobInfo robInfo = rob_info[i];
        if (int.Parse(robInfo.uid) == _mailInfo.owner && !string.IsNullOrEmpty(robInfo.item))
        {
          var items = GlobalUtils.ParseItem(robInfo.item);
          lp.AddRange(items);
          break;
        }
      }
      var lost_info = _mailInfo.lost_info;
      for (int i = 0; i < lost_info.Count; i++)
      {
        P_RobInfo lostInfo = lost_info[i];
        if (int.Parse(lostInfo.uid) == _mailInfo.owner && !string.IsNullOrEmpty(lostInfo.item))
        {
          var items = GlobalUtils.ParseItem(lostInfo.item);
          var drops = new List<P_Item>();
          foreach (var item in items)
          {
            drops.Add(new P_Item()
            {
              id = item.id,
              count = -item.count
            });
          }
          lp.AddRange(drops);
          break;
        }
      }
    }
    else
    {
      // Both strings may be empty and then give empty arrays. Loss counts are negated in place, so
      // a lost count of 200 is listed as -200.
      var battle_get_item = new P_Item[0];
      var battle_lost_item = new P_Item[0];
      if (!string.IsNullOrEmpty(_pMail.battle_get))
      {
        battle_get_item = GlobalUtils.ParseItem(_pMail.battle_get);
      }
      if (!string.IsNullOrEmpty(_pMail.battle_lost))
      {
        battle_lost_item = GlobalUtils.ParseItem(_pMail.battle_lost);
      }
      foreach (var item in battle_lost_item)
      {
        item.count = -item.count;
      }
      lp = battle_get_item.Concat(battle_lost_item).ToList();
    }
    // Walks backwards so that RemoveAt does not skip the element after a removed one; rows with
    // count 0 are dropped.
    for (int i = lp.Count - 1; i >= 0; i--)
    {
      if (lp[i].count == 0)
      {
        lp.RemoveAt(i);
      }
    }
    // Sorted by item quality and then id, both descending; ship ids are not looked up separately
    // here.
    var q = from item in lp
            orderby Cfg.Item.GetItemQua(item.id) descending, item.id descending
            select item;
    foreach (var item in q)
    {
      listView2.AddItem<_MailPrizeItem2>().Refresh(item, _mailInfo.is_first);
    }
  }

  //胜负界面
  private void SetResultView(bool isWin)
  {
    _winView.SetActive(isWin);
    _loseView.SetActive(!isWin);
  }

  public void OnShowByDetail(P_MailDetail data)
  {
    // Everything is hidden first so that InitUI turns on only what this report needs.
    SetDefault();
    SetButtonFalse();
    InitUI(data, true);
  }

  private void SetButtonFalse()
  {
    _btnDelOneEmail.gameObject.SetActive(false);
    _btnShare.gameObject.SetActive(false);
  }

  private void SetButtonTrue()
  {
    _btnDelOneEmail.gameObject.SetActive(true);
    _btnShare.gameObject.SetActive(true);
  }

  public override void OnShow(P_Mail info)
  {
    SetDefault();
    SetButtonTrue();
    _pMail = info;
    // The detail arrives asynchronously; until then the tab stays in the hidden default state set
    // above.
    Uinfo.Instance.Mail.GetMailDetail(info.mid, (P_MailDetail data) =>
    {
      data.uname_def = Lang.TranslateJsonString(data.uname_def);
      InitUI(data);
    });
  }

  private void SetDefault()
  {
    _winView.SetActive(false);
    _loseView.SetActive(false);
    _itemView.SetActive(false);
    _mailFightInfo.SetVisible(false);
    _resDesc.gameObject.SetActive(false);//虫族2021担保特殊
  }

  private void InitUI(P_MailDetail data,bool onlyFromMailDetail = false)
  {
    _mailInfo = data;
    JDDebug.Dump(_mailInfo);
    JDDebug.Dump(_pMail);
    RefreshPrizeItems(onlyFromMailDetail);
    RefresVsInfo();
    // A positive gain_lost shows how many collection times were lost; zero or less hides the note.
    if (data.gain_lost > 0)
    {
      _lostCollect.gameObject.SetActive(true);
      _lostCollect.text = String.Format(Lang.Get("基地被攻破，征收次数减少{0}"), data.gain_lost);
    }
    else
    {
      _lostCollect.gameObject.SetActive(false);
    }
    int type = data.mtype;
    //详细通用 后面做区分
    if (type == MailType.SingleAttackSuccess || type == MailType.TeamAttackSuccess || type == MailType.AttackMonsterSuccess)//胜利
    {
      SetResultView(true);
      _textResult[0].text = Cfg.Mail.GetMailInTitle(type, data.mail_params);
      _textResult2[0].text = Cfg.Mail.GetMailInDesc(type, data.mail_params);
      _itemView.SetActive(true);
      isDefSize = false;
    }
    if (type == MailType.SingleAttackFailed || type == MailType.TeamAttackFailed || type == MailType.AttackMonsterFailed)//失败
    {
      SetResultView(false);
      _textResult[1].text = Cfg.Mail.GetMailInTitle(type, data.mail_params);
      _textResult2[1].text = Cfg.Mail.GetMailInDesc(type, data.mail_params);
      _itemView.SetActive(true);
      isDefSize = false;
    }
    // Defense wins hide the item list; defense losses still show it.
    if (type == MailType.SingleDefenseSuccess || type == MailType.TeamDefenseSuccess)//矿点战斗胜利
    {
      SetResultView(true);
      _textResult[0].text = Cfg.Mail.GetMailInTitle(type, data.mail_params);
      _textResult2[0].text = Cfg.Mail.GetMailInDesc(type, data.mail_params);
      _itemView.SetActive(false);
      isDefSize =true;
    }
    if (type == MailType.SingleDefenseFailed || type == MailType.TeamDefenseFailed)//矿点战斗失败
    {
      SetResultView(false);
      _textResult[1].text = Cfg.Mail.GetMailInTitle(type, data.mail_params);
      _textResult2[1].text = Cfg.Mail.GetMailInDesc(type, data.mail_params);
      _itemView.SetActive(true);
      isDefSize = true;
    }
    // Resource-attack types only add the extra description and do not pick a win or lose view
    // themselves.
    if (type == MailType.AttackResSuccess || type == MailType.AttackResFailed || type == MailType.In_AttackResFailed || type == MailType.In_AttackResSuccess)//婴儿杀手
    {
      _resDesc.gameObject.SetActive(true);//虫族2021担保特殊
      _resDesc.text = Cfg.Mail.GetMailInDesc(type, _mailInfo.mail_params);
      isDefSize = false;
    }
  }

  private void RefresVsInfo()
  {
    _mailFightInfo.SetVisible(true);
    _mailFightInfo.Refresh(_mailInfo);
  }
}
