/*
 * Fetches the server list over HTTP and passes the parsed result to one pending callback. On a
 * transport error it offers a retry, which repeats the request with the same callback, or quits
 * the application.
 */
using System;
using UnityEngine;

public class ServerList
{
    private static Action<P_ServerList> _callBack;

    private static void OnData(string response, string errorMsg)
    {
        if (errorMsg != null)
        {
            var alert = Alert.YesNo(Lang.Get("获取服务列表失败: ") + errorMsg);
            alert.SetYesButonText(Lang.Get("重试"));
            alert.SetNoButonText(Lang.Get("取消"));
            alert.SetYesCallback(() => { ServerList.Get(_callBack);alert.Close(); });
            alert.SetNoCallback(Application.Quit);
            return;
        }
        P_ServerList data = null;
        try
        {
            data = JsonUtility.FromJson<P_ServerList>(response);
        }
        catch (Exception e)
        {
            string errorInfo = Lang.Get("获取服务器列表失败: json 解析失败");
            Alert.Ok(errorInfo);
        }

        // A JSON parse failure leaves data null, so the callback is skipped but still cleared
        // below.
        if (_callBack != null && data != null)
        {
            _callBack(data);
        }
        _callBack = null;

    }

    public static void Get(Action<P_ServerList> callBack)
    {
        // Only one callback is held, so a second Get before the reply replaces the first.
        _callBack = callBack;
        var url = Config.GetServerListUrl();
        _JDHttp.Instance.Send(Lang.Get("正在获取服务器列表..."), url, OnData);
    }

}
