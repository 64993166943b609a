// Stand-in for the Unity engine's Debug log (to the console) and Application paths.
using System;
using System.IO;

namespace UnityEngine
{
    public class Logger
    {
        public bool logEnabled { get; set; } = true;
    }

    public static class Debug
    {
        public static Logger unityLogger { get; } = new Logger();

        public static void Log(object message) => Write("", message);

        public static void LogWarning(object message) => Write("Warning: ", message);

        public static void LogError(object message) => Write("Error: ", message);

        private static void Write(string prefix, object message)
        {
            if (unityLogger.logEnabled)
            {
                Console.Out.WriteLine(prefix + message);
            }
        }
    }

    public static class Application
    {
        /// <summary>
        /// Points under the program's base directory, not under Application.dataPath as in Unity.
        /// </summary>
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }
}
