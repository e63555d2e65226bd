// Stand-in for the Play Games plugin and its service, kept in memory: sign-in, the best score of
// each leaderboard and the unlocked achievements live in PlayGamesState, which the host reads and
// resets between tests.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames
{
    public static class PlayGamesState
    {
        public static bool SignedIn { get; set; }
        public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
        public static readonly List<string> Achievements = new List<string>();
        public static readonly List<byte[]> Messages = new List<byte[]>();

        public static void Reset()
        {
            SignedIn = false;
            Scores.Clear();
            Achievements.Clear();
            Messages.Clear();
            PlayGamesPlatform.DebugLogEnabled = false;
            PlayGamesPlatform.sInstance = null;
            Social.Active = null;
        }
    }

    public class PlayGamesPlatform : ISocialPlatform
    {
        internal static PlayGamesPlatform sInstance;
        readonly LocalUser user = new LocalUser();

        internal readonly PlayGamesClientConfiguration config;

        PlayGamesPlatform(PlayGamesClientConfiguration config) => this.config = config;

        public static PlayGamesPlatform Instance => sInstance ??= new PlayGamesPlatform(new PlayGamesClientConfiguration());

        public static bool DebugLogEnabled { get; set; }

        public RealTimeMultiplayerClient RealTime { get; } = new RealTimeMultiplayerClient();

        public static void InitializeInstance(PlayGamesClientConfiguration config)
        {
            sInstance = new PlayGamesPlatform(config);
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => user;

        public void SignOut() => PlayGamesState.SignedIn = false;

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!PlayGamesState.SignedIn) { callback?.Invoke(false); return; }
            if (!PlayGamesState.Scores.TryGetValue(board, out long best) || score > best)
                PlayGamesState.Scores[board] = score;
            callback?.Invoke(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (!PlayGamesState.SignedIn) { callback?.Invoke(false); return; }
            if (!PlayGamesState.Achievements.Contains(achievementID))
                PlayGamesState.Achievements.Add(achievementID);
            callback?.Invoke(true);
        }

        /// <summary>
        /// start, rowCount, collection and timeSpan are ignored, and the data holds only the
        /// player's own best, where the plugin fetches rows of scores from the service.
        /// </summary>
        public void LoadScores(string leaderboardId, LeaderboardStart start, int rowCount,
            LeaderboardCollection collection, LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
        {
            IScore mine = null;
            if (PlayGamesState.SignedIn && PlayGamesState.Scores.TryGetValue(leaderboardId, out long best))
                mine = new Score(leaderboardId, best);
            callback?.Invoke(new LeaderboardScoreData(mine));
        }

        /// <summary>
        /// Prints one line instead of opening the native achievements screen the plugin shows;
        /// ShowLeaderboardUI does the same for leaderboards.
        /// </summary>
        public void ShowAchievementsUI()
        {
            if (!PlayGamesState.SignedIn) { Debug.Log("Play Games achievements: not signed in"); return; }
            Debug.Log("Play Games achievements: " +
                (PlayGamesState.Achievements.Count == 0 ? "(none)" : string.Join(", ", PlayGamesState.Achievements)));
        }

        public void ShowLeaderboardUI()
        {
            if (!PlayGamesState.SignedIn) { Debug.Log("Play Games leaderboards: not signed in"); return; }
            Debug.Log("Play Games leaderboards: " + (PlayGamesState.Scores.Count == 0 ? "(none)"
                : string.Join(", ", PlayGamesState.Scores.OrderBy(s => s.Key, StringComparer.Ordinal)
                    .Select(s => s.Key + " " + s.Value))));
        }

        sealed class LocalUser : ILocalUser
        {
            public bool authenticated => PlayGamesState.SignedIn;

            /// <summary>
            /// Sign-in always succeeds at once, with no account picker or network, while the
            /// plugin's sign-in is asynchronous and can fail.
            /// </summary>
            public void Authenticate(Action<bool> callback)
            {
                PlayGamesState.SignedIn = true;
                callback?.Invoke(true);
            }
        }

        sealed class Score : IScore
        {
            public Score(string id, long v) { leaderboardID = id; value = v; }
            public long value { get; }
            public string leaderboardID { get; }
        }
    }
}

namespace GooglePlayGames.OurUtils
{
    // The plugin's debug logger; present so that `using GooglePlayGames.OurUtils;` resolves.
    public static class Logger { }
}
