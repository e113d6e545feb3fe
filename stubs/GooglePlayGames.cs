// Stand-in for Google Play Games (GooglePlayGames, .BasicApi) and UnityEngine.Social. Not their
// code; no server is reached: a local player signs in, and the scores are kept here per board.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine
{
    public interface ISocialPlatform
    {
        void ReportScore(long score, string board, Action<bool> callback);
    }

    public static class Social
    {
        public static ISocialPlatform Active;

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    public class PlayGamesPlatform : ISocialPlatform
    {
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get; private set; }
        readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        bool signedIn;

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            Instance ??= new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        /// <summary>
        /// Succeeds at once, unlike the real platform, whose sign-in can fail and then passes
        /// false.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            callback?.Invoke(true);
        }

        public bool IsAuthenticated() => signedIn;

        /// <summary>
        /// Keeps the local player's best score on the board.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = Math.Max(score, scores.TryGetValue(board, out long best) ? best : 0);
            callback?.Invoke(true);
        }

        /// <summary>
        /// Only logs the stored best score, unlike the real call, which opens the leaderboard
        /// screen.
        /// </summary>
        public void ShowLeaderboardUI(string board)
        {
            Debug.Log("leaderboard " + board + ": " + (scores.TryGetValue(board, out long best) ? "1. local player " + best : "no scores"));
        }
    }
}
