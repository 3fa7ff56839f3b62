// Stand-in for UnityEngine.Debug and its Logger (Unity engine): messages are printed to standard output while the logger is enabled.
using System;

namespace UnityEngine
{
    public class Logger
    {
        public bool logEnabled { get; set; } = true;

        internal void Write(string kind, object message)
        {
            if (!logEnabled) return;
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(kind == null ? text : kind + ": " + text);
        }
    }

    public static class Debug
    {
        public static Logger unityLogger { get; } = new Logger();

        public static void Log(object message) => unityLogger.Write(null, message);

        public static void LogError(object message) => unityLogger.Write("Error", message);

        /// <summary>An exception caught and logged by the game: it counts as an error the game threw (Engine.Errors).</summary>
        public static void LogException(Exception exception) => StandIn.Engine.Report(exception);

        public static void LogFormat(string format, params object[] args) => unityLogger.Write(null, string.Format(format, args));
    }
}
