/*
 * Checks how PlayerPrefsManager stores and reads back level progress, Christmas progress, the
 * graphics level, per-level difficulty multipliers and the Play Games posts tied to progress. Each
 * test starts from the empty settings that the Play constructor leaves. It writes either through
 * the manager or straight into PlayerPrefs, then reads back through the manager, so the clamping
 * on read and the raw stored value are both checked.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PlayerPrefsManagerTests : Play
    {
        [Fact]
        public void ProgressOnlyRisesAndReadsBackCappedAt71()
        {
            // Setting 3 after 5 is ignored, so stored progress only rises.
            PlayerPrefsManager.SetLastLevelPassed(5);
            PlayerPrefsManager.SetLastLevelPassed(3);
            Assert.Equal(5, PlayerPrefsManager.GetLastLevelPassed());

            // The raw key keeps 80 while the getter returns 71, so the cap is applied on read, not
            // on write.
            PlayerPrefsManager.SetLastLevelPassed(80);
            Assert.Equal(71, PlayerPrefsManager.GetLastLevelPassed());
            Assert.Equal(80, PlayerPrefs.GetInt("LastLevelPassed"));
        }

        [Fact]
        public void ChristmasProgressReadsBackPositiveAndCappedAt3()
        {
            // Written straight to the key to show the getter turns -2 into 2 before capping at 3.
            PlayerPrefs.SetInt("LastLevelPassedChristmas", -2);
            Assert.Equal(2, PlayerPrefsManager.GetLastLevelPassedChristmas());

            PlayerPrefsManager.SetLastLevelPassedChristmas(4);
            Assert.Equal(3, PlayerPrefsManager.GetLastLevelPassedChristmas());
        }

        [Fact]
        public void GraphicsLevelMapsBackAndAnUnknownValueIsAuto()
        {
            // With no key stored the getter gives HIGH, and an out-of-range stored int such as 9
            // falls back to AUTO.
            Assert.Equal(Common.GraphicsLevel.HIGH, PlayerPrefsManager.GetGraphicsLevel());
            PlayerPrefsManager.SetGraphicsLevel(Common.GraphicsLevel.LOW);
            Assert.Equal(Common.GraphicsLevel.LOW, PlayerPrefsManager.GetGraphicsLevel());

            PlayerPrefs.SetInt("GraphicsLevel", 9);
            Assert.Equal(Common.GraphicsLevel.AUTO, PlayerPrefsManager.GetGraphicsLevel());
        }

        [Fact]
        public void DifficultyMultiplierStartsAtOneAndRisesByOne()
        {
            Assert.Equal(1, PlayerPrefsManager.GetDifficultMultiplier(Common.Constellation.LEO));
            PlayerPrefsManager.IncreaseDifficultMultiplier(Common.Constellation.LEO);
            PlayerPrefsManager.IncreaseDifficultMultiplier(Common.Constellation.LEO);
            Assert.Equal(3, PlayerPrefsManager.GetDifficultMultiplier(Common.Constellation.LEO));
            Assert.Equal(1, PlayerPrefsManager.GetDifficultMultiplier(Common.Constellation.VIRGO));
        }

        [Fact]
        public void AchievementsArePostedAsProgressPassesEachThreshold()
        {
            // Sign-in must come first. Progress 10 posts nothing, while 23 posts both achievements
            // in this order and reports 23 to the leaderboard.
            SignIn();
            PlayerPrefsManager.SetLastLevelPassed(10);
            Assert.Empty(PlayGamesState.Achievements);

            PlayerPrefsManager.SetLastLevelPassed(23);
            Assert.Equal(new[] { "ACHIEVEMENT_ID_ZODIACUS", "ACHIEVEMENT_ID_TOLEMAEUS" }, PlayGamesState.Achievements);
            Assert.Equal(23, PlayGamesState.Scores["LEADERBOARD_ID_MY_ACHIEVEMENTS"]);
        }
    }
}
