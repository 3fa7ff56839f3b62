// The game's debug logger CCSharp.CDebug: prints
// through UnityEngine.Debug, each line tagged with its log category.
using System;
using CDebugEnum;

namespace CCSharp
{
    /// <summary>
    /// The logger behind every <c>CDebug.X(...)</c> call. The callers' namespaces each hold a class named
    /// CDebug that derives from this one, because the first-commit files also import a namespace named
    /// CDebug (see src/Namespaces.cs); the static members below are reached through those classes.
    /// </summary>
    public class CDebug
    {
        protected CDebug()
        {
        }

        /// <summary>Logs a message of one category; with args the message is a string.Format pattern.</summary>
        public static void Logx(CDebugLogset category, string message, params object[] args)
        {
            UnityEngine.Debug.Log("[" + category + "] " + Format(message, args));
        }

        /// <summary>Logs an uncategorised message (GameLoopEventsBase's "Call OnXxx = {0}").</summary>
        public static void Logx(string message, params object[] args)
        {
            UnityEngine.Debug.Log(Format(message, args));
        }

        /// <summary>System message, such as a timing report.</summary>
        public static void Sys(string message, params object[] args)
        {
            UnityEngine.Debug.Log("[SYS] " + Format(message, args));
        }

        /// <summary>An internal state that should not happen (a counter below zero, an unknown step).</summary>
        public static void SysError(string message)
        {
            UnityEngine.Debug.LogError("[SYS] " + message);
        }

        // A message without args is printed as is, so braces in already-built text are safe. A pattern that
        // does not match its args is printed with the args appended instead of failing the caller.
        static string Format(string message, object[] args)
        {
            if (args == null || args.Length == 0) return message;
            try
            {
                return string.Format(message, args);
            }
            catch (FormatException)
            {
                return message + " " + string.Join(", ", args);
            }
        }
    }
}
