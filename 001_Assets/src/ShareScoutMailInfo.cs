/*
 * Shares a spy mail, starting from the daily share_spy_count with a free limit of 3. On the
 * shareSpyMail reply it stores the server's count and subtracts the returned gold.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq.Expressions;

public class ShareScoutMailInfo : InfoForShare
{
    public ShareScoutMailInfo()
    {
        count = Uinfo.Instance.DailyAction.Info.share_spy_count;
        max_count = 3;
        _shareInfo = Lang.Get("侦察信息");
    }
    protected override void ShareInfo(params object[] objs)
    {
        Rpc.Send<P_MsgShareCount>("shareSpyMail", Json.ToJsonString(objs), delegate (P_MsgShareCount data)
        {
            MessageManager.Show(Lang.Get("分享成功"));
            Uinfo.Instance.DailyAction.Info.share_spy_count = data.count;
            Uinfo.Instance.Player.AddGold(-data.gold);

        });
    }
}
