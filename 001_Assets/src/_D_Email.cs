using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inbox. Tab 0 lists the system mail (MailClass.Sys), tab 1 the reports and player mail
/// (MailClass.Normal), newest first, one _MailListItem a mail; a row opens _D_Top_Email. Read-all
/// and delete-all act on the shown tab's class; each tab's red dot shows while it has unread mail.
/// </summary>
public class _D_Email : DialogWithTabs
{
    private Transform[] _contents;
    private Button[] _tabBtns;
    private GameObject[] _redPoints;
    private ListView[] _listViews;
    private Button _btnReadAll;
    private Button _btnDeleteAll;

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void InitRef()
    {
        _contents = new Transform[2];
        _tabBtns = new Button[2];
        _redPoints = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            string tab = "Btn_Tap/Btn_0" + (i + 1);
            _tabBtns[i] = transform.Find<Button>(tab);
            _redPoints[i] = transform.Find<Transform>(tab + "/RedPoint").gameObject;
            _contents[i] = transform.Find<Transform>("Tab_0" + (i + 1) + "/Viewport/Content");
        }
        _btnReadAll = transform.Find<Button>("Btns/Btn_readall");
        _btnDeleteAll = transform.Find<Button>("Btns/Btn_deleall");
    }

    protected override void OnCreate()
    {
        helpType = HelpType.Mail;
        base.OnCreate();
        _listViews = new ListView[2];
        for (int i = 0; i < 2; i++)
        {
            _listViews[i] = ListView.Create<_MailListItem>(null, _contents[i], _contents[i].Find<Transform>("Mail_01").gameObject);
            RegisterTab(_contents[i].parent.parent.gameObject.AddBehaviour<TabViewBase>(), _tabBtns[i]);
        }
        _btnReadAll.onClick.AddListener(() => Uinfo.Instance.Mail.ReadAll(CurrentMailClass(), RefreshList));
        // Only read, unlocked mails with no prize left are deleted (MailInfo.DeleteAll).
        _btnDeleteAll.onClick.AddListener(() => Uinfo.Instance.Mail.DeleteAll(CurrentMailClass(), count =>
        {
            MessageManager.Show(Lang.Get(count > 0 ? "删除成功" : "删除失败"), count);
            RefreshList();
        }));
        EventCenter.Instance.NewMail.AddListener(mail => { if (IsShowing) RefreshList(); });
        EventCenter.Instance.MailDelete.AddListener(mailClass => { if (IsShowing) RefreshList(); });
        EventCenter.Instance.NewMailRead.AddListener(mid => { if (IsShowing) RefreshButtons(); });
    }

    /// <summary>
    /// Shows the system tab, or the reports tab when the guide asks to read a report, then reloads
    /// the mails and lists them again.
    /// </summary>
    public void OnShow()
    {
        M_ReadMail mark = MissionUtils.TryGetMark<M_ReadMail>();
        SwitchTab(mark != null && Cfg.Mail.GetMailClass(mark._mailType) != MailClass.Sys ? 1 : 0);
        Uinfo.Instance.Mail.RefreshNext(RefreshList);
    }

    protected override void OnTabSwitch(int oldTabIndex, int newTabIndex)
    {
        RefreshList();
    }

    private int CurrentMailClass()
    {
        return TabHelper.CurrentTabIndex == 0 ? MailClass.Sys : MailClass.Normal;
    }

    private void RefreshList()
    {
        int index = TabHelper.CurrentTabIndex;
        int mailClass = CurrentMailClass();
        var listView = _listViews[index];
        listView.Clear();
        foreach (var mail in Uinfo.Instance.Mail.Info)
        {
            if (mail.GetMailClass() == mailClass)
            {
                listView.AddItem<_MailListItem>().Refresh(mail);
            }
        }
        RefreshButtons();
    }

    private void RefreshButtons()
    {
        var meta = Uinfo.Instance.Mail.MetaInfo;
        _redPoints[0].SetActive(meta.sys_unread > 0);
        _redPoints[1].SetActive(meta.report_unread > 0);
        _btnReadAll.interactable = !Uinfo.Instance.Mail.HasAllMailsRead(CurrentMailClass());
    }
}
