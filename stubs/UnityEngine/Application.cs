// Stand-in for UnityEngine (Unity engine API), written from this project's calls.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Engine-wide settings are plain settable values. Log messages go out through RaiseLog, which
    /// skips re-entrant calls on the same thread.
    /// </summary>
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Icelandic = 19, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    // The data folders are set by the start; Quit sets Engine.QuitRequested.
    public static class Application
    {
        internal static volatile bool s_quit;
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        [ThreadStatic] static bool t_inLog;
        internal static void RaiseLog(string message, string stack, LogType type)
        {
            if (t_inLog) return;
            t_inLog = true;
            try { logMessageReceived?.Invoke(message, stack, type); logMessageReceivedThreaded?.Invoke(message, stack, type); }
            catch (Exception e) { Console.Error.WriteLine(e); }
            finally { t_inLog = false; }
        }

        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "unity-standin", "persistent");
        public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string dataPath { get; set; } = AppContext.BaseDirectory;
        public static string temporaryCachePath { get; set; } = Path.Combine(Path.GetTempPath(), "unity-standin", "cache");
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static bool isMobilePlatform => false;
        public static bool isFocused { get; set; } = true;
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static string version { get; set; } = "1.0.0";
        public static string productName { get; set; } = "P16";
        public static string companyName { get; set; } = "";
        public static string identifier { get; set; } = "com.p16.client";
        public static string bundleIdentifier => identifier;
        public static string unityVersion => "5.6.7f1";
        public static void Quit() { s_quit = true; }
        /// <summary>
        /// This stub only logs the address, whereas Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
    }
}
