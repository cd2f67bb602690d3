/*
 * Shows a plain mail with a title and body looked up from mail config by type and params. If the
 * mail carries a reward string, it also shows a prize panel whose items are sorted by quality and
 * then by id. OnCreateMono must run once before OnShow, because it creates the list view that
 * OnShow clears and fills. The claim button follows `_info.isget`, and clicking it sends
 * `_info.mid` to the mail service and marks the mail claimed in its callback. Underlined
 * coordinates in the body close all dialogs and jump to that spot on the world map.
 */
using UnityEngine;
using DG.Tweening;
using LitJson;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 邮件数据
/// </summary>
public class _MailTab1:MailTab
{
    private Text _textContet;
    private Text _textTitle;
    private GameObject _prize;
    private Transform _contentPrize;
    private Button _btnGetPrize;
    private Text _textPrizeTitle;

    private Button _btnDelOneEmail;
    private Button _btnDelOneEmail2;

    /// <summary>
    /// Mail currently shown; the claim listener and SetPrizeButtonState read it at call time, so
    /// OnShow must have set it first.
    /// </summary>
    private P_Mail _info;
    private ListView listView;
    private string _from_uname;

    public _MailTab1(Transform trans) : base(trans)
    {
      _textContet = transform.Find<Text>("Msg/Text_content");
      _textTitle = transform.Find<Text>("Msg/Text_Title");
      _prize = transform.Find<Transform>("Prize").gameObject;
      _contentPrize = transform.Find<Transform>("Prize/ScrollView");
      _btnGetPrize = transform.Find<Button>("Prize/Btn_get");
      _textPrizeTitle = transform.Find<Text>("Prize/Text_Title");
      _btnDelOneEmail = transform.Find<Button>("Msg/Btn_dele1");
      _btnDelOneEmail2 = transform.Find<Button>("Prize/Btn_dele2");
    }

    public override void OnCreateMono()
    {
      // The list is created once and reused for every mail shown; OnShow clears it before adding
      // rows.
      listView = ListView.Create<_MailPrizeItem1>(_contentPrize);
      // The callback sets isget to 1 locally and redraws the button, so it reads as claimed
      // without reloading the mail.
      _btnGetPrize.onClick.AddListener(() => { Uinfo.Instance.Mail.GainPrize(_info.mid, () => { _info.isget = 1; SetPrizeButtonState(); }); });
      // Both delete buttons only broadcast the event; the listener of DeleteCurrentMail decides
      // which mail is removed.
      _btnDelOneEmail.onClick.AddListener(EventCenter.Instance.DeleteCurrentMail.Broadcast);
      _btnDelOneEmail2.onClick.AddListener(EventCenter.Instance.DeleteCurrentMail.Broadcast);
    }

    private void ResetUI()
    {
      // Hides the prize panel and the claim button so that only a mail with a reward turns them
      // back on below.
      _prize.SetActive(false);
      _btnGetPrize.gameObject.SetActive(false);
    }

    public override void OnShow(P_Mail info)
    {
      // The list is reused, so it is cleared first; otherwise prizes from the previous mail would
      // stay listed.
      listView.Clear();
      _info = info;
      cfg_mail mailinfo = Cfg.Mail.GetData(info.mtype);
      JDDebug.Dump(info);
      JDDebug.Dump(mailinfo);
      ResetUI();
      _textTitle.text = Cfg.Mail.GetMailInTitle(info.mtype, info.@params);
      // Shown by default; it is hidden again when the prize panel opens, because that panel has
      // its own delete button.
      _btnDelOneEmail.gameObject.SetActive(true);
      string content = Cfg.Mail.GetMailInDesc(info.mtype, info.@params);
      _textContet.text = GlobalUtils.SolveLine(content);
      SetScoutToWorld(_textContet);

      //添加奖品
      if (!string.IsNullOrEmpty(info.reward))
      {
        _prize.SetActive(true);
        _btnDelOneEmail.gameObject.SetActive(false);

        // Resource-harvest mails list what was gained but offer no claim button.
        if (info.mtype == MailType.ResHarvest)
        {
          _textPrizeTitle.text = Lang.Get("获取资源");
          _btnGetPrize.gameObject.SetActive(false);
        }
        else
        {
          _textPrizeTitle.text = Lang.Get("奖励物品");
          _btnGetPrize.gameObject.SetActive(true);
          SetPrizeButtonState();
        }

        // Sorts by quality, taken from ship config for ship ids and item config otherwise, highest
        // first, with ties broken by larger id; two quality-3 items with ids 101 and 205 list 205
        // first.
        P_Item[] items = GlobalUtils.ParseItem(info.reward);
        //品质排序 
        var q = from item in items
                orderby (GLobal.IsShip(item.id) ? Cfg.Ship.GetShipQua(item.id) : Cfg.Item.GetItemQua(item.id)) descending,
                        item.id descending
                select item;
        foreach (var item in q)
        {
          listView.AddItem<_MailPrizeItem1>().Refresh(item);
        }
      }
    }

    //设置领取button状态
    private void SetPrizeButtonState()
    {
      // Only 0 counts as unclaimed; any other value is shown as claimed with the button disabled.
      if (_info.isget == 0)
      {
        _btnGetPrize.interactable = true;
        _btnGetPrize.GetComponentInChildren<Text>().text = Lang.Get("领取奖励");
      }
      else
      {
        _btnGetPrize.GetComponentInChildren<Text>().text = Lang.Get("已领取");
        _btnGetPrize.interactable = false;
      }
    }

    private void SetScoutToWorld(Text jumpText)
    {
      // Only a TextUnderLine gets the coordinate callback; a plain Text is left without one.
      TextUnderLine text = jumpText as TextUnderLine;
      if (text != null)
      {
        // Converts the clicked coordinate to a planet id as the next world target, and switches
        // scene only when World is not already loaded.
        text._CoordCallback = (Vector2 coord) =>
        {
          DialogManager.CloseAllDialog();
          WorldTrigger.Inst.SetNextTargetPos(WorldPositionCul.WorldPosToPlanetId(coord));
          if (_GameSceneManager.Instance.CurrentScene.Name != "World")
          {
            _GameSceneManager.Instance.SwitchScene("World");
          }
        };
      }
    }
}
