// Stand-in for the Unity engine's Debug: every line goes to the console (and to Debug.Logged, for a listener).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Only three of Unity's log types are here, and Log and Exception get other numbers than in
    /// Unity, where they are 3 and 4.
    /// </summary>
    public enum LogType
    {
        Error,
        Log,
        Exception
    }

    public static class Debug
    {
        /// <summary>Raised for every line logged.</summary>
        public static event Action<LogType, string> Logged;

        static void Write(LogType type, string text)
        {
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            Logged?.Invoke(type, text);
        }

        public static void Log(object message)
        {
            Write(LogType.Log, message?.ToString() ?? "Null");
        }

        public static void LogFormat(string format, params object[] args)
        {
            Write(LogType.Log, string.Format(format, args));
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message?.ToString());
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            Write(LogType.Error, string.Format(format, args));
        }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception.ToString());
        }
    }
}
