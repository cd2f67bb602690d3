/*
 * Turns exceptions and failed asserts reported through Unity's log callback into one on-screen
 * error alert. The alert carries version, uid, server, time, platform and channel details,
 * together with the message and a shortened stack trace. Init may be called repeatedly: each call
 * closes any open alert and replaces the info providers and quit handler. The log callback is
 * subscribed only on the first call.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;

public class JDDefaultExceptionHandle
{
    static bool _hasInited;
    static _AlertError _alert;

    static IPlatform _platform;
    static Func<string> _getServerInfo;
    static Func<string> _getVersion;
    static Func<string> _getUid;

    static Action _handler;
    public static void Init(Action handler, IPlatform platform, Func<string> getServerInfo, Func<string> getVersion, Func<string>getUid)
    {
        Clear();
        _getServerInfo = getServerInfo;
        _getVersion = getVersion;
        _getUid = getUid;
        _handler = handler;
        _platform = platform;

        if (_hasInited)
        {
            return;
        }
        Application.logMessageReceived += ApplicationOnLogMessageReceived;
        _hasInited = true;
    }

    /// <summary>
    /// Closes and forgets the open alert, if any; Init calls this before storing new providers.
    /// </summary>
    public static void Clear()
    {
        if (_alert)
        {
            _alert.Close();
            _alert = null;
        }
    }

    static void ApplicationOnLogMessageReceived(string condition, string stackTrace, LogType type)
    {
        // While an alert is open, further exceptions are ignored; the button callback set in
        // ShowAlert clears _alert so the next one can show.
        if(_alert)
        {
            return;
        }

        if (type == LogType.Exception || type == LogType.Assert)
        {
            ShowAlert(condition, stackTrace);
        }
    }

    internal static void ShowAlert(string condition, string stackTrace)
    {
        // The greedy match stays within one line, so "at X () in /p/Assets/Scripts/UI/A.cs:10"
        // becomes "at UI/A.cs:10".
        stackTrace = Regex.Replace(stackTrace, "at .*Scripts/", "at ");
        stackTrace = stackTrace.Replace("\n", "\n\n");

        // Each provider that was not given leaves its value as the text "null".
        string version = "null";
        if(_getVersion != null)
        {
            version = _getVersion();
        }

        string server = "null";
        if(_getServerInfo != null)
        {
            server = _getServerInfo();
        }

        string uid = "null";
        if(_getUid != null)
        {
            uid = _getUid();
        }

        string platformName = "null";
        string channelName = "null";
        if(_platform != null)
        {
            platformName = _platform.getPlatformName();
            channelName = _platform.GetChannel();
        }

        string dt = DateTime.Now.ToString();
        string v = string.Format("Version={0}, Uid={1}, Server={2}, Time={3}, Platform={4}, channel={5}]\n\n"
            , version, uid, server, dt, platformName, channelName);

        v = v+ condition + "\n\n" + stackTrace;
        var alert = Alert.Error(v);
        alert.SetButtonClickCallback(() =>
        {
            _alert = null;
        });
        // The yes button shows 退出游戏 (quit game) passed through Lang.Get, and it runs the Init
        // handler when one was supplied.
        alert.SetYesButonText(Lang.Get("退出游戏"));
        if(_handler != null)
        {
            alert.SetYesCallback(_handler);
        }
        alert.AlertText.fontSize = 20;
        alert.AlertText.alignment = TextAnchor.UpperLeft;
        _alert = alert;
    }
}
