/*
 * Shares a battle log. The counter starts from the daily share_battle_log_count and the free limit
 * is 3. The P_MsgShareCount reply updates that count and deducts the returned gold.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq.Expressions;


public class ShareBattleMailInfo : InfoForShare
{
    public ShareBattleMailInfo()
    {
        count = Uinfo.Instance.DailyAction.Info.share_battle_log_count;
        max_count = 3;
        _shareInfo = Lang.Get("战斗信息");

    }
    protected override void ShareInfo(params object[] objs)
    {
        Rpc.Send<P_MsgShareCount>("shareBattleLog", Json.ToJsonString(objs), delegate (P_MsgShareCount data)
        {
            MessageManager.Show(Lang.Get("分享成功"));
            Uinfo.Instance.DailyAction.Info.share_battle_log_count = data.count;
            // Negated because the reply carries the amount spent.
            Uinfo.Instance.Player.AddGold(-data.gold);
        });
    }
}

class P_MsgShareCount
{
    public int gold { get; set; }
    public int count { get; set; }
}
