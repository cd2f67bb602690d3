// Stand-in for the Bugly crash-report plug-in (BuglyAgent), written from this project's calls:
// nothing is sent; reports are written to the log through UnityEngine.Debug.
using System;
using UnityEngine;

public enum LogSeverity { LogAssert }

public static class BuglyAgent
{
    static string s_appId, s_channel, s_version, s_user;

    public static void ConfigDefault(string channel, string version, string user, long delay) { s_channel = channel; s_version = version; s_user = user; }
    public static void ConfigDebugMode(bool enable) { }
    public static void ConfigAutoReportLogLevel(LogSeverity level) { }
    public static void ConfigAutoQuitApplication(bool autoQuit) { }
    public static void InitWithAppId(string appId) => s_appId = appId;
    /// <summary>
    /// This is empty here, so uncaught exceptions are never captured. The real agent hooks Unity's
    /// log and unhandled-exception handlers to report them.
    /// </summary>
    public static void EnableExceptionHandler() { }
    public static void SetUserId(string userId) => s_user = userId;

    public static void ReportException(Exception e, string message) =>
        ReportException(e?.GetType().Name, message + (e == null ? "" : ": " + e.Message), e?.StackTrace);
    public static void ReportException(string name, string message, string stackTrace) =>
        Debug.LogWarning("[Bugly] report (app " + s_appId + ", channel " + s_channel + ", version " + s_version + ", user " + s_user + "): "
            + name + " - " + message + (string.IsNullOrEmpty(stackTrace) ? "" : "\n" + stackTrace));
}
