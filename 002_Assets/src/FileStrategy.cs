/*
 * Resolves the app's read-only and writable storage paths and seeds the writable side from the
 * read-only side. FindOrCopyDB and LoadDll copy a file from the streaming assets folder into the
 * persistent data folder once, then work from that copy.
 */
using System;
using System.IO;
using UnityEngine;

public static class FileStrategy
{
    #region Dir

    public const string AssetBundleExtName = ".unity3d";

    /// <summary>
    /// 热更文件列表, dll & macro
    /// </summary>
    public const string HotFixListFile = "_files.txt";

    public static string WritableDir
    {
        get { return Application.persistentDataPath; }
    }

    public static string ReadOnlyDir
    {
        get { return Application.streamingAssetsPath; }
    }

    public static string StreamAssetBundleZipPath
    {
        get
        {
            return ReadOnlyDir + "/AssetBundle.zip";
        }
    }

    public static string WritableAssetBundleDir
    {
        get
        {
            return WritableDir + "/AssetBundle";
        }
    }

    public static string HotFixDll
    {
        get { return "Assembly-CSharp"; }
    }

    /// <summary>
    /// 若不存在则从 ReadOnly copy 一份
    /// </summary>
    public static string FindOrCopyDB(string dbName)
    {
        // The copy happens only when the writable file is missing. A file already there is kept
        // and returned as is, even if the read-only source differs.
        var fromPath = ReadOnlyDir + "/" + dbName;
        var toPath = WritableDir + "/" + dbName;

        var copyPath = fromPath;

        if (!File.Exists(toPath))
        {
            // A path holding a scheme separator cannot go through File.Copy, so it is fetched with
            // WWW, spinning until the download ends and blocking the caller.
            if (copyPath.Contains("://"))
            {
                var www = new WWW(copyPath);
                while (!www.isDone) { }
                File.WriteAllBytes(toPath, www.bytes);
            }
            else
            {
                File.Copy(copyPath, toPath);
            }
        }

        return toPath;
    }

    public static byte[] LoadDll()
    {
        var fromPath = ReadOnlyDir + "/" + HotFixDll + ".dll";
        var toPath = WritableDir + "/" + HotFixDll + ".dll";

        if (!File.Exists(toPath))
        {
            if (fromPath.Contains("://"))
            {
                var www = new WWW(fromPath);

                while (!www.isDone) { }

                File.WriteAllBytes(toPath, www.bytes);
            }
            else
            {
                File.Copy(fromPath, toPath);
            }
        }

        // Bytes come from the writable copy, so a dll already placed there wins over the one in
        // streaming assets.
        return File.ReadAllBytes(toPath);
    }

    #endregion Dir
}
