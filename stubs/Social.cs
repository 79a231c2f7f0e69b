// Stand-in for the engine's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms) and the
// Play Games plug-in (GooglePlayGames): a sign-in service, not rebuilt. Authenticate answers true
// once PlayGamesPlatform.Activate has run; reports answer whether the user is signed in and keep
// what was reported; the Show calls only say so.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        internal static bool activated;
        static readonly LocalUser user = new();
        public static List<string> reported = new();

        public static ILocalUser localUser => user;

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) =>
            Report(achievementID + " " + progress, callback);

        public static void ReportScore(long score, string board, Action<bool> callback) =>
            Report(board + " " + score, callback);

        static void Report(string what, Action<bool> callback)
        {
            if (user.authenticated) reported.Add(what);
            callback(user.authenticated);
        }

        public static void ShowAchievementsUI() => Debug.Log("Achievements shown");

        public static void ShowLeaderboardUI() => Debug.Log("Leaderboard shown");

        internal static void Reset()
        {
            activated = user.authenticated = false;
            reported.Clear();
        }

        class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }
            public void Authenticate(Action<bool> callback) => callback(authenticated = activated);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static void Activate() => UnityEngine.Social.activated = true;
    }
}

namespace GooglePlayGames.BasicApi
{
    // The project imports this namespace and calls nothing in it.
    enum Unused { }
}
