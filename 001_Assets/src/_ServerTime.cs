/*
 * Shows the server clock as hours and minutes, refreshed every second from
 * TimeManager.ServerDateTime, on an object that also gets BelowDialogVisibility attached in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class _ServerTime : JDBehaviour
{
    Text _textServerTime;

    public override void Awake()
    {
        BelowDialogVisibility.Create(gameObject);

        _textServerTime = transform.Find<Text>("Text_ServerTime", true);

        _textServerTime.gameObject.SetActive(true);
        TimeManager.Instance.TimePassSecond += (longtime) =>
        {
            System.DateTime time = TimeManager.ServerDateTime;
            // D2 pads to two digits, so 9:05 shows as 09:05.
            string hour1 = string.Format("{0:D2}", time.Hour);
            string hour2 = string.Format("{0:D2}", time.Minute);
            _textServerTime.text = string.Format(Lang.Get("服务器时间 {0}:{1}"), hour1, hour2);
        };
    }

    private void CheckVisible()
    {

    }
}
