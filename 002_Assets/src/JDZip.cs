/*
 * Zips and unzips with SharpZipLib. Unzip and Zip drive FastZip, routing its progress and failure
 * events through the static _onProgress and _error, so only one of them may run at a time. UnZip
 * and both UnZipAsyn coroutines read entries through ZipInputStream, skip any that would land
 * outside the target directory and report progress from compressed sizes. The coroutines also
 * yield a frame per Threshold bytes. UnzipString gunzips a string.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Core;

public class JDZip
{
    private static Action<float> _onProgress;

    private static string _error;

    public class DecompressResult
    {
        string Error;

        public DecompressResult() {}
    }

    /// <summary>
    /// blocking
    /// </summary>
    public static string Unzip(string zipPath, string outputDir, Action<float> onProgress)
    {
        try
        {
            // Reset first because the failure handlers write _error and it is returned after the
            // run.
            _error = null;

            _onProgress = onProgress;

            FastZipEvents events = new FastZipEvents();
            events.ProcessFile = ProcessFileMethod;
            events.Progress = Progress;
            events.ProcessDirectory += ProcessDirectory;
            events.CompletedFile = CompletedFile;
            events.DirectoryFailure = DirectoryFailure;
            events.FileFailure = FileFailure;

            FastZip fz = new FastZip(events);
            fz.CreateEmptyDirectories = true;
            // Leaves _error null on success, or sets it to a failure handler's message or the
            // exception text.
            fz.ExtractZip(zipPath, outputDir, null);
        }
        catch(Exception e)
        {
            _error = e.ToString();
        }

        _onProgress = null;

        return _error;
    }

    /// <summary>
    /// Once compressed bytes handled since the last yield exceed 512000, UnZipAsyn yields a frame;
    /// entries of 300000 and 300000 yield after the second. One large entry is still written in a
    /// single frame.
    /// </summary>
    static long Threshold = 512000;

    public static string UnZip(string zipedFile, string strDirectory, string password, bool overWrite, Action<float> onProgress)
    {
        // A trailing "/" lets directory and file parts be joined by plain concatenation.
        if (!strDirectory.EndsWith("/"))
        {
            strDirectory += "/";
        }

        try
        {
            FileStream fs = File.OpenRead(zipedFile);
            var length = fs.Length;
            var curIndex = 0L;

            using (ZipInputStream s = new ZipInputStream(fs))
            {
                s.Password = password;

                ZipEntry theEntry;

                while ((theEntry = s.GetNextEntry()) != null)
                {
                    // Progress is the running compressed size over the archive length, sent before
                    // the entry is written. Entries of 300 and 500 in a 1000-byte file report 0.3
                    // then 0.8; UnZip sends no final 1.
                    curIndex += theEntry.CompressedSize;

                    if (onProgress != null)
                        onProgress(curIndex / (float)length);

                    string directoryName = string.Empty;
                    string pathToZip = string.Empty;
                    pathToZip = theEntry.Name;

                    // "a/b.txt" gives directory "a/" and file "b.txt". A top-level name gives
                    // directory "/", and an entry such as "a/" gives an empty file name, so only
                    // the folder is created.
                    if (pathToZip != string.Empty)
                        directoryName = Path.GetDirectoryName(pathToZip) + "/";

                    string fileName = Path.GetFileName(pathToZip);

                    // Entries resolving outside strDirectory, such as names climbing with "..",
                    // are skipped without error.
                    if (!IsInsideDirectory(strDirectory, strDirectory + directoryName + fileName))
                        continue;

                    Directory.CreateDirectory(strDirectory + directoryName);

                    if (fileName != string.Empty)
                    {
                        // Writes when the file is missing, or exists and overWrite is true;
                        // otherwise the existing file is left untouched.
                        if ((File.Exists(strDirectory + directoryName + fileName) && overWrite) || (!File.Exists(strDirectory + directoryName + fileName)))
                        {
                            using (FileStream streamWriter = File.Create(strDirectory + directoryName + fileName))
                            {
                                int size = 2048;

                                byte[] data = new byte[2048];

                                while (true)
                                {
                                    // Read returns 0 at the end of the current entry, which ends
                                    // the copy.
                                    size = s.Read(data, 0, data.Length);

                                    if (size > 0)
                                    {
                                        streamWriter.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                                streamWriter.Close();
                            }
                        }
                    }
                }
                s.Close();
            }
            return null;
        }
        catch(Exception e)
        {
            // Errors come back as text; null means success.
            return e.ToString();
        }
    }

    /// <summary>
    /// Coroutine form of UnZip without a try/catch, so exceptions reach the coroutine runner; it
    /// reports 1 after the last entry.
    /// </summary>
    public static IEnumerator UnZipAsyn(string zipedFile, string strDirectory, string password, bool overWrite, Action<float> onProgress)
    {
        if (!strDirectory.EndsWith("/"))
        {
            strDirectory += "/";
        }

        FileStream fs = File.OpenRead(zipedFile);
        var length = fs.Length;
        var curIndex = 0L;
        var addedSize = 0L;

        using (ZipInputStream s = new ZipInputStream(fs))
        {
            s.Password = password;

            ZipEntry theEntry;

            while ((theEntry = s.GetNextEntry()) != null)
            {
                curIndex += theEntry.CompressedSize;
                addedSize += theEntry.CompressedSize;

                if (onProgress != null)
                    onProgress(curIndex / (float)length);

                string directoryName = string.Empty;
                string pathToZip = string.Empty;
                pathToZip = theEntry.Name;

                if (pathToZip != string.Empty)
                    directoryName = Path.GetDirectoryName(pathToZip) + "/";

                string fileName = Path.GetFileName(pathToZip);

                if (!IsInsideDirectory(strDirectory, strDirectory + directoryName + fileName))
                    continue;

                Directory.CreateDirectory(strDirectory + directoryName);

                if (fileName != string.Empty)
                {
                    if ((File.Exists(strDirectory + directoryName + fileName) && overWrite) || (!File.Exists(strDirectory + directoryName + fileName)))
                    {
                        using (FileStream streamWriter = File.Create(strDirectory + directoryName + fileName))
                        {
                            int size = 2048;

                            byte[] data = new byte[2048];

                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);

                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }

                            streamWriter.Close();
                        }
                    }
                }

                if(addedSize > Threshold)
                {
                    addedSize = 0;
                    yield return null;
                }
            }
            s.Close();
        }

        if (onProgress != null)
            onProgress(1f);
    }

    public static IEnumerator UnZipAsyn(Stream stream, string strDirectory, string password, bool overWrite, Action<float> onProgress)
    {
        if (!strDirectory.EndsWith("/"))
        {
            strDirectory += "/";
        }

        // The caller's stream must support Length, since progress divides by it.
        var length = stream.Length;
        var curIndex = 0L;
        var addedSize = 0L;

        using (ZipInputStream s = new ZipInputStream(stream))
        {
            s.Password = password;

            ZipEntry theEntry;

            while ((theEntry = s.GetNextEntry()) != null)
            {
                curIndex += theEntry.CompressedSize;
                addedSize += theEntry.CompressedSize;

                if (onProgress != null)
                    onProgress(curIndex / (float)length);

                string directoryName = string.Empty;
                string pathToZip = string.Empty;
                pathToZip = theEntry.Name;

                if (pathToZip != string.Empty)
                    directoryName = Path.GetDirectoryName(pathToZip) + "/";

                string fileName = Path.GetFileName(pathToZip);

                if (!IsInsideDirectory(strDirectory, strDirectory + directoryName + fileName))
                    continue;

                Directory.CreateDirectory(strDirectory + directoryName);

                if (fileName != string.Empty)
                {
                    if ((File.Exists(strDirectory + directoryName + fileName) && overWrite) || (!File.Exists(strDirectory + directoryName + fileName)))
                    {
                        using (FileStream streamWriter = File.Create(strDirectory + directoryName + fileName))
                        {
                            int size = 2048;

                            byte[] data = new byte[2048];

                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);

                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }

                            streamWriter.Close();
                        }
                    }
                }

                if (addedSize > Threshold)
                {
                    addedSize = 0;
                    yield return null;
                }
            }
            s.Close();
        }

        if (onProgress != null)
            onProgress(1f);
    }

    /// <param name="outPutDir">资源包输出目录</param>
    /// <param name="sourceDir">资源包源目录></param>
    public static string Zip(string outPutDir, string sourceDir, Action<float> onProgress)
    {
        try
        {
            _error = null;
            _onProgress = onProgress;

            FastZipEvents events = new FastZipEvents();
            events.ProcessFile = ProcessFileMethod;
            events.Progress = Progress;
            events.ProcessDirectory += ProcessDirectory;
            events.CompletedFile = CompletedFile;
            events.DirectoryFailure = DirectoryFailure;
            events.FileFailure = FileFailure;
            FastZip fz = new FastZip(events);
            fz.CreateEmptyDirectories = true;
            // The archive takes the last segment of sourceDir, so a sourceDir ending in a
            // separator produces ".zip".
            var fileName = Path.GetFileName(sourceDir) + ".zip";
            // Recurses into subdirectories; the filter rejects any tested name containing "meta",
            // which drops .meta files.
            fz.CreateZip(Path.Combine(outPutDir, fileName), sourceDir, true, "^((?!meta).)*$");
        }
        catch(Exception e)
        {
            _error = e.ToString();
        }

        _onProgress = null;

        return _error;
    }

    #region Utils

    public string TransformDirectory(string DirectoryName)
    {
        // Turns "a\b" into "a/b".
        return DirectoryName.Replace('\\', '/');
    }

    public string TransformFile(string fileName)
    {
        return fileName;
    }

    private static bool IsInsideDirectory(string baseDir, string path)
    {
        var root = Path.GetFullPath(baseDir);
        // The trailing separator stops a prefix sibling from matching: root "/out/" rejects
        // "/outside/x", which a bare "/out" would accept.
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            root += Path.DirectorySeparatorChar;
        var full = Path.GetFullPath(path);
        return full.StartsWith(root, StringComparison.Ordinal);
    }

    #endregion Utils

    #region Events

    static void FileFailure(object sender, ScanFailureEventArgs arg)
    {
        _error = string.Format("file error, file ={0}, err={1} ", arg.Name, arg.Exception.ToString());
        // Stopping the run leaves this message in _error for Unzip or Zip to return.
        arg.ContinueRunning = false;
    }

    static void DirectoryFailure(object sender, ScanFailureEventArgs arg)
    {
        _error = string.Format("dir error, file ={0}, err={1} ", arg.Name, arg.Exception.ToString());
        arg.ContinueRunning = false;
    }

    static void CompletedFile(object sender, ScanEventArgs arg)
    {
    }

    static void ProcessDirectory(object sender, DirectoryEventArgs arg)
    {
    }

    static void Progress(object sender, ProgressEventArgs arg)
    {
        // Does nothing when no Unzip or Zip call has installed a callback.
        if (_onProgress != null)
            _onProgress(arg.PercentComplete);
    }

    static void ProcessFileMethod(object sender, ScanEventArgs arg)
    {
    }

    #endregion Events

    /// <summary>
    /// 解压缩字符串
    /// </summary>
    public static string UnzipString(string str)
    {
        string result = string.Empty;
        // The string's UTF-8 bytes are read as gzip in 1 MiB chunks, and the output is decoded as
        // UTF-8.
        byte[] data = Encoding.UTF8.GetBytes(str);
        GZipInputStream stream = new GZipInputStream(new MemoryStream(data));
        MemoryStream sw = new MemoryStream(1024 * 1024);

        int count = 0;
        byte[] buff = new byte[1024 * 1024];

        while ((count = stream.Read(buff, 0, buff.Length)) != 0)
        {
            sw.Write(buff, 0, count);
        }

        byte[] deststr = sw.ToArray();
        result = Encoding.UTF8.GetString(deststr);

        return result;
    }
}
