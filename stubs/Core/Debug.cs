// Stand-in for UnityEngine.Debug (Unity engine core): the game's log lines go to standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// Where log lines go; the player prints them, tests may collect them.
        public static Action<string> output = Console.WriteLine;

        public static void Log(object message) => output(message?.ToString() ?? "Null");
        public static void LogWarning(object message) => output("Warning: " + message);
        public static void LogError(object message) => output("Error: " + message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
    }
}
