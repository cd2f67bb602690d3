/*
 * Runs the confirm-then-share flow for its subclasses. ShareOnClick shows a free confirm while
 * count is below max_count. Otherwise it shows a paid confirm, whose yes path passes a cost check
 * of _shareNeedKr before calling ShareInfo. Subclasses set the counters and _shareInfo, and
 * override ShareInfo to send the request.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq.Expressions;

public class InfoForShare {

    public int count; //今日已分享次数
    public int max_count;//分享上限次数
    public int _shareNeedKr; //上限后每次分享需消耗元宝
    public string _freeShare;
    public string _spendKr;
    public string _shareInfo;

    public InfoForShare()
    {
        _shareNeedKr = 5;
        _spendKr = string.Format(Lang.Get("本日免费分享次数用尽，继续分享需消耗{0}x{1}"), Lang.Get("氪晶"), _shareNeedKr);

    }
    public void ShareOnClick(params object[] objs)
    {
        // Rebuilt on each click so the remaining count is current; for example, max_count 3 and
        // count 1 shows 2.
        _freeShare = string.Format(Lang.Get("是否将该{0}分享到聊天频道？您今日还可分享{1}次"), _shareInfo, max_count - count);
        if (count >= max_count)
        {
            _AlertYesNo alert = Alert.YesNo(_spendKr, _shareNeedKr, 27);
            alert.SetYesCallback(() =>
            {
                SharePrompt(objs);
                alert.Close();
            });
            return;
        }
        _AlertYesNo freeAlert = Alert.YesNo(_freeShare);
        freeAlert.SetYesCallback(() =>
        {
            ShareInfo(objs);
            freeAlert.Close();
        });
    }

    private void SharePrompt(params object[] objs)
    {
        int num = _shareNeedKr;
        if (new ItemGold(num).CheckWithFalseHandle())
        {
            ShareInfo(objs);
        }
    }

    protected virtual void ShareInfo(params object[] objs)
    {

    }

}
