// Stand-in for Unity's Debug and Application: the log goes to standard output; Quit stops the frame loop.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Console.WriteLine("Exception: " + e);
    }

    public enum RuntimePlatform { IPhonePlayer, OSXPlayer, LinuxPlayer }
    public enum SystemLanguage { Korean, English, Japanese, Chinese }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        /// <summary>The device language; a setting (GAME_LANGUAGE) names it here.</summary>
        public static SystemLanguage systemLanguage = Enum.TryParse(Environment.GetEnvironmentVariable("GAME_LANGUAGE"), out SystemLanguage l) ? l : SystemLanguage.English;

        public static void Quit()
        {
            if (Engine.quit) return;
            foreach (var c in Engine.behaviours.ToArray()) if (!c.destroyed) Engine.Call(c, "OnApplicationQuit", null);
            Engine.quit = true;
        }
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }
}
