/*
 * Caches the player's mailbox, with the mail list in Info and unread and total counters in
 * MetaInfo, and keeps both in step with server calls and new-mail pushes. Refresh fills both from
 * two separate requests. Most other methods find a mail in Info by mid after the server confirms,
 * then patch that entry or the counters in place. The mail class from Cfg.Mail picks the counter:
 * class 1 uses sys_unread and any other class report_unread. Per-mail operations read Info and
 * MetaInfo directly, so Refresh needs to have completed first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class MailInfo : DataModel
{
    public List<P_Mail> Info { get; private set; }
    public P_MailMeta MetaInfo { get; private set; }

    public override void OnCreate()
    {
        // Handles push opcode 2013, a single new mail; it is ignored until Info has been loaded.
        EventCenter.Instance.Push.AddListener(
            delegate (int opcode, string jsonString)
            {
                if (opcode != 2013)
                    return;
                var mail = LitJson.JsonMapper.ToObject<P_Mail>(jsonString);
                mail.OnToObject();
                if (Info != null)
                {
                    for (int i = Info.Count, j = 0; j < i; j++)
                    {
                        if (Info[j].mid == mail.mid)
                        {
                            // A mid already in the list throws instead of inserting a duplicate.
                            throw new Exception("The new mail has existed! mid = " + mail.mid);
                        }
                    }
                    if (mail.GetMailClass() == 1)
                    {
                        MetaInfo.sys_unread++;
                    }
                    else
                    {
                        MetaInfo.report_unread++;
                    }
                    // Inserted at index 0 so the newest mail comes first, then NewMail is
                    // broadcast with it.
                    Info.Insert(0, mail);
                    EventCenter.Instance.NewMail.Broadcast(mail);
                }
            });
    }

    public void Refresh(System.Action callback)
    {
        // A null meta reply is replaced by an empty P_MailMeta so the counters can be adjusted
        // later.
        Rpc.SendWithTouchBlocking<P_MailMeta>("getUserMailInfo", null, delegate (P_MailMeta data)
            {
                MetaInfo = data;
                if (MetaInfo == null)
                {
                    MetaInfo = new P_MailMeta();
                }
            });
        // callback is attached only to this second request, not to the meta request above.
        Rpc.SendWithTouchBlocking<List<P_Mail>>("getAllMails", null, delegate (List<P_Mail> data)
        {
            Info = data;
            if (callback != null)
            {
                callback();
            }
        });
    }

    public void RefreshNext(System.Action callback)
    {
        int startpos = 0;
        int size = 0;
        Rpc.SendWithTouchBlocking<List<P_Mail>>("getMailsByStartEnd", Json.ToJsonString(startpos, size), delegate(List<P_Mail> data)
        {
            Info = data;
            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// 设置邮件属性
    /// </summary>
    public void SetRead(int mid, System.Action callback)
    {
        // Looked up before sending, so an unknown mid throws without a server call; the same
        // object is updated when the reply arrives.
        var m = FindMailByMid(mid);
        if (m == null)
        {
            throw new Exception("Can't find the mail to set read, mid = " + mid);
        }
        Rpc.SendWithTouchBlocking<P_None>("readMail", Json.ToJsonString(mid), delegate(P_None data)
        {
            m.isread = 1;

            // Class 1 decrements sys_unread, any other class report_unread.
            int mClass = Cfg.Mail.GetMailClass(m.mtype);
            if (mClass == 1)
            {
                MetaInfo.sys_unread--;
            }
            else
            {
                MetaInfo.report_unread--;
            }

            if (callback != null)
            {
                callback();
            }
        });
    }

    private P_Mail FindMailByMid(int mid)
    {
        return Info.FirstOrDefault(v => v.mid == mid);
    }

    /// <summary>
    /// With a cached detail d, callback gets it at once; otherwise the detail is fetched and stored
    /// on the cached mail. If d is null and mid is not in Info, nothing is sent and callback is not
    /// called.
    /// </summary>
    private void GetMailDetail2(int mid, P_MailDetail d, Action<P_MailDetail> callback)
    {
        if (d != null)
        {
            callback(d);
        }
        else
        {
            if (FindMailByMid(mid) != null)
            {
                Rpc.SendWithTouchBlocking<P_MailDetail>("getMailDetail", Json.ToJsonString(mid), delegate(P_MailDetail data)
                {
                    FindMailByMid(mid).MailDetail = data;
                    if (callback != null)
                    {
                        callback(data);
                    }
                });
            }
        }
    }

    public void GetMailDetail(int mid, Action<P_MailDetail> callback)
    {
        if (FindMailByMid(mid) != null)
        {
            // MailDetail is null until fetched, in which case GetMailDetail2 requests it.
            var mailDetail = FindMailByMid(mid).MailDetail;
            GetMailDetail2(mid, mailDetail, callback);
        }
        else
        {
            // A mail outside the cached list is fetched with a non-blocking call, and
            // GetMailDetail2 hands a non-null reply straight to callback.
            Rpc.Send<P_MailDetail>("getMailDetail", Json.ToJsonString(mid), delegate(P_MailDetail mailDetail)
            {
                GetMailDetail2(mid, mailDetail, callback);
            });
        }
    }

    public void Lock(int mid, System.Action callback)
    {
        Rpc.SendWithTouchBlocking<P_None>("lockMail", Json.ToJsonString(mid), delegate(P_None data)
        {
            // The lock flag changes only after the server confirms; UnLock below mirrors this with
            // 0.
            FindMailByMid(mid).is_lock = 1;
            if (callback != null)
            {
                callback();
            }
        });
    }
    public void UnLock(int mid, System.Action callback)
    {
        Rpc.SendWithTouchBlocking<P_None>("unlockMail", Json.ToJsonString(mid), delegate(P_None data)
        {
            FindMailByMid(mid).is_lock = 0;
            if (callback != null)
            {
                callback();
            }
        });
    }

    public void GainPrize(int mid, System.Action callback)
    {
        Rpc.SendWithTouchBlocking<P_MailReward>("getMailReward", Json.ToJsonString(mid), delegate(P_MailReward data)
        {
            // Items are added locally and shown, then the mail is marked collected and
            // MailPrizeGain is broadcast with its mid.
            Uinfo.Instance.AddItem(data.get_items, true, false);
            MessageManager.ShowRewards(data.get_items);
            FindMailByMid(mid).isget = 1;
            EventCenter.Instance.MailPrizeGain.Broadcast(mid);
            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// 删除参数类型的邮件
    /// </summary>
    public void DeleteAll(int mailClass, System.Action<int> callback)
    {
        // 从服务器删除数据
        Rpc.SendWithTouchBlocking<P_None>("delAllMail", Json.ToJsonString(mailClass), delegate (P_None data)
        {
            // 从本地删除数据
            int count = 0;
            // Iterates backward so RemoveAt does not shift entries not yet visited.
            for (int i = Info.Count - 1; i > -1; i--)
            {
                var item = Info[i];
                // Only read, unlocked mails of the given class with no prize are removed locally,
                // and each one lowers total. callback receives the number removed locally.
                if (item.isread != 0 && item.is_lock != 1 && !item.HasPrize() && Cfg.Mail.GetMailClass(item.mtype) == mailClass)
                {
                    Info.RemoveAt(i);
                    MetaInfo.total--;
                    count++;
                }
            }
            if (callback != null)
            {
                callback(count);
            }
        });
    }

    public void DeleteOne(P_Mail info, System.Action<int> callback)
    {
        Rpc.SendWithTouchBlocking<P_None>("delMail", Json.ToJsonString(info.mid), delegate(P_None data)
        {
            // Removes by reference, so info must be the object held in Info; callback always
            // receives 1.
            Info.Remove(info);
            MetaInfo.total--;
            if (callback != null)
            {
                callback(1);
            }
        });
    }

    /// <summary>
    /// 设置参数类型的邮件为已读
    /// </summary>
    public void ReadAll(int mailClass, System.Action callback)
    {
        Rpc.SendWithTouchBlocking<P_None>("readAllMail", Json.ToJsonString(mailClass), delegate(P_None data)
        {
            // Class 1 zeroes sys_unread, any other class report_unread, then every cached mail of
            // that class is flagged read.
            if (mailClass == 1)
            {
                MetaInfo.sys_unread = 0;
            } else {
                MetaInfo.report_unread = 0;
            }
            for (int i = Info.Count, j = 0; j < i; j++)
            {
                var item = Info[j];
                if (Cfg.Mail.GetMailClass(item.mtype) == mailClass)
                {
                    Info[j].isread = 1;
                }
            }
            if (callback != null)
            {
                callback();
            }
        });
    }

    public bool HasAllMailsRead(int mailClass)
    {
        // && binds tighter than ||, so this means (class 1 and no system unread) or (class 2 and
        // no report unread); any other class returns false.
        return mailClass == 1 && MetaInfo.sys_unread == 0 || mailClass == 2 && MetaInfo.report_unread == 0;
    }
}
