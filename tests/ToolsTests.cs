/*
 * Exercises the level designer's and developer's tools and the small widgets. Scenes are loaded,
 * buttons are pressed by object and message name, and logs, labels, files and component state are
 * read back. The level builder's printout and the snapshotter's files are compared with fixed
 * expectations. The debug panel is steered through its sliders with Program.Execute. The widget
 * test walks the sun-type toggles, ignore-next-click, image, setup panel, selector gauge, black
 * hole removal and the object pool.
 */
using System;
using System.IO;
using System.Linq;
using Example;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.GameKit;
using C = Common.Constellation;
using Kind = Common.TypeOfSwarm;

namespace Tests
{
    /// <summary>JOBS.md 23-27: the level designer's and developer's tools, and the small widgets.</summary>
    public class ToolsTests : Play
    {
        [Fact]
        public void TheLevelBuilderPrintsTheLayoutOfTheTaggedSuns()
        {
            Host.Load("LevelBuilder");
            Host.Frame();

            // The last log line naming AddSolarSystem holds the whole layout. Splitting on the
            // newline leaves a trailing empty entry, because the printout ends with one.
            string[] printed = Host.Log.Last(l => l.Contains("AddSolarSystem")).Split(Environment.NewLine);
            Assert.Equal(new[]
            {
                "solarSystem = AddSolarSystem(0, new Vector2(-3f, -4f), true, false, false);",
                "solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.25f, -2.5f));",
                "solarSystem2 = AddSolarSystem(1, new Vector2(-1f, 2f), false, true, false);",
                "solarSystem3 = AddSolarSystem(2, new Vector2(1f, 4f), false, true, false);",
                "solarSystem3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.5f, 1f));",
                "solarSystem4 = AddSolarSystem(3, new Vector2(3f, 3f), false, true, false);",
                "",
            }, printed);
        }

        [Fact]
        public void TheSnapshotterWritesTheConstellationAndTimeLapseFramesOverTheSnapshotLayout()
        {
            // Deleted before and after, so a stale file cannot pass the check and none is left
            // behind.
            string[] written = { "aries.png", "TL1.png", "TL2.png", "TL3.png", "TL4.png" };
            foreach (string file in written) File.Delete(file);
            try
            {
                Host.Load("Snapshot");
                Universe u = UnityEngine.Object.FindObjectOfType<Universe>();
                u.debugWinner = true;
                Host.Run(1.25f);
                // Switching SaveTimeLapse off after 1.25 s leaves TL4.png unwritten while the
                // other four files appear, and no win panel is shown.
                Host.Find("Snapshotter").GetComponent<Snapshotter>().SaveTimeLapse = false;
                Host.Run(4);

                // Seven systems with ids 1, 2, 3, 0, 1, 2, 3; the first holds two suns.
                Assert.Equal(new[] { 2, 1, 1, 1, 1, 1, 1 }, u.SolarSystems.Select(s => s.GetComponent<SolarSystem>().GetNumberOfSuns()));
                Assert.Equal(new[] { 1, 2, 3, 0, 1, 2, 3 }, u.SolarSystems.Select(s => s.GetComponent<SolarSystem>().GetID()));
                Assert.Single(u.GetComponentsInChildren<Magnetar>());
                Assert.Null(Shown("PanelWin"));
                Assert.Equal(new[] { true, true, true, true, false }, written.Select(File.Exists));
            }
            finally
            {
                foreach (string file in written) File.Delete(file);
            }
        }

        [Fact]
        public void TheFpsOverlayShowsFrameTimeQuantaInCoresAndSuns()
        {
            Universe u = StartLevel(C.ARIES);
            Host.Run(3);
            // The core quanta of all four systems after 3 s. With 20 ms frames the overlay reads
            // 50 fps, and filling 10 quanta and growing a fifth sun raise the counts by 10 and 1.
            int cores = Enumerable.Range(0, 4).Sum(id => Sun(u, id, 0).GetTotalQuantumsInCore());
            Assert.Equal(new[] { "20.0 ms (50 fps)", cores + " Quantums", "4 Suns" }, Host.Labels);

            Fill(Sun(u, 0, 0), 10);
            Grow(u, 0, 0, -2);
            Host.Frame();
            Assert.Equal(new[] { "20.0 ms (50 fps)", cores + 10 + " Quantums", "5 Suns" }, Host.Labels);
        }

        [Fact]
        public void TheDebugPanelMovesAttacksAndSendsSwarmsByTheIndicesOnItsSliders()
        {
            Universe u = StartLevel(C.TAURUS);
            SunCore home = Sun(u, 0, 0);
            // Sliders pick system 0 as source and system 2 as target, with sun 0 as the source sun
            // and sun 1 as the target sun.
            foreach (string slide in new[] { "InputSolarSystem1 0", "InputSolarSystem2 2", "InputSun1 0", "InputSun2 1" })
                Program.Execute("slide " + slide);

            Fill(home, 10);
            Host.Frame();
            // Each press sends the quanta just filled into home. The 10 go to sun 1 as ADDSUN, the
            // 6 attack system 2's sun 1, and the 4 go to a new sun placed within 5 units of the
            // origin.
            Press("DebugComm", "Sun1ToSun2");
            Swarm moved = Assert.Single(Swarms(u, 0));
            Heads(moved, Kind.ADDSUN, Sun(u, 0, 1), 10);

            Fill(home, 6);
            Host.Frame();
            Press("DebugComm", "AttackSun1ToSun2");
            Swarm attack = Swarms(u, 0).Single(s => s != moved);
            Heads(attack, Kind.ATTACK, Sun(u, 2, 1), 6);

            Fill(home, 4);
            Host.Frame();
            Press("DebugComm", "Sun1ToSunRnd");
            SunCore grown = Sun(u, 0, 2);
            Assert.True(((Vector2)grown.transform.position).magnitude <= 5);
            Assert.Contains(Swarms(u, 0), s => s.GetDestinationSun() == grown.gameObject);

            // Retargets the existing attack swarm. With InputSun1 at 1 it becomes an ADDSUN to the
            // player's sun 1, and with InputSun2 at 0 it becomes an attack on system 2's sun 0.
            Program.Execute("slide InputSwarm1 " + attack.GetID());
            Program.Execute("slide InputSun1 1");
            Press("DebugComm", "Swarm1ToSun1");
            Heads(attack, Kind.ADDSUN, Sun(u, 0, 1));
            Program.Execute("slide InputSun2 0");
            Press("DebugComm", "Swarm1ToSun2");
            Heads(attack, Kind.ATTACK, Sun(u, 2, 0));

            int swarms = Swarms(u, 0).Count;
            // Out-of-range indices 9 and 7 must neither throw nor add swarms.
            foreach (string slide in new[] { "InputSun2 9", "InputSun1 9", "InputSolarSystem1 7" })
            {
                Program.Execute("slide " + slide);
                Press("DebugComm", "Sun1ToSunRnd");
                Press("DebugComm", "AttackSun1ToSun2");
            }
            Assert.DoesNotContain(Host.Log, l => l.Contains("Exception in"));
            Assert.True(Swarms(u, 0).Count <= swarms);
        }

        [Fact]
        public void TheSmallWidgetsChooseShowGaugeSortDestroyAndPool()
        {
            Universe u = StartLevel(C.ARIES);
            ToggleSunBlackHole choice = Host.Find("SunTypeSelector").GetComponent<ToggleSunBlackHole>();
            Assert.True(choice.sun.isOn);
            choice.sun.isOn = false;
            choice.blackHole.isOn = true;
            // SelectionToggled copies the toggles into selectedType.
            Press("SunTypeSelector", "SelectionToggled");
            Assert.Equal(Common.TypeOfNewSun.BLACKHOLE, choice.selectedType);

            // After SetIgnoreNextClick the first tap on home is swallowed, and the second selects
            // it.
            Press("SunTypeSelector", "SetIgnoreNextClick");
            Tap(-3, -4);
            Assert.False(Sun(u, 0, 0).IsSelectorActive());
            Tap(-3, -4);
            Assert.True(Sun(u, 0, 0).IsSelectorActive());

            ToggleIssueHandler handler = choice.blackHole.GetComponent<ToggleIssueHandler>();
            choice.sun.isOn = choice.blackHole.isOn = false;
            // A click on the black-hole toggle turns it on and sets Common.ignoreNextClick, so
            // that click does not also act on the board.
            handler.SendMessage("OnMouseDown");
            Assert.True(choice.blackHole.isOn && Common.ignoreNextClick);
            Assert.Equal(Common.TypeOfNewSun.BLACKHOLE, handler.selectedType);

            Press("SunTypeImage", "SetSprite", "1");
            Assert.Equal("BlackHole", Host.Find("SunTypeImage").GetComponent<Image>().sprite.name);
            Press("PanelSetup", "Toggle");
            Assert.Equal("UIPanelEntrance", Shown("PanelSetup"));
            Press("PanelSetup", "Toggle");
            Assert.Equal("UIPanelExit", Shown("PanelSetup"));

            SunCore home = Sun(u, 0, 0);
            SelectorBack gauge = home.Selector.GetComponent<SelectorBack>();
            // Red 0.5 gives 45 degrees about z with the gauge flipped 180 about y. Green 0.25
            // gives 67.5 degrees.
            gauge.SetRed(0.5f);
            gauge.SetGreen(0.25f);
            Near(new Vector3(0, 180, 45), gauge.LevelRed.transform.localEulerAngles);
            Near(new Vector3(0, 0, 67.5f), gauge.LevelGreen.transform.localEulerAngles);
            MeshRenderer info = home.Info.GetComponent<MeshRenderer>();
            Assert.Equal(("Default", 10), (info.sortingLayerName, info.sortingOrder));

            u.CreateBlackHole(new Vector2(5, 5));
            // DestroySun drops the black hole from the universe's list by the next frame.
            u.GetBlackHoles().Single().GetComponent<SunDestroyer>().DestroySun();
            Host.Frame();
            Assert.Empty(u.GetBlackHoles());

            GameObjectPool pool = Sys(u, 0).QuantumPool;
            // 260 spawns give 260 distinct active objects. DestroyLike parks one inactive at
            // (-1000, -1000), and the next Spawn reuses it.
            GameObject[] spawned = Enumerable.Range(0, 260).Select(_ => pool.Spawn()).ToArray();
            Assert.Equal(260, spawned.Distinct().Count());
            Assert.All(spawned, q => Assert.True(q.activeSelf));
            pool.DestroyLike(spawned[0]);
            Assert.False(spawned[0].activeSelf);
            Near(new Vector3(-1000, -1000, 0), spawned[0].transform.position);
            Assert.Same(spawned[0], pool.Spawn());

            GameObjectPool small = new GameObjectPool();
            // Even with a last argument of 1, the second Spawn hands out a different object.
            small.Init(u, Sys(u, 0), true, Common.GameObjectType.SWARM, 1);
            Assert.NotSame(small.Spawn(), small.Spawn());
        }
    }
}
