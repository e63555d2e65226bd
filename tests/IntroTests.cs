/*
 * Plays the menu scene through button presses and asserts on panel visibility, animator states,
 * lock icons, log lines and stored preferences. Launch restarts with preferences kept, so counters
 * behind the rate and save prompts carry over between launches inside one test. Press invokes
 * IntroManager methods by name and fails on any logged exception. PlayLevel starts the game scene
 * from a level button and exits back to the menu. Panel, Locked and Opened read what the screen
 * and log show. Preferences set through PlayerPrefsManager before a launch decide which prompts,
 * locks and chapters appear.
 */
using System.Linq;
using Example;
using GooglePlayGames;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>Jobs 14–21 of JOBS.md, played on the Intro scene as example/ builds it.</summary>
    public class IntroTests : Play
    {
        // ---- what the player does ----

        /// <summary>Starts the app afresh (settings kept) and taps "tap to continue".</summary>
        static void Launch()
        {
            // Keeping preferences is what lets opening and return counters build up across
            // launches. TapToContinueDone is a static flag, so it is cleared before loading so
            // each launch goes through the tap step again.
            Host.Reset(keepPrefs: true);
            Common.TapToContinueDone = false;
            Host.Load("Intro");
            Host.Frame();
            Press("ShowMenu");
        }

        /// <summary>Presses the buttons wired to these IntroManager methods, one after another.</summary>
        static void Press(params string[] methods)
        {
            foreach (string method in methods)
            {
                Program.Execute("press IntroManager " + method);
                // The log is never cleared here, so an exception logged by an earlier press also
                // fails every later one.
                Assert.DoesNotContain(Host.Log, l => l.Contains("Exception in "));
            }
        }

        /// <summary>
        /// Starts a level from its button (opening chapter 0 first when the button is not in view),
        /// wins it if asked, and exits back to the intro.
        /// </summary>
        static void PlayLevel(string level = "ARIES", bool win = false)
        {
            // When the button is already active, such as TREE after ShowChristmas, no chapter is
            // opened.
            if (!Host.Find(level).activeInHierarchy)
                Press("ShowChapter0");
            Program.Execute("press " + level + " SinglePlayerStart");
            // A locked button leaves the Intro scene loaded, which fails here.
            Assert.Equal("Game", Application.loadedLevelName);
            if (win)
            {
                // After WinDebug, 1.5 s of play lets the win panel come up so its Exit button is
                // used. Without a win, the level is left from the menu panel instead.
                Program.Execute("press PanelMenu WinDebug");
                Host.Run(1.5f);
            }
            Program.Execute(win ? "press PanelWin Exit" : "press PanelMenu Exit");
            // One frame after Exit lets the Intro scene come back before callers read its panels.
            Host.Frame();
        }

        // ---- what the player sees ----

        /// <summary>"hidden", or the panel's last animation ("shown" when it has played none).</summary>
        internal static string Panel(string name)
        {
            GameObject panel = Host.Find(name);
            // An active panel without an Animator, or whose state is null, reads "shown".
            return !panel.activeInHierarchy ? "hidden" : panel.GetComponent<Animator>()?.state ?? "shown";
        }

        /// <summary>Whether a level button shows its lock; a locked button can't be pressed.</summary>
        internal static bool Locked(string level)
        {
            GameObject button = Host.Find(level);
            bool locked = button.GetComponent<Level>().Lock.activeSelf;
            // The lock icon and the button's interactable flag must agree. A mismatch fails the
            // calling test instead of returning either value.
            Assert.Equal(locked, !button.GetComponent<Button>().interactable);
            return locked;
        }

        /// <summary>
        /// Needs an exact log line, so the same address with different query text does not count.
        /// </summary>
        static bool Opened(string url) => Host.Log.Contains("OpenURL " + url);

        // ---- job 14: tap to continue, rate and save prompts, back from a level ----

        [Fact]
        public void TapToContinueOpensTheMenu()
        {
            // Loaded without Launch, so the tap text is still up and the menu hidden until
            // ShowMenu.
            Host.Load("Intro");
            Host.Frame();
            Assert.Equal("hidden", Panel("PanelMenu"));
            Assert.Equal("shown", Panel("TapText"));

            Press("ShowMenu");
            Assert.Equal("hidden", Panel("PanelIntro"));
            Assert.Equal("UIPanelEntrance", Panel("PanelMenu"));
            Assert.Equal("shown", Panel("PanelSocial"));
        }

        [Fact]
        public void RatePromptComesOnEveryFifthOpeningUntilNoThanks()
        {
            // Launches 1 to 4 show no prompt and the 5th shows it over a hidden menu. After
            // RateLater the count starts again, so the next 5th launch prompts once more. After
            // NoThanks, five further launches never prompt.
            foreach (string answer in new[] { "RateLater", "NoThanks" })
            {
                for (int i = 1; i < 5; i++)
                {
                    Launch();
                    Assert.Equal("hidden", Panel("PanelRate"));
                }
                Launch();
                Assert.Equal("shown", Panel("PanelRate"));
                Assert.Equal("hidden", Panel("PanelMenu"));
                Press(answer);
                Assert.Equal("hidden", Panel("PanelRate"));
                Assert.Equal("UIPanelEntrance", Panel("PanelMenu"));
            }
            for (int i = 0; i < 5; i++)
            {
                Launch();
                Assert.Equal("hidden", Panel("PanelRate"));
            }
        }

        [Fact]
        public void SavePromptComesOnEveryThirdReturnWhileSignedOutUntilNoThanks()
        {
            // Starting signed out with the rate prompt off means only the save prompt can
            // interrupt a return.
            PlayerPrefsManager.SetGPGExit(true);
            PlayerPrefsManager.SetRateOff(true);
            Launch();
            foreach (string answer in new[] { "SaveLater", "NoSaveThanks" })
            {
                // Returns 1 and 2 reopen chapter 0, but the 3rd shows the save prompt instead.
                // Either answer leads to the single-player panel, and after NoSaveThanks three
                // more returns stay clear.
                for (int i = 1; i < 3; i++)
                {
                    PlayLevel();
                    Assert.Equal("UIPanelEntrance", Panel("PanelViaLactea"));
                }
                PlayLevel();
                Assert.Equal("shown", Panel("PanelSave"));
                Assert.Equal("hidden", Panel("PanelViaLactea"));
                Press(answer);
                Assert.Equal("hidden", Panel("PanelSave"));
                Assert.Equal("UIPanelEntrance", Panel("PanelSinglePlayer"));
            }
            for (int i = 0; i < 3; i++)
            {
                PlayLevel();
                Assert.Equal("hidden", Panel("PanelSave"));
            }
        }

        [Fact]
        public void SaveNowSignsInAndThenTheSavePromptNeverComes()
        {
            PlayerPrefsManager.SetGPGExit(true);
            PlayerPrefsManager.SetRateOff(true);
            // A save counter of 2 makes the first return count as a third, so the prompt is up
            // when SaveNow is pressed.
            PlayerPrefsManager.SetSaveCounter(2);
            Launch();
            PlayLevel();
            Press("SaveNow");
            Assert.Equal("UIPanelEntrance", Panel("PanelSetup"));
            Assert.True(PlayGamesState.SignedIn);
            Assert.Equal("shown", Panel("FrameGPGLogged"));

            // Four returns, more than one period of three, must all skip the prompt once signed
            // in.
            for (int i = 0; i < 4; i++)
            {
                PlayLevel();
                Assert.Equal("hidden", Panel("PanelSave"));
                Assert.Equal("UIPanelEntrance", Panel("PanelViaLactea"));
            }
        }

        [Fact]
        public void BackFromALevelTheChapterOfTheLastPassedLevelOpens()
        {
            Launch();
            // The last passed level picks the chapter opened on return: 35 gives chapter 0, while
            // 36 and 72 give chapter 1, so the boundary lies between 35 and 36.
            foreach (var (passed, chapter, other) in new[] {
                (35, "PanelViaLactea", "PanelNebula"), (36, "PanelNebula", "PanelViaLactea"), (72, "PanelNebula", "PanelViaLactea") })
            {
                PlayerPrefsManager.SetLastLevelPassed(passed);
                PlayLevel();
                Assert.Equal("UIPanelEntrance", Panel(chapter));
                Assert.Equal("hidden", Panel(other));
            }
        }

        // ---- job 15: menu navigation ----

        [Fact]
        public void EachMenuPanelOpensAndLeadsBack()
        {
            Launch();
            // Each step reads "method shownPanel leftPanel": the shown panel must be entering and
            // the left one exiting. HideMultiPlayerGame leads straight to the menu, skipping the
            // multiplayer panel.
            foreach (string step in new[] {
                "ShowSinglePlayer PanelSinglePlayer PanelMenu",
                "ShowChapter0 PanelViaLactea PanelSinglePlayer", "HideChapter0 PanelSinglePlayer PanelViaLactea",
                "ShowChapter1 PanelNebula PanelSinglePlayer", "HideChapter1 PanelSinglePlayer PanelNebula",
                "ShowChristmas PanelChristmas PanelSinglePlayer", "HideChristmas PanelSinglePlayer PanelChristmas",
                "HideSinglePlayer PanelMenu PanelSinglePlayer",
                "ShowMultiPlayer PanelMultiPlayer PanelMenu", "HideMultiPlayer PanelMenu PanelMultiPlayer",
                "ShowMultiPlayer PanelMultiPlayer PanelMenu", "ShowMultiPlayerGame PanelMultiPlayerGame PanelMultiPlayer",
                "HideMultiPlayerGame PanelMenu PanelMultiPlayerGame",
                "ShowSetup PanelSetup PanelMenu", "HideSetup PanelMenu PanelSetup" })
            {
                string[] w = step.Split(' ');
                Press(w[0]);
                Assert.Equal("UIPanelEntrance", Panel(w[1]));
                Assert.Equal("UIPanelExit", Host.Find(w[2]).GetComponent<Animator>().state);
            }
            Press("ShowSinglePlayer");
            // The tutorial button is its own object, so it is pressed by name rather than through
            // IntroManager.
            Program.Execute("press ButtonTutorial StartTutorial");
            Assert.Equal("Tutorial", Application.loadedLevelName);
        }

        [Fact]
        public void ChapterListIsScrolledToTheLastPassedLevel()
        {
            Launch();
            Press("ShowSinglePlayer");
            // Pairs of last passed level, chapter and list y: 7 gives -510, 8 gives -380, 21 gives
            // 70 and 35 gives 510 in chapter 0. In chapter 1, 36 gives -510 and 71 gives 510.
            // Floats are compared exactly, so any layout change breaks this.
            foreach (var (passed, chapter, y) in new[] {
                (7, 0, -510f), (8, 0, -380f), (21, 0, 70f), (35, 0, 510f), (36, 1, -510f), (71, 1, 510f) })
            {
                PlayerPrefsManager.SetLastLevelPassed(passed);
                Press("ShowChapter" + chapter);
                Assert.Equal(y, Host.Find("Chapter" + chapter + "LevelsContainer").GetComponent<RectTransform>().anchoredPosition.y);
                Press("HideChapter" + chapter);
            }
        }

        // ---- job 16: level map ----

        [Fact]
        public void LevelButtonsFollowTheProgressAndStartTheirLevel()
        {
            // Three passed levels open four buttons: the three passed plus the next one.
            PlayerPrefsManager.SetLastLevelPassed(3);
            Launch();
            Press("ShowSinglePlayer", "ShowChapter0");
            // GetComponentsInChildren returns buttons in hierarchy order, so the expected array
            // also fixes the order of the first four buttons.
            string[] open = Host.Find("Chapter0LevelsContainer").GetComponentsInChildren<Level>()
                .Where(l => !Locked(l.name)).Select(l => l.name).ToArray();
            Assert.Equal(new[] { "ARIES", "TAURUS", "GEMINI", "CANCER" }, open);
            Level cancer = Host.Find("CANCER").GetComponent<Level>();
            Assert.Equal("CANCER", cancer.Title.GetComponent<Text>().text);
            Assert.Equal("CANCER", cancer.Costellation.sprite.name);

            // LEO is locked, so pressing it leaves the Intro scene loaded. CANCER starts the game
            // and becomes the constellation to start.
            Program.Execute("press LEO SinglePlayerStart");
            Assert.Equal("Intro", Application.loadedLevelName);
            Program.Execute("press CANCER SinglePlayerStart");
            Assert.Equal("Game", Application.loadedLevelName);
            Assert.Equal(Common.Constellation.CANCER, Common.constellationToStart);
        }

        [Fact]
        public void GiftLevelsOpenOneByOneWithChristmasProgress()
        {
            Launch();
            Press("ShowSinglePlayer", "ShowChristmas");
            // Only the first gift level is open at first, and winning it opens exactly the next
            // one.
            Assert.False(Locked("TREE"));
            Assert.True(Locked("SNOWMAN"));

            PlayLevel("TREE", win: true);
            // The return from the won level opens a chapter panel, which is hidden before the gift
            // chapter is reopened.
            Press("HideChapter0", "ShowChristmas");
            Assert.False(Locked("SNOWMAN"));
            Assert.True(Locked("SNOWFLAKE"));
            // The stored isLocked flags are checked as well as the icons, so state and display
            // must agree.
            Assert.Equal((false, true), (Host.Find("SNOWMAN").GetComponent<Level>().isLocked, Host.Find("SNOWFLAKE").GetComponent<Level>().isLocked));
        }

        // ---- job 17: Play Games account ----

        [Fact]
        public void SignInAtStartUnlessSignedOut()
        {
            // A fresh launch signs in. Logging out takes effect after a 1 s wait, and one login
            // event with False is logged by 3 s later. The next launch then stays signed out.
            Launch();
            Assert.True(PlayGamesState.SignedIn);
            Press("ShowSetup");
            Assert.Equal("shown", Panel("FrameGPGLogged"));
            Press("LogoutGPG");
            Program.Execute("wait 1");
            Assert.False(PlayGamesState.SignedIn);
            Assert.Equal("hidden", Panel("FrameGPGLogged"));
            Assert.Equal("shown", Panel("FrameGPGNotLogged"));
            Program.Execute("wait 3");
            Assert.Single(Host.Log, l => l.StartsWith("GA event GPG LOGIN False"));

            Launch();
            Assert.False(PlayGamesState.SignedIn);
        }

        [Fact]
        public void SignInFromSetupRestoresProgressFromTheLeaderboardAndSignsInAtNextStart()
        {
            PlayerPrefsManager.SetGPGExit(true);
            Launch();
            // Each chapter is opened once while signed out, and both checked levels show locks.
            Press("ShowSinglePlayer", "ShowChapter0", "HideChapter0", "ShowChapter1", "HideChapter1", "HideSinglePlayer");
            Assert.True(Locked("VULPECULA"));
            Assert.True(Locked("BOTRUS"));

            PlayGamesState.Scores["LEADERBOARD_ID_MY_ACHIEVEMENTS"] = 40; // progress made on another device
            // With a stored leaderboard score of 40, signing in from setup opens VULPECULA and
            // BOTRUS but not RAMUS. The sign-in is also remembered, so the next launch signs in
            // again.
            Press("ShowSetup", "StartGPGAuthentication");
            Assert.Equal("shown", Panel("FrameGPGLogged"));
            Assert.Equal("hidden", Panel("FrameGPGNotLogged"));
            Press("HideSetup", "ShowSinglePlayer", "ShowChapter0", "HideChapter0", "ShowChapter1");
            Assert.False(Locked("VULPECULA"));
            Assert.False(Locked("BOTRUS"));
            Assert.True(Locked("RAMUS"));

            Launch();
            Assert.True(PlayGamesState.SignedIn);
        }

        [Fact]
        public void LeaderboardsAndAchievementsShowWhatAWinPosted()
        {
            Launch();
            PlayLevel("ARIES", win: true);
            Press("ShowLeaderboard", "ShowAchievements");
            // The ARIES board value is not checked, only that the progress board reads 1 after one
            // win.
            Assert.Contains(Host.Log, l => l.StartsWith("Play Games leaderboards: LEADERBOARD_ID_ARIES ") && l.EndsWith(", LEADERBOARD_ID_MY_ACHIEVEMENTS 1"));
            Assert.Contains("Play Games achievements: ACHIEVEMENT_ID_FIRST_WIN, ACHIEVEMENT_ID_FIVE_MINUTES", Host.Log);
        }

        // ---- job 18: multiplayer start ----

        [Fact]
        public void QuickGameOrInvitationWithOneToThreeOpponentsLoadsTheGame()
        {
            PlayerPrefsManager.SetRateOff(true);
            // Six runs cover both start modes with 2, 3 and 4 players, each from a fresh launch.
            foreach (string kind in new[] { "SetMultiplayerRandom", "SetMultiPlayerInvitation" })
                foreach (int players in new[] { 2, 3, 4 })
                {
                    Launch();
                    Assert.False(Host.Find("ButtonMultiPlayer").GetComponent<Button>().interactable);
                    Press("ShowMultiPlayer", "ShowMultiPlayerGame", kind);
                    // This call goes through Program.Press directly, so unlike the Press helper it
                    // runs no exception check on the log.
                    Program.Press("IntroManager", "MultiPlayerGame" + players);
                    // Only a random quick game shows the hourglass and logs the waiting room. An
                    // invitation does neither, and both load the game scene in multiplayer mode
                    // one frame later.
                    Assert.Equal(kind == "SetMultiplayerRandom" ? "shown" : "hidden", Panel("PanelMultiPlayerGameHourGlass"));
                    Assert.Equal(kind == "SetMultiplayerRandom", Host.Log.Contains("Play Games waiting room"));
                    Host.Frame();
                    Assert.Equal("Game", Application.loadedLevelName);
                    Assert.False(Common.gameToStartSinglePlayer);
                }
        }

        [Fact]
        public void AFailedRoomSetupLoadsNoGame()
        {
            // The room-connected callback is called directly with a failure, and one frame later
            // the Intro scene must still be loaded.
            Launch();
            ((GooglePlayGames.BasicApi.Multiplayer.RealTimeMultiplayerListener)GPGManager.Instance).OnRoomConnected(false);
            Host.Frame();
            Assert.Equal("Intro", Application.loadedLevelName);
        }

        // ---- job 19: links ----

        [Fact]
        public void LinksOpenTheMailFacebookAndStorePages()
        {
            // A rate counter of 4 makes this launch the fifth opening, so the prompt is up at
            // once.
            PlayerPrefsManager.SetRateCounter(4);
            Launch();
            Assert.Equal("shown", Panel("PanelRate"));
            Press("RateNow");
            Assert.True(Opened("market://details?id=com.example.app"));
            // The log is cleared so the last store-page check is met only by DownloadFullVersion,
            // not by the earlier RateNow line.
            Host.Log.Clear();

            Press("ShowFeedback");
            Assert.Equal("shown", Panel("PanelFeedback"));
            // Sending feedback hides its panel as well as opening the mail link.
            Press("SendFeedback");
            Assert.Equal("hidden", Panel("PanelFeedback"));
            Assert.True(Opened("mailto:feedback@studio.example?subject=Sun%20Wars%20Feedback"));
            Press("ShowFacebook");
            Assert.True(Opened("fb://page/000000000000000"));
            Press("DownloadFullVersion");
            Assert.True(Opened("market://details?id=com.example.app"));
        }

        // ---- job 20: title and decoration ----

        [Fact]
        public void TitleParticlesDriftInsideTheLetterAndSparklesShine()
        {
            // Loaded without Launch, so the title animation runs from the scene's own start.
            Host.Load("Intro");
            Host.Frame();
            PolygonCollider2D letter = Host.Find("Title").GetComponent<PolygonCollider2D>();
            QuantumIntro[] quanta = Host.All.Select(o => o.GetComponent<QuantumIntro>()).Where(q => q != null).ToArray();
            // Start positions are copied as Vector3 values, so they stay fixed while the quanta
            // move.
            Vector3[] start = quanta.Select(q => q.transform.position).ToArray();

            Host.Run(40);
            // After 40 s every title quantum must have moved yet still lie inside the title's
            // polygon collider.
            for (int i = 0; i < quanta.Length; i++)
            {
                Assert.NotEqual(start[i], quanta[i].transform.position);
                Assert.True(letter.OverlapPoint(quanta[i].transform.position), quanta[i].transform.position + " is outside");
            }
            // Each sparkle must play its random animation and sit within -7 to 7 on both axes.
            foreach (GameObject sparkle in Host.All.Where(o => o.name == "Sparkle"))
            {
                Assert.Equal("SparkleRandom", sparkle.GetComponentInChildren<Animator>().state);
                Assert.InRange(sparkle.transform.position.x, -7f, 7f);
                Assert.InRange(sparkle.transform.position.y, -7f, 7f);
            }
        }

        // ---- job 21: settings kept across restarts ----

        [Fact]
        public void SettingsSurviveARestartAndCanBeErased()
        {
            Launch();
            PlayLevel("ARIES", win: true);
            Press("HideChapter0", "HideSinglePlayer", "ShowSetup");
            // Audio off, graphics low and signing out are the settings that must survive a
            // restart.
            Program.Execute("press ButtonAudio Toggle");
            Program.Execute("press GraphicsSelector SetGraphicsLevelLow");
            Press("LogoutGPG");

            // With preferences kept, the launch stays signed out, volume is 0 with the off icon
            // shown, graphics read LOW and TAURUS is open from the win. After DeletePlayerPrefs,
            // the launch signs in, volume is 1, graphics read HIGH and TAURUS is locked.
            foreach (bool erased in new[] { false, true })
            {
                if (erased)
                    Program.Execute("press PlayerPrefsManager DeletePlayerPrefs");
                Launch();
                Assert.Equal(erased, PlayGamesState.SignedIn);
                Assert.Equal(erased ? 1f : 0f, AudioListener.volume);
                Press("ShowSetup");
                // Volume is checked again after opening setup and a 0.2 s wait, so opening the
                // setup panel must not change it.
                Program.Execute("wait 0.2");
                Assert.Equal(erased ? 1f : 0f, AudioListener.volume);
                Assert.Equal(!erased, Host.Find("ButtonAudio").GetComponent<UIToggleAudio>().Off.activeSelf);
                Assert.Equal("GRAPHICS\nLEVEL\n" + (erased ? "HIGH" : "LOW"), Host.Find("GraphicsLevel").GetComponent<Text>().text);
                Press("HideSetup", "ShowSinglePlayer", "ShowChapter0");
                Assert.Equal(erased, Locked("TAURUS"));
            }
        }
    }
}
