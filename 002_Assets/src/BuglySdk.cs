/*
 * Configures the Bugly crash reporter once per run with the platform channel and game version,
 * then offers thin wrappers that tag reports with a user id and report caught exceptions.
 */
using System;
using UnityEngine;

public class BuglySDK
{

    private static bool _hasInited = false;
    private const string AppID = "YOUR_BUGLY_APP_ID";

    public static void Init()
    {
        if (_hasInited)
        {
            return;
        }

        BuglyAgent.ConfigDefault(PlatformSdk.GetInstance().GetChannel(), _VersionManager.GetVersion(), null, 0);
        BuglyAgent.ConfigDebugMode(false);
        BuglyAgent.InitWithAppId(AppID);
        BuglyAgent.ConfigAutoReportLogLevel(LogSeverity.LogAssert);
        //游戏退出前Bugly插件不会自动退出App,App.Quit时会挂起闪退界面
        BuglyAgent.ConfigAutoQuitApplication(false);
        BuglyAgent.EnableExceptionHandler();

        // Set only after every configuration call, so if one of them throws, a later Init call
        // runs the whole sequence again.
        _hasInited = true;
    }

    public static void SetUid(string uid)
    {
        BuglyAgent.SetUserId(uid);
    }

    public static void ReportException(Exception exception, string message)
    {
        BuglyAgent.ReportException(exception, message);
    }

}
