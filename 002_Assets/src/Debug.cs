/*
 * Stands in for UnityEngine.Debug with the same logging entry points, each marked Conditional on
 * LOG_ON. The compiler therefore drops every call, argument evaluation included, from builds where
 * that symbol is undefined. The bodies are empty, so calls that are kept still produce no output.
 */
using UnityEngine;
using System;
using System.Diagnostics;

/// <summary>
/// Declared in the global namespace, so for global-namespace code in the same assembly an
/// unqualified Debug resolves here ahead of the UnityEngine import.
/// </summary>
internal class Debug
{
    [Conditional("LOG_ON")]
    public static void Log(object message)
    {

    }


    [Conditional("LOG_ON")]
    public static void Log(object message, UnityEngine.Object context)
    {

    }

    [Conditional("LOG_ON")]
    public static void LogError(object message)
    {

    }

    [Conditional("LOG_ON")]
    public static void LogError(object message, UnityEngine.Object context)
    {

    }

    [Conditional("LOG_ON")]
    public static void LogErrorFormat(object message, params object[] args)
    {

    }

    [Conditional("LOG_ON")]
    public static void LogException(Exception exception)
    {
    }

    [Conditional("LOG_ON")]
    public static void LogException(Exception exception, UnityEngine.Object context)
    {

    }

    [Conditional("LOG_ON")]
    public static void LogWarning(object message)
    {

    }

    [Conditional("LOG_ON")]
    public static void LogWarning(object message, UnityEngine.Object context)
    {

    }


    [Conditional("LOG_ON")]
    public static void LogFormat(string format, params object[] args)
    {
    }

    [Conditional("LOG_ON")]
    public static void LogWarningFormat(string format, params object[] args)
    {

    }

    [Conditional("LOG_ON")]
    public static void ClearDeveloperConsole()
    {

    }

    /// <summary>
    /// Unlike the other members it has no Conditional attribute, so its calls stay in every build.
    /// </summary>
    public static void Assert(bool b, string msg = "")
    {
        if (!(string.IsNullOrEmpty(msg)))
        {
        }
    }
}
