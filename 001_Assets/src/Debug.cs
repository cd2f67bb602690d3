/*
 * Provides a Debug class whose logging methods all have empty bodies, so any call to them does
 * nothing.
 */
using System;

internal class Debug
{
    /// <summary>
    /// With Conditional("LOG_ON"), calls to this and every other method carrying the attribute,
    /// including evaluation of their arguments, are dropped from builds that do not define LOG_ON.
    /// With the symbol defined they run, but still do nothing.
    /// </summary>
    [System.Diagnostics.Conditional("LOG_ON")]
    public static void Log(object message)
    {
    }

    [System.Diagnostics.Conditional("LOG_ON")]
    public static void Log(object message, UnityEngine.Object context)
    {
    }

    [System.Diagnostics.Conditional("LOG_ON")]
    public static void LogError(object message)
    {
    }

    [System.Diagnostics.Conditional("LOG_ON")]
    public static void LogError(object message, UnityEngine.Object context)
    {
    }

    [System.Diagnostics.Conditional("LOG_ON")]
    public static void LogErrorFormat(object message, params object[] args)
    {
    }

    [System.Diagnostics.Conditional("LOG_ON")]
    public static void LogException(Exception exception)
    {
    }

    [System.Diagnostics.Conditional("LOG_ON")]
    public static void LogException(Exception exception, UnityEngine.Object context)
    {
    }

    [System.Diagnostics.Conditional("LOG_ON")]
    public static void LogWarning(object message)
    {
    }

    [System.Diagnostics.Conditional("LOG_ON")]
    public static void LogWarning(object message, UnityEngine.Object context)
    {
    }

    [System.Diagnostics.Conditional("LOG_ON")]
    public static void LogFormat(string format, params object[] args)
    {
    }

    [System.Diagnostics.Conditional("LOG_ON")]
    public static void LogWarningFormat(string format, params object[] args)
    {
    }

    [System.Diagnostics.Conditional("LOG_ON")]
    public static void ClearDeveloperConsole()
    {
    }

    /// <summary>
    /// Assert has no Conditional attribute, so its calls and argument expressions always run, while
    /// the method itself does nothing.
    /// </summary>
    public static void Assert(bool b, string msg = "")
    {
    }
}
