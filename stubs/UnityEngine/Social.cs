// Stand-in for Unity's Social API: one local player, named by a setting (GAME_PLAYER), signs in;
// leaderboard reports of a signed-in player are kept in Social.reports.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static LocalUser localUser { get; } = new LocalUser();
        /// <summary>The scores delivered, in order.</summary>
        public static readonly List<(string board, long score)> reports = new List<(string board, long score)>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated) reports.Add((board, score));
            callback?.Invoke(localUser.authenticated);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public class LocalUser
    {
        public string userName { get; set; } = Environment.GetEnvironmentVariable("GAME_PLAYER") ?? "Player";
        public bool authenticated { get; private set; }
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback?.Invoke(true);
        }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform { }
}
