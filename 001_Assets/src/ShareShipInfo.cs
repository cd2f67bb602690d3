/*
 * Shares ship information through the shareShip call, starting from the daily share_ship_count
 * with a free limit of 3. It then adopts the server's count and subtracts the gold the server
 * reports.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq.Expressions;

public class ShareShipInfo : InfoForShare
{
    public ShareShipInfo()
    {
        count = Uinfo.Instance.DailyAction.Info.share_ship_count;
        max_count = 3;
        _shareInfo = Lang.Get("战舰信息");
    }
    protected override void ShareInfo(params object[] objs)
    {
        Rpc.Send<P_MsgShareCount>("shareShip", Json.ToJsonString(objs), delegate (P_MsgShareCount data)
        {
            MessageManager.Show(Lang.Get("分享成功"));
            Uinfo.Instance.DailyAction.Info.share_ship_count = data.count;
            Uinfo.Instance.Player.AddGold(-data.gold);
        });
    }

}
