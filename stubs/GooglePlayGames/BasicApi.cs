// Stand-in for the Play Games plugin's basic API types (GooglePlayGames.BasicApi): the client
// configuration and its builder, and the leaderboard query types.
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardStart { TopScores, PlayerCentered }
    public enum LeaderboardCollection { Public, Social }
    public enum LeaderboardTimeSpan { Daily, Weekly, AllTime }

    public class LeaderboardScoreData
    {
        internal LeaderboardScoreData(IScore playerScore) => PlayerScore = playerScore;

        // The signed-in player's best on this leaderboard; null when there is none.
        public IScore PlayerScore { get; }
    }

    public class PlayGamesClientConfiguration
    {
        internal bool RequiresGooglePlus;
        internal InvitationReceivedDelegate InvitationDelegate;

        public class Builder
        {
            readonly PlayGamesClientConfiguration config = new PlayGamesClientConfiguration();

            public Builder RequireGooglePlus()
            {
                config.RequiresGooglePlus = true;
                return this;
            }

            public Builder WithInvitationDelegate(InvitationReceivedDelegate invitationDelegate)
            {
                config.InvitationDelegate = invitationDelegate;
                return this;
            }

            public PlayGamesClientConfiguration Build() => config;
        }
    }
}
