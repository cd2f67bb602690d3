using System;
using UnityEngine;

/// <summary>
/// The game version "a.b.c": the origin version shipped with the package, raised by hot updates and
/// kept in PlayerPrefs. Also tells a first or cover install from the version installed last time,
/// and asks the update server for a newer version.
/// </summary>
public static class _VersionManager
{
    private const string OriginVersion = "1.0.0";
    private const string KeyVersion = "version";
    private const string KeyInstalledVersion = "installedVersion";

    private static bool _firstInstall;
    private static bool _coverInstall;

    /// <summary>
    /// Reads the origin version of the last launch once, then records this package's; a package of
    /// another origin version drops the hot-fix version.
    /// </summary>
    static _VersionManager()
    {
        _firstInstall = !PlayerPrefs.HasKey(KeyInstalledVersion);
        _coverInstall = !_firstInstall && PlayerPrefs.GetString(KeyInstalledVersion) != OriginVersion;
        if (_firstInstall || _coverInstall)
        {
            ResetVersion();
        }
        PlayerPrefs.SetString(KeyInstalledVersion, OriginVersion);
    }

    public static string GetOriginVersion()
    {
        return OriginVersion;
    }

    public static string GetVersion()
    {
        return PlayerPrefs.GetString(KeyVersion, OriginVersion);
    }

    public static void SetVersion(string version)
    {
        PlayerPrefs.SetString(KeyVersion, version);
    }

    public static void ResetVersion()
    {
        SetVersion(OriginVersion);
    }

    public static bool IsFirstInstall()
    {
        return _firstInstall;
    }

    public static bool IsCoverInstall()
    {
        return _coverInstall;
    }

    /// <summary>
    /// Checks for an update and shows an alert if it fails.
    /// </summary>
    public static void CheckUpdate()
    {
        Check((error, isForce) =>
        {
            if (!string.IsNullOrEmpty(error))
            {
                Alert.Ok(error);
            }
        });
    }

    /// <summary>
    /// Asks the update server; callback gets (error, isForce), error null when the game is up to
    /// date or the update finished. A file list in the answer goes to HotUpdateManager.
    /// </summary>
    public static void Check(Action<string, bool> callback)
    {
        _JDHttp.Instance.Send(null, Config.GetServerUpdateUrl(), (text, error) =>
        {
            if (error != null)
            {
                callback(error, false);
                return;
            }
            P_UpdateData data;
            try
            {
                data = JsonUtility.FromJson<P_UpdateData>(text);
            }
            catch (Exception e)
            {
                callback("check update: json parse failed: " + e.Message, false);
                return;
            }
            if (data == null || string.IsNullOrEmpty(data.data))
            {
                callback(null, false);
                return;
            }
            HotUpdateManager.Instance.HotUpdate(data, callback);
        });
    }
}
