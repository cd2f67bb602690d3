/*
 * Checks a server file list against the local one and downloads the files that changed. The local
 * list is the copy in the writable directory, or the bundled copy if none exists there. Files that
 * are new or whose MD5 differs become patches. The user confirms in a yes/no dialog, and the
 * patches are then fetched one at a time through a downloader prefab. Each file is checked to stay
 * inside the writable directory, verified by MD5 and written to disk. The new version and the
 * merged list are saved only after every file succeeds, and the caller's callback always receives
 * the force flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class HotUpdateManager
{
    /// <summary>
    /// Created on the first read of Instance; nothing else here assigns it.
    /// </summary>
    private static HotUpdateManager _instance;

    public static HotUpdateManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new HotUpdateManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The per-file callback returns true to fetch the next file and false to stop. Every failure
    /// reports its message and returns false, so onAllFinish gets at most one error. The last index
    /// reports null for success. The files, sizes and md5s arrays must be parallel, because the
    /// downloader's index is used to look up all three.
    /// </summary>
    private void DoDownload(string urlRoot, string[] files, int[] sizes, string[] md5s, Action<string> onAllFinish)
    {
        var go = GameObject.Instantiate(JDResources.Load<GameObject>("pfb_Downloader"));
        var dw = go.GetComponent<_Downloader>();
        dw.Download(urlRoot, files, sizes, (index, r) =>
        {
            if (r.Error != null)
            {
                var msg = string.Format("download patch[{2}] fail\n url = {0}\n http error = {1} ", r.Url, r.Error, index);
                if (onAllFinish != null)
                {
                    onAllFinish(msg);
                }
                return false;
            }
            // The relative path comes straight from the server list and is appended to the
            // writable directory.
            var relativePath = files[index];
            var filePath = FileStrategy.WritableDir+"/"+relativePath;
            // Containment is checked first, so a path such as "../x" is rejected before hashing or
            // writing. The MD5 is checked next and the file is written last. CreateHotFixFile
            // returns null on success, so a null errMsg means all three steps passed.
            var errMsg = IsInsideDir(FileStrategy.WritableDir, filePath)
                ? (IsMd5Match(r.Data, md5s[index])
                    ? CreateHotFixFile(filePath, r.Data)
                    : string.Format("md5 mismatch patch[{0}]: {1}", index, relativePath))
                : string.Format("invalid patch path[{0}]: {1}", index, relativePath);
            if (errMsg != null)
            {
                if (onAllFinish != null)
                {
                    onAllFinish(errMsg);
                }
                return false;
            }
            // At the last index the file has already been verified and written, so success is
            // reported and the loop ends.
            if (index >= files.Length - 1)
            {
                if (onAllFinish != null)
                {
                    onAllFinish(null);
                }
                return false;
            }
            return true;
        });
    }

    /// <summary>
    /// BitConverter yields dash-separated uppercase hex pairs such as "0A-1B-…". Stripping the
    /// dashes leaves 32 hex characters, and the comparison ignores case so lowercase list entries
    /// still match.
    /// </summary>
    private static bool IsMd5Match(byte[] bytes, string md5)
    {
        using (var hasher = MD5.Create())
        {
            var hash = BitConverter.ToString(hasher.ComputeHash(bytes)).Replace("-", "");
            return string.Equals(hash, md5, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// A "/" is appended to the base before resolving, so a base of "/d/w" gives the root "/d/w/",
    /// and "/d/wx/a" is not treated as inside it. The length test rejects the root itself. Any
    /// exception from resolving a path counts as outside.
    /// </summary>
    private static bool IsInsideDir(string baseDir, string path)
    {
        try
        {
            var root = Path.GetFullPath(baseDir + "/");
            var full = Path.GetFullPath(path);
            return full.Length > root.Length && full.StartsWith(root, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Returns null on success or the exception text on failure. An existing file is opened for
    /// writing, then SetLength cuts off any leftover tail. For example, writing 60 bytes over a
    /// 100-byte file would otherwise keep 40 stale bytes.
    /// </summary>
    private static string CreateHotFixFile(string path, byte[] bytes)
    {
        try
        {
            var fileInfo = new FileInfo(path);
            FileStream fs;
            if (fileInfo.Exists)
            {
                fs = fileInfo.OpenWrite();
            }
            else
            {
                var dir = Path.GetDirectoryName(path);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                fs = fileInfo.Create();
            }
            fs.Write(bytes, 0, bytes.Length);
            fs.SetLength(bytes.Length);
            fs.Close();
        }
        catch (Exception e)
        {
            return e.ToString();
        }
        return null;
    }

    /// <summary>
    /// Merges the new list into the old dictionary. Entries whose MD5 is unchanged are skipped.
    /// Changed entries replace the old ones, and new entries are added; only these are returned as
    /// patches. Paths that appear only in the old list stay in mergedList, so the saved list keeps
    /// describing every file on disk.
    /// </summary>
    private static List<HotfixMetaInfo> GetUpdateList(string newListData, out string mergedList)
    {
        var updateList = HotfixMetaInfo.ToList(newListData);
        var fileList = GetOldList();
        var patches = new List<HotfixMetaInfo>(32);
        foreach (var info in updateList)
        {
            HotfixMetaInfo prev;
            if (fileList.TryGetValue(info.Path, out prev))
            {
                if (info.Md5 == prev.Md5)
                {
                    continue;
                }
                fileList[info.Path] = info;
            }
            else
            {
                fileList.Add(info.Path, info);
            }
            patches.Add(info);
        }
        mergedList = HotfixMetaInfo.ToString(fileList);
        return patches;
    }

    /// <summary>
    /// The writable copy is the list saved by an earlier successful update, so it takes precedence
    /// over the bundled streaming-assets copy.
    /// </summary>
    private static Dictionary<string, HotfixMetaInfo> GetOldList()
    {
        string content;
        var wPath = FileStrategy.WritableDir + "/_files.txt";
        var sPath = "_files.txt";
        if (File.Exists(wPath))
        {
            content = File.ReadAllText(wPath);
        }
        else
        {
            content = GLobal.LoadFileTextFromStreamingAssets(sPath, true);
        }
        return HotfixMetaInfo.ToDictionary(content);
    }

    /// <summary>
    /// If there are no patches, the callback fires at once with null and no dialog is shown.
    /// Otherwise Yes closes the box and starts the download, and No reports "user cancel". The
    /// force flag from the server is passed along on every outcome.
    /// </summary>
    public void HotUpdate(P_UpdateData data, Action<string, bool> onUpdateFinish)
    {
        var isForce = data.force == 1;
        string mergedFileList;
        var patches = GetUpdateList(data.data, out mergedFileList);
        if (patches.Count == 0)
        {
            onUpdateFinish(null, isForce);
            return;
        }
        // The sum of the listed sizes, shown in the dialog as a byte count.
        var totalBytes = 0;
        foreach (HotfixMetaInfo info in patches)
        {
            totalBytes += info.Size;
        }
        var msgBox = Alert.YesNo(string.Format(Lang.Get("发现新版本: {0}\n更新包数量: {1}\n更新包大小: {2}B"), data.newver, patches.Count, GLobal.NumFormat_3(totalBytes)));
        msgBox.AlertText.alignment = TextAnchor.MiddleLeft;
        msgBox.SetYesButonText(Lang.Get("更新")).SetYesCallback(() =>
        {
            msgBox.Close();
            Download(data, patches, mergedFileList, onUpdateFinish);
        });
        msgBox.SetNoButonText(Lang.Get("退出")).SetNoCallback(() =>
        {
            onUpdateFinish("user cancel", isForce);
        });
    }

    /// <summary>
    /// Flattens the patches into parallel arrays with the same order, so the downloader's index
    /// maps back to each patch's MD5.
    /// </summary>
    private void Download(P_UpdateData data, List<HotfixMetaInfo> patches, string mergedFileList, Action<string, bool> onUpdateFinish)
    {
        var rootUrl = data.url_hotfix;
        var cnt = patches.Count;
        var files = new string[cnt];
        var sizes = new int[cnt];
        var md5s = new string[cnt];
        for (int i = 0; i < cnt; ++i)
        {
            var patch = patches[i];
            files[i] = patch.Path;
            sizes[i] = patch.Size;
            md5s[i] = patch.Md5;
        }

        DoDownload(rootUrl, files, sizes, md5s, err =>
        {
            // The version and the list are written only here. On any failure both stay unchanged,
            // so the next run compares against the old list and fetches every changed file again.
            if (err == null)
            {
                _VersionManager.SetVersion(data.newver);
                File.WriteAllText(FileStrategy.WritableDir + "/_files.txt", mergedFileList);
                Alert.Ok(Lang.Get("更新成功")).SetCallback(() =>
                {
                    onUpdateFinish(null, data.force == 1);
                });
            }
            else
            {
                // The failure goes to BuglySDK and to the user, and the callback runs only after
                // the user dismisses the alert.
                var errInfo = "hot patch downloadAndDecompress failed: " + err;
                BuglySDK.ReportException(new Exception(errInfo), "hot update error");
                Alert.Ok(Lang.Get("更新失败: ") + errInfo).SetCallback(() =>
                {
                    onUpdateFinish(errInfo, data.force == 1);
                });
            }
        });
    }
}

/// <summary>
/// One file entry, stored as a text line "path|md5|size".
/// </summary>
public class HotfixMetaInfo
{
    /// <summary>
    /// A single builder shared by both ToString overloads and Parse. Each of them clears it first,
    /// so their calls must not interleave.
    /// </summary>
    private static readonly StringBuilder _sb = new StringBuilder(1024 * 10); //10kb

    public HotfixMetaInfo() { }

    public string Path { get; private set; }

    public string Md5 { get; private set; }

    public int Size { get; private set; }

    /// <summary>
    /// Each line ends with '\n', which Parse treats as the end of a record.
    /// </summary>
    public static string ToString(List<HotfixMetaInfo> list)
    {
        _sb.Length = 0;
        foreach (var f in list)
        {
            _sb.Append(f.Path);
            _sb.Append('|');
            _sb.Append(f.Md5);
            _sb.Append('|');
            _sb.Append(f.Size);
            _sb.Append('\n');
        }
        return _sb.ToString();
    }

    public static string ToString(Dictionary<string, HotfixMetaInfo> list)
    {
        _sb.Length = 0;
        foreach (var f in list.Values)
        {
            _sb.Append(f.Path);
            _sb.Append('|');
            _sb.Append(f.Md5);
            _sb.Append('|');
            _sb.Append(f.Size);
            _sb.Append('\n');
        }
        return _sb.ToString();
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException if the same path appears twice.
    /// </summary>
    public static Dictionary<string, HotfixMetaInfo> ToDictionary(string s)
    {
        var dir = new Dictionary<string, HotfixMetaInfo>(1024);
        Parse(s, info => dir.Add(info.Path, info));
        return dir;
    }

    public static List<HotfixMetaInfo> ToList(string s)
    {
        var list = new List<HotfixMetaInfo>(1024);
        Parse(s, info => list.Add(info));
        return list;
    }

    /// <summary>
    /// Works as a small state machine. The first '|' ends the path, a later '|' ends the MD5, and
    /// '\n' or the final character ends the size. Spaces, tabs and '\r' are dropped everywhere, so
    /// CRLF text parses but spaces inside a path are lost. For example, "a.bin|ff|12" gives Path
    /// "a.bin", Md5 "ff" and Size 12. A blank line sends empty text to Convert.ToInt32, which
    /// throws FormatException.
    /// </summary>
    static void Parse(string s, Action<HotfixMetaInfo> callback)
    {
        if (string.IsNullOrEmpty(s))
        {
            return;
        }
        _sb.Length = 0;
        var info = new HotfixMetaInfo();
        for (var i = 0; i < s.Length; i++)
        {
            var ch = s[i];
            if (ch == ' ' || ch == '\t' || ch == '\r')
            {
                continue; // ignore space
            }
            if (ch == '|')
            {
                if (info.Path == null)
                {
                    info.Path = _sb.ToString();
                }
                else
                {
                    info.Md5 = _sb.ToString();
                }
                _sb.Length = 0;
            }
            else if (ch == '\n' || i == s.Length - 1)
            {
                // When the text has no trailing newline, the final character still belongs to the
                // size and is appended before conversion.
                if (ch != '\n')
                {
                    _sb.Append(ch);
                }
                info.Size = Convert.ToInt32(_sb.ToString());
                _sb.Length = 0;
                if (callback != null)
                {
                    callback(info);
                }
                // A fresh instance is made for each record, because Path is checked for null to
                // tell the first '|' from the second.
                info = new HotfixMetaInfo();
            }
            else
            {
                _sb.Append(ch);
            }
        }
    }

    public override string ToString()
    {
        return string.Format("path={0}, md5=={1}, size={2}", Path, Md5, Size);
    }
}
