// Stand-in for UnityEngine (Unity engine API), written from this project's calls.
using System;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    // Logs go to the console and to Application.logMessageReceived.
    public static class Debug
    {
        /// <summary>
        /// Always true here, while Unity returns false in a release player build.
        /// </summary>
        public static bool isDebugBuild => true;
        public static bool developerConsoleVisible { get; set; }

        internal static void Write(LogType type, string message, string stack)
        {
            var w = type == LogType.Log ? Console.Out : Console.Error;
            lock (typeof(Debug)) w.WriteLine((type == LogType.Log ? "" : "[" + type + "] ") + message + (string.IsNullOrEmpty(stack) ? "" : "\n" + stack));
            Application.RaiseLog(message, stack ?? "", type);
        }
        static string S(object m) => m == null ? "Null" : m.ToString();

        public static void Log(object message) => Write(LogType.Log, S(message), null);
        /// <summary>
        /// The context object is ignored here, as in every overload that takes one, while Unity
        /// uses it to highlight that object from the Editor console.
        /// </summary>
        public static void Log(object message, Object context) => Log(message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarning(object message) => Write(LogType.Warning, S(message), null);
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));
        public static void LogError(object message) => Write(LogType.Error, S(message), null);
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        public static void LogException(Exception exception) => Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace);
        public static void LogException(Exception exception, Object context) => LogException(exception);
        public static void LogAssertion(object message) => Write(LogType.Assert, S(message), null);
        public static void Assert(bool condition) { if (!condition) LogAssertion("Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) LogAssertion(message); }
        public static void Assert(bool condition, string message) { if (!condition) LogAssertion(message); }
        public static void Assert(bool condition, object message, Object context) { if (!condition) LogAssertion(message); }
        public static void AssertFormat(bool condition, string format, params object[] args) { if (!condition) LogAssertion(string.Format(format, args)); }
        /// <summary>
        /// Does nothing here, while Unity pauses the Editor.
        /// </summary>
        public static void Break() { }
        /// <summary>
        /// The DrawLine and DrawRay overloads draw nothing here, while Unity shows these lines in
        /// the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }
}
