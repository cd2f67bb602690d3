/*
 * Shows one mail in one of four content tabs, each a MailTab wrapping a child transform. OnShow
 * picks the tab from the mail's config, while OnShowByDetail and OnShowScout force tab 2 or tab 1
 * and pass their own data types. Deleting asks for confirmation, sends the delete for the mail
 * stored by OnShow, then broadcasts that mail's class.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class _D_Top_Email : Dialog {
	private Text _textTime;
	private Text _textEmail;
	private P_Mail _info;

	private MailTab[] _content;
	private Transform[] trans;

	public override bool IsFullScreen() {
		return true;
	}

	protected override void InitRef() {
		_content = new MailTab[4];
		trans = new Transform[4];

		trans[0] = transform.Find<Transform> ("MailTab1");
		trans[1] = transform.Find<Transform> ("MailTab2");
		trans[2] = transform.Find<Transform> ("MailTab3");
		trans[3] = transform.Find<Transform> ("MailTab4");

		_textTime = transform.Find<Text> ("Top_inf/Text_Time");
		_textEmail = transform.Find<Text> ("Title_Main/Text_title");

		_content[0] = new _MailTab1(trans[0]);
		_content[1] = new _MailTab2(trans[1]);
		_content[2] = new _MailTab3(trans[2]);
		_content[3] = new _MailTab4(trans[3]);
	}

	protected override void OnCreate() {
		helpType = HelpType.Mail;
		for (int i = 0; i < _content.Length; i++)
			_content[i].OnCreateMono();
		EventCenter.Instance.DeleteCurrentMail.AddListener (DeleteCurrentEmail);
	}

	/// <summary>
	/// Only the chosen tab is made visible and given the mail; tab 3 gets its own title key, and
	/// all other tabs share one.
	/// </summary>
	void ShowContent(int index) {
		if (index == 3)
			_textEmail.text = Lang.Get("私人邮件");
		else
			_textEmail.text = Lang.Get("邮件");
		
		for (int i = 0; i < _content.Length; i++) {
			_content [i].SetVisible (i == index);
			if (i == index)
				_content [i].OnShow (_info);
		}
	}

	public void OnShow(P_Mail info) {
		_info = info;

		_textTime.gameObject.SetActive (true);
		_textTime.text = TimeManager.ToServerDateTime(info.ts).ToString(CultureInfo.CurrentCulture);
		// Dispatch order matters: the config id check wins first, then scout mail, then config
		// type 1 selects tab 0, and everything else falls to tab 2.
		cfg_mail cfg = Cfg.Mail.GetData (info.mtype);
		if (cfg.id == 170)
			ShowContent(3);
		else {
			if (Cfg.Mail.IsScoutMail (info.mtype))
				ShowContent (1);
			else {
				if (cfg.type == 1)
					ShowContent (0);
				else
					ShowContent (2);
			}
		}
	}

	/// <summary>
	/// Unlike OnShow, this neither stores _info nor changes the title.
	/// </summary>
	public void OnShowByDetail(P_MailDetail info) {
		_textTime.gameObject.SetActive (true);
		_textTime.text = TimeManager.ToServerDateTime(info.ts).ToString(CultureInfo.CurrentCulture);

		for (int i = 0; i < _content.Length; i++) {
			_content [i].SetVisible (i == 2);
			if (i == 2) {
				var content = _content [i] as _MailTab3;
				if (content != null)
					content.OnShowByDetail (info);
			}
		}
	}

	public void OnShowScout(P_SpyMail info) {
		// Scout reports show no timestamp.
		_textTime.gameObject.SetActive (false);

		for (int i = 0; i < _content.Length; i++) {
			_content [i].SetVisible (i == 1);
			if (i == 1) {
				var content = _content [i] as _MailTab2;
				if (content != null)
					content.OnShowScout (info);
			}
		}
	}

	private void DeleteCurrentEmail()
	{
		var yesno = Alert.YesNo (Lang.Get ("是否删除此邮件？"));
		yesno.SetYesCallback (() => {
			// The mail class is read before the delete and broadcast once the reply arrives,
			// whether or not anything was deleted; the dialog closes right after the request is
			// sent.
			int mailClass = Cfg.Mail.GetMailClass (_info.mtype);
			Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 20, 1f, 0f, 1f, true);
			Uinfo.Instance.Mail.DeleteOne (_info, deleteCount => {
				if (deleteCount > 0)
					MessageManager.Show (Lang.Get ("删除成功"), deleteCount);
				else
					MessageManager.Show (Lang.Get ("删除失败"), deleteCount);
				EventCenter.Instance.MailDelete.Broadcast (mailClass);
			});
			yesno.Close ();
			Close ();
		});
	}
}
