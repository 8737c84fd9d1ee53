// Stand-in for the Google Play Games plug-in's platform (GooglePlayGames.PlayGamesPlatform): Activate
// makes it Social.Active; sign-in succeeds as a local player; scores (best per leaderboard) and
// achievement progress are kept by id and printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        internal bool signedIn;
        public bool authenticated { get { return signedIn; } }
        public void Authenticate(Action<bool> callback)
        {
            // Sign-in always succeeds at once here, with no account or dialog; the real plug-in's
            // sign-in can fail or be cancelled.
            signedIn = true;
            callback?.Invoke(true);
        }
    }

    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;
        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

        internal static void Reset() { instance = null; DebugLogEnabled = false; }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return user; } }
        public void SignOut() { user.signedIn = false; }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!user.authenticated) { callback?.Invoke(false); return; }
            long best;
            // Scores stay only in memory, the highest per board; the real plug-in sends them to
            // the Google Play Games services.
            if (!scores.TryGetValue(board, out best) || score > best) scores[board] = score;
            Engine.Print("score " + board + " = " + score);
            callback?.Invoke(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (!user.authenticated) { callback?.Invoke(false); return; }
            double kept;
            if (!achievements.TryGetValue(achievementID, out kept) || progress > kept) achievements[achievementID] = progress;
            Engine.Print("achievement " + achievementID + " = " + achievements[achievementID].ToString(CultureInfo.InvariantCulture));
            callback?.Invoke(true);
        }

        public void ShowLeaderboardUI()
        {
            if (!user.authenticated) return;
            if (scores.Count == 0) Engine.Print("leaderboard (no scores)");
            foreach (KeyValuePair<string, long> s in scores) Engine.Print("leaderboard " + s.Key + " = " + s.Value);
        }
    }
}
