/*
 * A single mail row in the mailbox list. It shows the title, a description, the time, a read
 * marker and a lock button, plus a preview of up to six reward items. OnCreate caches the nodes
 * and subscribes this row to the global mail events for prize claiming and reading, which other
 * rows or dialogs broadcast. Refresh binds a P_Mail to the row, and every handler acts on Info, so
 * rows react only to events whose mid matches their own mail. Lock, unlock and read changes go
 * through server calls, and the row updates its own fields only inside their success callbacks.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using System.Globalization;

/// <summary>
/// 邮件体条目
/// </summary>
public class _MailListItem : ListItem
{
    public P_Mail Info { get; private set; }
    Text _outTitle;//关卡标题
    Text _outDesc;//关卡描述
    Text _time;//时间
    Button _btn;//邮件体内左侧按钮，阅读邮件
    Button _btn2;//邮件体打开按钮，打开邮件查看详细
    Image _mailRead;
    Sprite[] _icons;
    Color[] _colors;
    ListView _prizeItemList;
    Button _btnLock;
    Sprite[] _lockSpirtes;

    public override void OnCreate()
    {
        _icons = new Sprite[2];
        _lockSpirtes = new Sprite[2];
        _colors = new Color[2];
        // Slot 0 is the gold title color for unread mail and slot 1 is white for read mail,
        // matching _icons slot 0 (unread) and slot 1 (read).
        _colors[0] = new Color(1f, 0.8f, 0f);
        _colors[1] = new Color(1f, 1f, 1f);

        _prizeItemList = ListView.Create<_MailPrizeItem3>(null, transform.Find<RectTransform>("Prize"), transform.Find<Transform>("Prize/01").gameObject);

        _outTitle = transform.Find<Text>("Text_title");
        _outDesc = transform.Find<Text>("Text_desc");
        _time = transform.Find<Text>("Text_time");
        _btn = transform.Find<Button>("Btn_note");
        _btn2 = transform.Find<Button>("Btn_open");
        _mailRead = transform.Find<Image>("Img_read");
        _btnLock = transform.Find<Button>("Btn_lock");
        // Both sprites are captured from the prefab so that SetReadState and SetLockState can swap
        // between them on the same Image.
        _icons[0] = transform.Find<Image>("Img_unread").sprite;
        _icons[1] = _mailRead.sprite;
        _lockSpirtes[0] = transform.Find<Image>("Btn_unlock").sprite;
        _lockSpirtes[1] = transform.Find<Image>("Btn_lock").sprite;
        _btn.onClick.AddListener(OpenMail);
        _btn2.onClick.AddListener(OpenMail);
        // Toggles the lock on the server. Passing 2 to SetLockState after success picks its
        // non-class-1 branch, which redraws the lock sprite from the new is_lock.
        _btnLock.onClick.AddListener(() =>
        {
            if (Info.is_lock == 0)
            {
                // 加锁操作
                Uinfo.Instance.Mail.Lock(Info.mid, delegate
                {
                    Info.is_lock = 1;
                    SetLockState(2);
                    Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 27);
                });
            }
            else
            {
                // 解锁操作
                Uinfo.Instance.Mail.UnLock(Info.mid, delegate
                {
                    Info.is_lock = 0;
                    SetLockState(2);
                    Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 28);
                });
            }
        });
        // Every row receives this broadcast, and only the row whose mail matches mid hides its
        // read button and reward preview.
        EventCenter.Instance.MailPrizeGain.AddListener((mid) =>
        {
            if (mid == Info.mid)
            {
                _btn.gameObject.SetActive(false);
                SetPrizePreViewFalse();
            }
        });
        EventCenter.Instance.NewMailRead.AddListener(ReadMidMail);
    }

    public void Refresh(P_Mail info)
    {
        Info = info;
        var outTitle = Cfg.Mail.GetMailOutTitle(info.mtype, info.@params);
        _outTitle.text = outTitle;
        // For type 171 the params string is parsed as a JSON spy report, and the enemy's name is
        // inserted into the type's description format. Other types build the description from
        // params directly.
        if (info.mtype == 171)
        {
            var spyMail=LitJson.JsonMapper.ToObject<P_SpyMail>(info.@params);
            _outDesc.text = string.Format(Cfg.Mail.GetMailOutDesFormat(info.mtype),spyMail.enemy_info.uname);
        }
        else
        {
            _outDesc.text = Cfg.Mail.GetMailOutDesc(info.mtype, info.@params);
        }
        // The server timestamp is shown as month/day and hour:minute, for example "07/14 09:05".
        _time.text = TimeManager.ToServerDateTime(info.ts).ToString("MM/dd HH:mm", CultureInfo.CurrentCulture);
        SetReadState(info.isread != 0);
        SetLockState(info.GetMailClass());

        SetPrizePreView(info);

        ExposedUI.Expose(new S_MailListItem(_btn2, info.mtype));
    }
    /// <summary>
    /// Class 1 mail has no lock button and shows the read button only when it carries a prize. Any
    /// other class hides the read button and shows the lock button, with its sprite picked from
    /// is_lock.
    /// </summary>
    void SetLockState(int mailClass)//设置邮件为加锁状态
    {
        if (mailClass == 1)
        {
            _btnLock.gameObject.SetActive(false);

            _btn.gameObject.SetActive(Info.HasPrize());
            return;
        }
        else
        {
            _btn.gameObject.SetActive(false);
            _btnLock.gameObject.SetActive(true);
            if (Info.is_lock == 0)
            {
                _btnLock.image.sprite = _lockSpirtes[0];
                _btn.GetComponent<SoundTrigger>()._soundType = 28;
            }
            else
            {
                _btnLock.image.sprite = _lockSpirtes[1];
                _btn.GetComponent<SoundTrigger>()._soundType = 27;
            }
        }
    }
    public void SetReadState(bool isRead)
    {
        if(!isRead)
        {
            _mailRead.sprite = _icons[0];
            _outTitle.color = _colors[0];
        }
        else
        {
            _mailRead.sprite = _icons[1];
            _outTitle.color = _colors[1];
        }
    }

    public void SetPrizePreView(P_Mail info)
    {
        // The reward list is used when the mail has a prize, otherwise the battle_get list if that
        // is non-empty, otherwise nothing, which clears the preview.
        var items = new P_Item[0];

        if (info.HasPrize() )
        {
            items = GlobalUtils.ParseItem(info.reward);
        }
        else if(!string.IsNullOrEmpty(info.battle_get))
        {
            items = GlobalUtils.ParseItem(info.battle_get);
        }
        SetPrizePreView(items);
    }

    void SetPrizePreView(P_Item[] items)
    {
        _prizeItemList.Clear();

        // Items are sorted by display quality, highest first, with ties broken by higher id.
        IEnumerable<P_Item> itemList = items
            .OrderByDescending(item =>
            {
                var iff = ItemHelper.CreateItemForShow(item.id, item.count);
                return iff.GetQua();
            })
            .ThenByDescending(item => item.id);

        int cnt = 0;
        foreach (var item in itemList)
        {
            // Ids 1, 2, 3, 11 and 12 are skipped, and only the first six remaining items are
            // added. With eight eligible items, only the top six are shown.
            if (item.id != 1 && item.id != 2 && item.id != 3
                && item.id != 11 && item.id != 12)
            {
                if (cnt < 6)
                {
                    _prizeItemList.AddItem<_MailPrizeItem3>().Refresh(item);
                }
                ++cnt;
            }
        }
    }

    public void SetPrizePreViewFalse()
    {
        // Entries are hidden only when the mail has a reward string and isget is 1, meaning it was
        // claimed.
        if (!string.IsNullOrEmpty(Info.reward) && Info.isget == 1)
        {
            foreach (_MailPrizeItem3 item in _prizeItemList._listItems)
            {
                item.SetVisible(false);
            }
        }
    }

    void ReadMidMail(int mid)
    {
        if (mid != Info.mid)
            return;
        SetReadState(true);
    }

    void OpenMail()
    {
        // For unread mail the server is told first, and the success callback broadcasts
        // NewMailRead, which reaches this row's ReadMidMail as well as others. The dialog opens at
        // once without waiting for that callback.
        if (Info.isread == 0)
        {
            Uinfo.Instance.Mail.SetRead(Info.mid, delegate {
                EventCenter.Instance.NewMailRead.Broadcast(Info.mid);
                Info.isread = 1;
                SetPrizePreViewFalse();
            });
        }
        else
        {
            SetReadState(true);
        }
        // 打开邮件
        var dialog = DialogManager.Show<_D_Top_Email>();
        dialog.OnShow(Info);
    }

    public void SetIndex(int i)
    {
        // Puts "[i]" in front of the current title text. Each call adds another prefix, so call it
        // once after Refresh.
        _outTitle.text = string.Format("[{0}]{1}", i, _outTitle.text);
    }
}
