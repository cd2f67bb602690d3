/*
 * Shows one private mail: the received message fills the Mail_02 block, and when the mail is a
 * reply (reply_mid non-zero) the player's own earlier message fills the Mail_01 block. OnShow
 * stores the mail, shows or hides the original block, clears old text, then asks the server for
 * details and fills the UI in the callback. The callback also sets the sender name and state that
 * the reply button later passes to the send-mail dialog with the stored mail's uid and mid. The
 * delete button only broadcasts an event.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;

public class _MailTab4 : MailTab
{
    private GameObject _originMail;
    private Image _imaHead1;
    private Text _textContent1;
    private Text _textTime1;
    private Image _imaHead2;
    private Text _textContent2;
    private Text _textTime2;
    private Text _textUser2;
    private Button _btnReMail;
    private Button _btnDelOneEmail;

    /// <summary>
    /// _info is set in OnShow, while _from_uname and _ustate are set in its server callback; the
    /// reply button reads all three.
    /// </summary>
    private P_Mail _info;
    private string _from_uname;
    private int _ustate;

    public _MailTab4(Transform trans)
        : base(trans)
    {
        _originMail = transform.Find<Transform>("Content/Mail_01",true).gameObject;
        _imaHead1 = transform.Find<Image>("Content/Mail_01/Img_head", true);
        _textContent1 = transform.Find<Text>("Content/Mail_01/Text_content", true);
        _textTime1 = transform.Find<Text>("Content/Mail_01/Text_time", true);

        _imaHead2 = transform.Find<Image>("Content/Mail_02/Img_head", true);
        _textContent2 = transform.Find<Text>("Content/Mail_02/Text_content", true);
        _textTime2 = transform.Find<Text>("Content/Mail_02/Text_time", true);
        _textUser2 = transform.Find<Text>("Content/Mail_02/Text_name", true);

        _btnReMail = transform.Find<Button>("Content/Btns/Btn_remail", true);
        _btnDelOneEmail = transform.Find<Button>("Content/Btns/Btn_dele", true);
    }

    public override void OnCreateMono()
    {
        // The lambda reads the fields when clicked, not when registered, so it always uses the
        // most recently shown mail.
        _btnReMail.onClick.AddListener(() => { DialogManager.Show<_D_Tips_SendMail>().OnShow(_info.from_uid, _from_uname, _ustate, _info.mid); });
        _btnDelOneEmail.onClick.AddListener(EventCenter.Instance.DeleteCurrentMail.Broadcast);
    }

    public override void OnShow(P_Mail info)
    {
        _info = info;
        // The original-message block is shown only when this mail answers an earlier one.
        if (info.reply_mid != 0)
        {
            _originMail.SetActive(true);
        }
        else
        {
            _originMail.SetActive(false);
        }

        // Text is cleared before the request so the previous mail's text is not left visible while
        // waiting for the reply.
        ClearUI();

        Rpc.SendWithTouchBlocking<P_PrivateMailDetial>("getPrivateMailDetail", Json.ToJsonString(new object[] { info.mid }), data =>
        {   
            _ustate = data.ustate;

            string titleStr = GameText.GetStateName(_ustate);



            // The sender name is the first '&'-separated field of params, e.g. "abc&xyz" gives
            // "abc".
            _from_uname = info.@params.Split('&')[0];
            string colorStr = _ColorConfig.GetStateColor(data.ustate);
            // Format arguments are title, name, color, so the colored state title comes first and
            // the plain name follows.
            _textUser2.text = string.Format("<Color={2}>{0}</Color> {1}", titleStr, _from_uname, colorStr);

            _textContent2.text = Cfg.Mail.GetMailInDesc(info.mtype, info.@params);

            _imaHead2.sprite = Cfg.Role.GetHeadIcon(data.uphoto);
            _textTime2.text = string.Format("[{0}]", TimeManager.ToServerDateTime(info.ts));

            // The Mail_01 block uses the player's own head icon and the original mail's params and
            // timestamp from the detail data.
            if (info.reply_mid != 0)
            {
                _imaHead1.sprite = Cfg.Role.GetHeadIcon(Uinfo.Instance.Player.Info.uphoto);
                _textContent1.text = Cfg.Mail.GetMailInDesc(info.mtype, data.mail_params);
                _textTime1.text = string.Format("[{0}]", TimeManager.ToServerDateTime(data.mail_ts));
            }
        });
    }

    void ClearUI()
    {
        _textUser2.text = string.Empty;
        _textContent2.text = string.Empty;
        _textContent1.text = string.Empty;
    }

    void ReplyMail()
    {
        DialogManager.Show<_D_Tips_SendMail>().OnShow(_info.from_uid, _from_uname, _ustate, _info.mid);
    }
}
