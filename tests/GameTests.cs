/*
 * Drives whole levels of the game through scripted taps, presses, drags and multi-finger touches,
 * moves simulated time on with Host.Run and Host.Frame, then checks suns, swarms, panels, saved
 * preferences, ads and logged analytics. GameKit holds the shared helpers: lookups of systems,
 * suns and swarms by ID, input commands sent as text through Program.Execute, and shortcuts that
 * grow, fill or kill suns directly. Each GameTests method starts its scene with StartLevel or
 * Host.Load and depends on the exact seconds it runs, so moving or shortening a Run call changes
 * what the next assertion sees. Panel states are read as the name last passed to an Animator's
 * Play, so null means that panel was never animated.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using GoogleMobileAds.Api;
using GooglePlayGames;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.GameKit;
using C = Common.Constellation;
using Kind = Common.TypeOfSwarm;

namespace Tests
{
    /// <summary>What the Game scene tests share: a player's taps and presses, the game's objects by ID.</summary>
    static class GameKit
    {
        /// <summary>
        /// An unknown system ID yields null rather than throwing, because of the null-conditional
        /// before GetComponent.
        /// </summary>
        public static SolarSystem Sys(Universe u, int id) => u.GetSolarSystemByID(id)?.GetComponent<SolarSystem>();

        /// <summary>
        /// Sys's result is dereferenced directly, so an unknown system ID throws here while an
        /// unknown sun ID yields null.
        /// </summary>
        public static SunCore Sun(Universe u, int system, int id) => Sys(u, system).GetSunByID(id)?.GetComponentInChildren<SunCore>();

        /// <summary>
        /// ToList takes a snapshot, so swarms launched later need a fresh call, as the tests make
        /// after each tap.
        /// </summary>
        public static List<Swarm> Swarms(Universe u, int system) => u.GetSwarms(Sys(u, system)).ToList();

        /// <summary>A tap on the world point (or a press of a button), then a frame, as on a device.</summary>
        public static void Tap(float x, float y) => Program.Execute(System.FormattableString.Invariant($"tap {x} {y}"));

        /// <summary>
        /// The argument, when given, is appended after a space; with none the command ends at the
        /// method name.
        /// </summary>
        public static void Press(string objectName, string method, string argument = null) =>
            Program.Execute("press " + objectName + " " + method + (argument == null ? "" : " " + argument));

        /// <summary>
        /// Reads the name last passed to the object's Animator.Play; it stays null while the
        /// animator was never played, which the tests use to check that a panel never appeared.
        /// </summary>
        public static string Shown(string objectName) => Host.Find(objectName).GetComponent<Animator>().state;

        /// <summary>
        /// The text of the object's UI Text, an empty string until something sets it.
        /// </summary>
        public static string TextOf(string objectName) => Host.Find(objectName).GetComponent<Text>().text;

        /// <summary>A young sun of energy 1, as a swarm grows it, not yet attackable.</summary>
        public static SunCore Grow(SolarSystem system, float x, float y) =>
            system.AddSun(false, false, new Vector2(x, y)).GetComponentInChildren<SunCore>();

        /// <summary>
        /// Same young sun with the system looked up by ID; an unknown ID throws in the other
        /// overload when AddSun is called on null.
        /// </summary>
        public static SunCore Grow(Universe u, int system, float x, float y) => Grow(Sys(u, system), x, y);

        /// <summary>
        /// Adds quanta one call at a time straight into the core, so the level's own timers need
        /// not produce them; zero adds nothing, and Fill(sun, 50) makes fifty AddQuantumToCore
        /// calls.
        /// </summary>
        public static void Fill(SunCore sun, int quanta) => Enumerable.Range(0, quanta).ToList().ForEach(_ => sun.AddQuantumToCore());

        /// <summary>Attacks the sun one quantum at a time, as arriving attackers do, until it dies.</summary>
        public static void Kill(SunCore sun, SolarSystem attacker)
        {
            // Stops as soon as the sun reports destruction, with a cap of 200 attacks so a sun
            // that never dies ends the loop; the assertion after it then fails the test instead of
            // hanging.
            for (int i = 0; i < 200 && !sun.GetIsDestroyed(); i++) sun.SufferQuantumAttack(attacker);
            Assert.True(sun.GetIsDestroyed());
        }

        /// <summary>The swarm's kind, the sun it heads for and, unless -1, its size.</summary>
        public static void Heads(Swarm s, Common.TypeOfSwarm kind, SunCore to, int quanta = -1)
        {
            // Kind and destination are compared as one tuple, so a failure message shows both the
            // expected and the actual pair.
            Assert.Equal((kind, to.gameObject), (s.GetTypeOfSwarm(), s.GetDestinationSun()));
            // Any negative quanta skips the size check, not only the default -1.
            if (quanta >= 0) Assert.Equal(quanta, s.GetTotalQuantums());
        }

        /// <summary>
        /// Matches by prefix, so a test can leave off the trailing fields of a log line, as the
        /// ENDLOSE check does with its number.
        /// </summary>
        public static bool Logged(string start) => Host.Log.Any(l => l.StartsWith(start));

        /// <summary>
        /// Tolerates a distance under 0.001 world units; the message prints both vectors with one
        /// decimal, so a failing pair can look equal in it.
        /// </summary>
        public static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-3, expected + " != " + actual);
    }

    public class GameTests : Play
    {
        [Fact]
        public void EachKindOfLevelBuildsItsSystemsHazardsBackgroundAndTrack()
        {
            // Each row: the level and scene to start, the expected sun count of each solar system
            // in order (player first), the counts of Magnetar components and wormholes, the
            // background sprite's name, and whether the second ambient track plays instead of the
            // first. ARIES appears twice because the Tutorial scene builds it with one system
            // where Game builds four.
            var levels = new (C level, string scene, int[] suns, int magnetars, int wormholes, string background, bool secondTrack)[]
            {
                (C.ARIES, "Game", new[] { 1, 1, 1, 1 }, 0, 0, "Backgrounds/nebula", false),
                (C.LOCIS, "Game", new[] { 3, 4, 3, 4 }, 0, 1, "Backgrounds/nebula2", true),
                (C.BELL, "Game", new[] { 3, 4, 4, 4 }, 1, 0, "Backgrounds/nebula3", false),
                (C.SIMPLEX, "Game", new[] { 2, 1 }, 0, 0, "Backgrounds/nebula3", false),
                (C.ARIES, "Tutorial", new[] { 1 }, 0, 0, "Backgrounds/nebula2", true),
            };
            foreach (var l in levels)
            {
                Universe u = StartLevel(l.level, l.scene);
                List<SolarSystem> systems = u.SolarSystems.Select(s => s.GetComponent<SolarSystem>()).ToList();
                // Compares the whole sequence, so both the number of systems and their order must
                // match the row.
                Assert.Equal(l.suns, systems.Select(s => s.GetNumberOfSuns()));
                Assert.True(systems[0].IsPlayerOwner);
                Assert.All(systems.Skip(1), s => Assert.True(s.IsAIOwner && !s.IsPlayerOwner));
                Assert.Equal(l.magnetars, u.GetComponentsInChildren<Magnetar>().Length);
                Assert.Equal(l.wormholes, u.GetEinsteinRosens().Count);
                Assert.Equal(l.background, u.UniverseBackground.sprite.name);
                // Exactly one of the two ambient sources is expected to play: the second for rows
                // marked true, otherwise the first.
                Assert.Equal(l.secondTrack, u.audioSourceAmbient2.isPlaying);
                Assert.Equal(!l.secondTrack, u.audioSourceAmbient1.isPlaying);
            }
        }

        [Fact]
        public void SunsBuildAndDrainShieldsBreedOrbitingQuantaBoomPulseAndSelfDestruct()
        {
            Universe u = StartLevel(C.ARIES);
            SunCore home = Sun(u, 0, 0);
            // After 1.1 seconds the home sun is expected at full core energy 20, corona on, with
            // 19 or 20 quanta already in its shield.
            Host.Run(1.1f);
            Assert.InRange(home.GetQuantumsInShield(), 19, 20);
            Assert.Equal(20, home.GetCoreEnergy());
            Assert.True(home.SunCorona.activeSelf);

            // Twenty more seconds drain the shield to 15–17 and leave 5–7 quanta in the core, at
            // least one of them orbiting.
            Host.Run(20);
            Assert.InRange(home.GetQuantumsInShield(), 15, 17);
            Assert.InRange(home.GetTotalQuantumsInCore(), 5, 7);
            Assert.Contains(home.GetQuantumsInCore(), q => q.quantumStatus == Quantum.MovementType.ORBITING);

            // Fifty quanta put straight into the core are expected to start the SunPulse animation
            // on the sun's sprite within 1.1 seconds.
            Fill(home, 50);
            Host.Run(1.1f);
            Assert.Equal("SunPulse", home.SunSprite.GetComponent<Animator>().state);

            SolarSystem player = Sys(u, 0);
            // A sun grown this way starts at energy 1 with no corona; IncreaseCoreEnergy is called
            // until it returns false, which the test expects at 20, with the corona on and SunBoom
            // played on SunBoom1.
            SunCore grown = Grow(player, 0, -2);
            Assert.Equal(1, grown.GetCoreEnergy());
            Assert.False(grown.SunCorona.activeSelf);
            while (grown.IncreaseCoreEnergy()) { }
            Assert.Equal(20, grown.GetCoreEnergy());
            Assert.True(grown.SunCorona.activeSelf);
            Assert.Equal("SunBoom", Shown("SunBoom1"));
            // Three attacks from system 1 take one energy each, 20 to 17, and the corona is
            // expected off again at 17.
            for (int i = 0; i < 3; i++) grown.SufferQuantumAttack(Sys(u, 1));
            Assert.Equal(17, grown.GetCoreEnergy());
            Assert.False(grown.SunCorona.activeSelf);

            // A second grown sun that nothing feeds: after 29 seconds it still belongs to the
            // player, and by 31 it is gone without leaving a black hole, while the first grown sun
            // has regained its 20 energy and corona.
            GameObject idle = Grow(player, -5, -1).sun;
            Host.Run(29);
            Assert.Contains(idle, player.ListOfSuns);
            Assert.Equal(20, grown.GetCoreEnergy());
            Assert.True(grown.SunCorona.activeSelf);
            Host.Run(2);
            Assert.DoesNotContain(idle, player.ListOfSuns);
            Assert.Empty(u.GetBlackHoles());
        }

        [Fact]
        public void TapsSelectSendAttackGrowAndRedirectASwarm()
        {
            // p0 is filled with exactly 10 quanta so that the size of the swarm it sends can be
            // checked.
            Universe u = StartLevel(C.TAURUS);
            Host.Run(1);
            SunCore p0 = Sun(u, 0, 0), p1 = Sun(u, 0, 1);
            Fill(p0, 10);

            // The tap at (-1, -2) is expected to select p0, and the one at (1, -1) to send all ten
            // quanta to p1 as an ADDSUN swarm, clearing the selection.
            Tap(-1, -2);
            Assert.True(p0.IsSelectorActive());
            Tap(1, -1);
            Assert.False(p0.IsSelectorActive());
            Swarm sent = Assert.Single(Swarms(u, 0));
            Heads(sent, Kind.ADDSUN, p1, 10);

            Host.Run(0.6f);
            // After 0.6 seconds the swarm has moved; tapping its current position selects it, and
            // the next tap, at (2, 3), turns it into an attack on system 2's sun 1.
            Tap(sent.GetPosition().x, sent.GetPosition().y);
            Assert.True(sent.GetIsSelected());
            Tap(2, 3);
            Heads(sent, Kind.ATTACK, Sun(u, 2, 1));

            Host.Run(0.6f);
            // Eight fresh quanta sent from p0 by a tap at (-4, 0) make a second, separate attack
            // swarm on system 2's sun 0.
            Fill(p0, 8);
            Tap(-1, -2);
            Tap(-4, 0);
            Swarm attack = Swarms(u, 0).Single(s => s != sent);
            Heads(attack, Kind.ATTACK, Sun(u, 2, 0), 8);

            Host.Run(0.6f);
            // Five quanta sent to the empty point (-1, -5) grow a third player sun there, with the
            // five-quantum swarm heading for it and p0 deselected.
            Fill(p0, 5);
            Tap(-1, -2);
            Tap(-1, -5);
            Assert.Equal(3, Sys(u, 0).GetNumberOfSuns());
            SunCore grown = Sun(u, 0, 2);
            Near(new Vector3(-1, -5, 0), grown.transform.position);
            Assert.Contains(Swarms(u, 0), s => s.GetDestinationSun() == grown.gameObject && s.GetTotalQuantums() == 5);
            Assert.False(p0.IsSelectorActive());
        }

        [Fact]
        public void AnAttackTakesShieldThenEnergyAndTheDeadSunLeavesABlackHoleAndRewards()
        {
            Universe u = StartLevel(C.ARIES);
            Host.Run(1.5f);
            Fill(Sun(u, 0, 0), 50);
            // The 50 quanta are sent from the home sun, tapped at (-3, -4), to the enemy at (-1,
            // 2).
            Tap(-3, -4);
            Tap(-1, 2);
            SunCore enemy = Sun(u, 1, 0);
            Swarm attack = Assert.Single(Swarms(u, 0));
            // Advances one frame at a time, up to 500, until the enemy dies. Each frame checks the
            // order of damage: once its energy is below 20, its shield and core must both be
            // empty, so energy falls only after the quanta are gone.
            for (int f = 0; f < 500 && !enemy.GetIsDestroyed(); f++)
            {
                Host.Frame();
                if (enemy.GetCoreEnergy() < 20) Assert.Equal(0, enemy.GetQuantumsInShield() + enemy.GetTotalQuantumsInCore());
            }
            Assert.True(enemy.GetIsDestroyed());

            // The dead sun leaves exactly one black hole at its own position and two reward swarms
            // of 5 quanta, and the surviving attackers turn back home as ADDSUN.
            SunCore hole = Assert.Single(u.GetBlackHoles());
            Near(new Vector3(-1, 2, 0), hole.transform.position);
            List<Swarm> rewards = Swarms(u, 0).Where(s => s.IsGeneratedAsReward).ToList();
            Assert.Equal(new[] { 5, 5 }, rewards.Select(s => s.GetTotalQuantums()));
            Heads(attack, Kind.ADDSUN, Sun(u, 0, 0));

            // Within 1.1 seconds the rewards head for the home sun, and 2 seconds later the black
            // hole is expected active.
            Host.Run(1.1f);
            Assert.All(rewards, s => Assert.Equal(Sun(u, 0, 0).gameObject, s.GetDestinationSun()));
            Host.Run(2);
            Assert.True(hole.BlackHoleIsActive);
        }

        [Fact]
        public void EverySecondTheAIAttacksSaturatedSunsGrowsReinforcesAndDefends()
        {
            Universe u = StartLevel(C.ARIES);
            // Each block below fills one AI system, waits 1.1 seconds, just past one AI decision,
            // and checks the single swarm it launched.
            Host.Run(1);
            Fill(Sun(u, 0, 0), 50);
            // With the player's sun at 50, system 1's 25 quanta are expected to go out as an
            // attack on it.
            Fill(Sun(u, 1, 0), 25);
            Host.Run(1.1f);
            Swarm attack = Assert.Single(Swarms(u, 1));
            Heads(attack, Kind.ATTACK, Sun(u, 0, 0));

            // System 2, filled to 20 with one sun, grows a second sun and sends all 20 quanta to
            // it.
            Fill(Sun(u, 2, 0), 20);
            Host.Run(1.1f);
            Assert.Equal(2, Sys(u, 2).GetNumberOfSuns());
            Swarm grow = Assert.Single(Swarms(u, 2));
            Heads(grow, Kind.ADDSUN, Sun(u, 2, 1), 20);

            // System 3 gets a young sun at (5, 0); with 25 quanta in its main sun, it sends
            // reinforcements to the young one.
            SunCore weak = Grow(u, 3, 5, 0);
            Fill(Sun(u, 3, 0), 25);
            Host.Run(1.1f);
            Swarm help = Assert.Single(Swarms(u, 3));
            Heads(help, Kind.ADDSUN, weak);

            // A player attack tapped at (3, 3) while those reinforcements travel makes system 3
            // turn that swarm back to its main sun to defend.
            Fill(Sun(u, 0, 0), 50);
            Tap(-3, -4);
            Tap(3, 3);
            Host.Run(1.1f);
            Assert.Equal(Sun(u, 3, 0).gameObject, help.GetDestinationSun());
        }

        [Fact]
        public void AWinReachedFromTheIntroSavesTheNextLevelAndPostsTimeAndAchievements()
        {
            SignIn();
            Host.Load("Intro");
            Host.Frame();
            Press("IntroManager", "ShowMenu");
            Press("IntroManager", "ShowSinglePlayer");
            Press("IntroManager", "ShowChapter0");
            // The level is reached through the intro menus, as a player would, and the game runs
            // 10 seconds before the three AI suns are killed outright.
            Press("ARIES", "SinglePlayerStart");
            Assert.Equal("Game", Application.loadedLevelName);
            Host.Run(10);
            Universe u = Object.FindObjectOfType<Universe>();
            for (int id = 1; id <= 3; id++) Kill(Sun(u, id, 0), Sys(u, 0));
            Host.Run(1.1f);

            // Just after, the win panel is pinned, the lose panel was never played, level 1 is
            // saved as passed, and the posted ARIES score lies between 10000 and 11200.
            Assert.Equal("UIPanelPinnedEntrance", Shown("PanelWin"));
            Assert.Null(Shown("PanelLose"));
            Assert.Equal(1, PlayerPrefsManager.GetLastLevelPassed());
            Assert.InRange(PlayGamesState.Scores["LEADERBOARD_ID_ARIES"], 10000, 11200);
            // xUnit's Subset takes the larger set first, so all three IDs must be among the posted
            // achievements, with others allowed.
            Assert.Subset(PlayGamesState.Achievements.ToHashSet(),
                new HashSet<string> { "ACHIEVEMENT_ID_FIRST_WIN", "ACHIEVEMENT_ID_FIVE_MINUTES", "ACHIEVEMENT_ID_BLACK_HOLE" });
            Assert.True(Logged("GA event LEVEL ENDWIN ARIES 1"));

            // Leaving through the win panel returns to Intro and shows exactly one interstitial
            // ad.
            Press("PanelWin", "Exit");
            Assert.Equal("Intro", Application.loadedLevelName);
            Assert.Equal(1, AdState.InterstitialsShown);
            Assert.True(Logged("AdMob interstitial shown"));
        }

        [Fact]
        public void ALossWhenThePlayerHasNoAttackableSunRaisesTheDifficultyAndExitsWithAnAd()
        {
            Universe u = StartLevel(C.ARIES);
            Host.Run(2);
            // The player keeps only a young, not yet attackable sun, so killing the home sun
            // leaves nothing attackable and the level is lost.
            Grow(u, 0, -5, -4);
            Kill(Sun(u, 0, 0), Sys(u, 1));
            Host.Run(1.1f);

            Assert.Equal("UIPanelPinnedEntrance", Shown("PanelLose"));
            Assert.Null(Shown("PanelWin"));
            // The loss raises ARIES's difficulty multiplier to 2 and saves no level; after 2 more
            // seconds the multiplier must still be 2.
            Assert.Equal(2, PlayerPrefsManager.GetDifficultMultiplier(C.ARIES));
            Assert.Equal(0, PlayerPrefsManager.GetLastLevelPassed());
            Assert.True(Logged("GA event LEVEL ENDLOSE ARIES "));
            Host.Run(2);
            Assert.Equal(2, PlayerPrefsManager.GetDifficultMultiplier(C.ARIES));

            // Exiting after a loss returns to Intro with one interstitial and sets
            // Common.LoadLevelMenu.
            Press("PanelLose", "Exit");
            Assert.Equal("Intro", Application.loadedLevelName);
            Assert.Equal(1, AdState.InterstitialsShown);
            Assert.True(Common.LoadLevelMenu);
        }

        [Fact]
        public void TheMenuOpensPausesPinsCentresWinsRestartsAndExits()
        {
            Universe u = StartLevel(C.ARIES);
            Host.Run(1);
            Press("PanelMenu", "Toggle");
            Assert.Equal("UIPanelEntrance", Shown("PanelMenu"));
            // Pausing sets time scale 0 and shows the Off image; the level clock is compared
            // exactly, so it must not move at all during 2 seconds of frames.
            Press("ButtonPlay", "Toggle");
            Assert.Equal(0, Time.timeScale);
            UITogglePlay play = Host.Find("ButtonPlay").GetComponent<UITogglePlay>();
            Assert.True(play.Off.activeSelf && !play.On.activeSelf);
            float paused = Time.timeSinceLevelLoad;
            Host.Run(2);
            Assert.Equal(paused, Time.timeSinceLevelLoad);
            // Resuming sets time scale 1 and is expected to close the menu panel as well.
            Press("ButtonPlay", "Toggle");
            Assert.Equal(1, Time.timeScale);
            Assert.Equal("UIPanelExit", Shown("PanelMenu"));

            // Pinning from an open menu closes the menu and pins the power panel, saving the
            // choice; opening the menu again slides the pinned panel out.
            Press("PanelMenu", "Toggle");
            Press("PanelMenu", "Pin");
            Assert.Equal(("UIPanelExit", "UIPanelPinnedEntrance"), (Shown("PanelMenu"), Shown("PanelPower")));
            Assert.True(PlayerPrefsManager.GetPinPowerFrame());
            Press("PanelMenu", "Toggle");
            Assert.Equal("UIPanelPinnedExit", Shown("PanelPower"));

            Camera camera = Camera.main;
            // The camera is moved, turned 30 degrees and zoomed to 4 before ZeroCamera; the reset
            // keeps z at -10 and leaves the menu and power panel as they were.
            camera.transform.position = new Vector3(3, 2, -10);
            camera.transform.eulerAngles = new Vector3(0, 0, 30);
            camera.orthographicSize = 4;
            Press("PanelMenu", "ZeroCamera");
            Assert.Equal(new Vector3(0, 0, -10), camera.transform.position);
            // The angle is compared after rounding to 3 decimals.
            Assert.Equal(0, camera.transform.eulerAngles.z, 3);
            Assert.Equal(Common.ORTO_SIZE_DEFAULT, camera.orthographicSize);
            Assert.Equal(("UIPanelExit", "UIPanelPinnedEntrance"), (Shown("PanelMenu"), Shown("PanelPower")));

            // WinDebug wins directly; RestartLevel then rebuilds all four systems with no win
            // panel, while the power panel comes back pinned.
            Press("PanelMenu", "WinDebug");
            Host.Run(1.1f);
            Assert.Equal("UIPanelPinnedEntrance", Shown("PanelWin"));

            Press("PanelMenu", "RestartLevel");
            Host.Frame();
            Universe again = Object.FindObjectOfType<Universe>();
            Assert.Equal(4, again.SolarSystems.Count);
            Assert.Null(Shown("PanelWin"));
            Assert.Equal("UIPanelPinnedEntrance", Shown("PanelPower"));

            Press("PanelMenu", "Exit");
            Assert.Equal("Intro", Application.loadedLevelName);
            Assert.Equal(1, AdState.InterstitialsShown);
        }

        [Fact]
        public void TheHeadUpDisplayShowsTimePowerSpeedAndRemembersSoundAndGraphics()
        {
            Universe u = StartLevel(C.ARIES);
            Host.Run(5.1f);
            // Whole seconds are shown as minutes and seconds, so 5.1 seconds reads 00 : 05.
            Assert.Equal("00 : 05", TextOf("TimerText"));

            Press("PanelMenu", "Toggle");
            Press("PanelMenu", "Pin");
            Host.Run(1);
            // Each system's power bar width must equal its core quanta plus its suns plus one,
            // compared after rounding to whole numbers; 6 core quanta and 1 sun, for example, give
            // 8.
            for (int i = 0; i < 4; i++)
            {
                SolarSystem s = Sys(u, i);
                float expected = s.GetTotalQuantumsInCore() + s.GetNumberOfSuns() + 1;
                Assert.Equal(expected, Host.Find("Value" + (i + 1)).GetComponent<RectTransform>().sizeDelta.x, 0);
            }

            // Dragging the slider to y 110, 500 and 0 is expected to set time speeds 2, 3 and 1,
            // each echoed in the label.
            foreach ((string y, float scale) in new[] { ("110", 2f), ("500", 3f), ("0", 1f) })
            {
                Program.Execute("drag TimeSpeedSlider 0 " + y);
                Assert.Equal(scale, Time.timeScale);
                Assert.Equal("TIMESPEED " + scale, TextOf("TimeSpeedText"));
            }

            // Muting sets the listener volume to 0 and saves it; low graphics shows its label
            // after 0.3 seconds, caps every corona at 10 particles and turns the background
            // animation off.
            Press("ButtonAudio", "Toggle");
            Assert.Equal(0, AudioListener.volume);
            Assert.True(PlayerPrefsManager.GetMute());
            Press("GraphicsSelector", "SetGraphicsLevelLow");
            Host.Run(0.3f);
            Assert.Equal("GRAPHICS\nLEVEL\nLOW", TextOf("GraphicsLevel"));
            AssertGraphics(u, 10, false);

            // After Host.Reset(keepPrefs: true) the level must start muted and at low graphics
            // again; medium then raises coronas to 30 particles and animates the background.
            Host.Reset(keepPrefs: true);
            u = StartLevel(C.ARIES);
            Assert.Equal(0, AudioListener.volume);
            Assert.True(Host.Find("ButtonAudio").GetComponent<UIToggleAudio>().Off.activeSelf);
            AssertGraphics(u, 10, false);
            Press("GraphicsSelector", "SetGraphicsLevelMed");
            AssertGraphics(u, 30, true);
        }

        static void AssertGraphics(Universe u, int particles, bool animated)
        {
            // Checks every SunCore in the universe, so one corona with another particle cap fails
            // the whole check.
            Assert.All(u.GetComponentsInChildren<SunCore>(), s => Assert.Equal(particles, s.SunCorona.GetComponent<ParticleSystem>().maxParticles));
            Assert.Equal(animated, Host.Find("Background").GetComponent<Animator>().enabled);
        }

        [Fact]
        public void AMutedLevelStaysMutedWhenRestarted()
        {
            StartLevel(C.ARIES);
            // A mute set before a restart must survive it, both as listener volume and as the
            // saved preference.
            Press("ButtonAudio", "Toggle");
            Press("PanelMenu", "RestartLevel");
            Host.Frame();
            Assert.Equal(0, AudioListener.volume);
            Assert.True(PlayerPrefsManager.GetMute());
        }

        [Fact]
        public void TwoFingersPanZoomAndTurnTheCameraUnlessASunIsSelected()
        {
            StartLevel(C.ARIES);
            Transform camera = Camera.main.transform;
            // Fingers start 200 px apart at (540, 360) and (740, 360); here both move 100 px left,
            // keeping distance and angle, a pure pan. The midpoint going from x 640 to 540 should
            // move the camera 100 × 14/720 ≈ 1.94 units along +x, with y unchanged.
            Gesture("440 360 640 360");
            Assert.Equal(200 * 7f / 720, camera.position.x, 3);
            Assert.Equal(0, camera.position.y, 3);

            // Fingers spread from 200 to 400 px around the same midpoint, x 640: a pure zoom
            // halving the orthographic size from 7 to 3.5.
            Gesture("440 360 840 360");
            Assert.Equal(3.5f, Camera.main.orthographicSize, 3);

            // The fingers end vertical at the same midpoint and distance: a 90-degree turn with no
            // pan or zoom, read back as 270 because euler angles wrap into 0–360.
            Gesture("640 260 640 460");
            Assert.Equal(270, camera.eulerAngles.z, 1);

            Vector3 before = camera.position;
            // A tap selecting the sun at (-3, -4) blocks the gesture, so position and size stay as
            // they were.
            Tap(-3, -4);
            Gesture("100 100 900 600");
            Assert.Equal(before, camera.position);
            Assert.Equal(3.5f, Camera.main.orthographicSize, 3);
        }

        [Fact]
        public void ACameraGestureStartsAfreshWhenAFingerIsPutBackOrASelectionEnds()
        {
            StartLevel(C.ARIES);
            // The second finger is lifted for one frame and put back; the spread from 200 to 400
            // px that follows must not zoom, because the gesture starts again from where the
            // finger returned.
            Program.Execute("touch 540 360 740 360");
            Host.SetTouches(new Vector2(540, 360));
            Host.Frame();
            Program.Execute("touch 540 360 940 360");
            Assert.Equal(7f, Camera.main.orthographicSize, 3);

            // A gesture made while a sun is selected, then a tap that deselects it: the next
            // touch, already 400 px apart, starts a new gesture, so neither zoom nor pan follows.
            Tap(-3, -4);
            Program.Execute("touch 440 360 840 360");
            Tap(-3, -4);
            Assert.False(Object.FindObjectOfType<Universe>().GetIsSomethingSelected());
            Program.Execute("touch 440 360 840 360");
            Assert.Equal(7f, Camera.main.orthographicSize, 3);
            // The cast to Vector2 drops z before it converts back with z 0, so only x and y are
            // compared with the origin.
            Near(Vector3.zero, (Vector2)Camera.main.transform.position);
        }

        /// <summary>Two fingers down at screen points (540, 360) and (740, 360), moved to the given ones, lifted.</summary>
        static void Gesture(string to)
        {
            // Release ends each gesture, so every call starts again from the same two points.
            foreach (string command in new[] { "touch 540 360 740 360", "touch " + to, "release" }) Program.Execute(command);
        }

        [Fact]
        public void TheTutorialStartsFromTheMenuAndAdvancesOnTimersAndEvents()
        {
            SignIn();
            Host.Load("Intro");
            Host.Frame();
            Press("IntroManager", "ShowMenu");
            Press("IntroManager", "ShowSinglePlayer");
            Press("ButtonTutorial", "StartTutorial");
            Assert.Equal("Tutorial", Application.loadedLevelName);
            Host.Frame();
            Universe u = Object.FindObjectOfType<Universe>();
            // Starting the tutorial from the menu is expected to set the constellation to start to
            // TUTORIAL.
            Assert.Equal(C.TUTORIAL, Common.constellationToStart);

            // Steps advance on timers: Step1 after 2.1 seconds, Step6 by 32.1 seconds, and Step6
            // stays for 10 more seconds while it waits for the player.
            Host.Run(2.1f);
            Assert.Equal(new[] { "Step1" }, ShownSteps());
            Host.Run(30);
            Assert.Equal(new[] { "Step6" }, ShownSteps());
            Host.Run(10);
            Assert.Equal(new[] { "Step6" }, ShownSteps());

            // Sending quanta from (0, -2) to (3, -2) moves on to Step7; the loop keeps sending
            // every 3 seconds, with no cap on rounds, until the second sun reaches full energy 20,
            // which brings Step8.
            Tap(0, -2);
            Tap(3, -2);
            Assert.Equal(new[] { "Step7" }, ShownSteps());
            SunCore grown = Sun(u, 0, 1);
            while (grown.GetCoreEnergy() < 20)
            {
                Tap(0, -2);
                Tap(3, -2);
                Host.Run(3);
            }
            Assert.Equal(new[] { "Step8" }, ShownSteps());
            // Still one system at Step8; 12 seconds later Step10 comes with an AI system added,
            // and 12 more bring Step12.
            Assert.Single(u.SolarSystems);
            Host.Run(12);
            Assert.Equal(new[] { "Step10" }, ShownSteps());
            Assert.True(Sys(u, 1).IsAIOwner);
            Host.Run(12);
            Assert.Equal(new[] { "Step12" }, ShownSteps());
            // Killing the AI sun moves to Step13 on the next frame; the tutorial then runs to
            // Step17 without the win panel ever being played.
            Kill(Sun(u, 1, 0), Sys(u, 0));
            Host.Frame();
            Assert.Equal(new[] { "Step13" }, ShownSteps());
            Host.Run(25);
            Assert.Equal(new[] { "Step17" }, ShownSteps());
            Assert.Null(Shown("PanelWin"));

            // Exiting is expected to post the tutorial achievement.
            Press("PanelMenu", "Exit");
            Assert.Contains("ACHIEVEMENT_ID_TUTORIAL", PlayGamesState.Achievements);
        }

        /// <summary>
        /// The names of the Text objects found under Tutorial, which the tests read as the steps on
        /// screen.
        /// </summary>
        static string[] ShownSteps() =>
            Host.Find("Tutorial").GetComponentsInChildren<Text>().Select(t => t.gameObject.name).ToArray();

        [Fact]
        public void RestartingTheTutorialRestartsTheTutorial()
        {
            // A restart from the Tutorial scene reloads Tutorial rather than a Game level and
            // records no level as passed.
            StartLevel(C.ARIES, "Tutorial");
            Host.Run(2);
            Press("PanelMenu", "RestartLevel");
            Host.Run(2);
            Assert.Equal("Tutorial", Application.loadedLevelName);
            Assert.Equal(0, PlayerPrefsManager.GetLastLevelPassed());
        }

        [Fact]
        public void TheBannerCyclesOnceLoadedAndTheInterstitialShowsOnExit()
        {
            // Timeline from the level start: hidden at first, loaded and shown after one frame,
            // hidden by 5.1 s, still hidden at 89.9 s, shown again by 90.2 s, hidden by 95.3 s and
            // hidden at 195.3 s; no interstitial plays before Exit.
            StartLevel(C.ARIES);
            Assert.True(Logged("AdMob banner hidden"));
            Assert.False(AdState.BannerVisible);
            Host.Frame();
            Assert.True(AdState.BannerLoaded && AdState.BannerVisible);
            Host.Run(5.1f);
            Assert.False(AdState.BannerVisible);
            Host.Run(84.8f);
            Assert.False(AdState.BannerVisible);
            Host.Run(0.3f);
            Assert.True(AdState.BannerVisible);
            Host.Run(5.1f);
            Assert.False(AdState.BannerVisible);
            Host.Run(100);
            Assert.False(AdState.BannerVisible);
            Assert.Equal(0, AdState.InterstitialsShown);

            Press("PanelMenu", "Exit");
            Assert.Equal(1, AdState.InterstitialsShown);

            // A new level start must show the banner once more after its first frame, counted as
            // one more log line.
            int shown = Host.Log.Count(l => l.StartsWith("AdMob banner shown"));
            StartLevel(C.ARIES);
            Host.Frame();
            Assert.Equal(shown + 1, Host.Log.Count(l => l.StartsWith("AdMob banner shown")));
        }

        [Fact]
        public void AnalyticsLogScreensAndEventsOfLoginRateLevelStartAndSave()
        {
            // Preset preferences: a past Play Games exit, a rate counter of 4 and a save counter
            // of 2, which the intro is expected to answer with a failed login event, the rate
            // panel and later the save panel.
            PlayerPrefsManager.SetGPGExit(true);
            PlayerPrefsManager.SetRateCounter(4);
            PlayerPrefsManager.SetSaveCounter(2);
            Host.Load("Intro");
            Host.Frame();
            Assert.True(Logged("GA screen Intro ARIES"));
            Host.Run(1.1f);
            // The login event is expected within 1.1 seconds of the intro's first frame.
            Assert.True(Logged("GA event GPG LOGIN False 1"));

            Press("IntroManager", "ShowMenu");
            Assert.True(Host.Find("PanelRate").activeSelf);
            Press("IntroManager", "RateLater");
            // The doubled space in the expected line stands for an empty field between the event
            // and its count.
            Assert.True(Logged("GA event RATE RATELATER  1"));

            Press("IntroManager", "ShowSinglePlayer");
            Press("IntroManager", "ShowChapter0");
            Press("ARIES", "SinglePlayerStart");
            Host.Frame();
            Assert.True(Logged("GA screen Game ARIES"));
            Assert.True(Logged("GA event LEVEL START ARIES 0"));

            Press("PanelMenu", "Exit");
            Host.Frame();
            // Leaving the level shows the save panel in the intro, and SaveLater logs its event.
            Assert.True(Host.Find("PanelSave").activeSelf);
            Press("IntroManager", "SaveLater");
            Assert.True(Logged("GA event SAVE SAVELATER  1"));
        }
    }
}
