/*
 * Drives whole levels through taps and frames to check the core play rules: which suns a tap
 * selects, how an attack drains a sun, where new suns may go, when a swarm takes a newborn
 * quantum, when a level counts as won and what a destroyed sun leaves behind. Suns and systems are
 * reached by system id and sun index through the GameKit helpers. Each test starts from the fresh
 * state the Play constructor builds, so the tapped coordinates are those of each level's fixed
 * layout.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;
using static Tests.GameKit;
using C = Common.Constellation;
using Kind = Common.TypeOfSwarm;

namespace Tests
{
    /// <summary>The rules that JOBS.md 3, 4 and 6 rest on.</summary>
    public class RuleTests : Play
    {
        [Fact]
        public void ATapSelectsOnlyThePlayersOwnSuns()
        {
            Universe u = StartLevel(C.TAURUS);
            SunCore p0 = Sun(u, 0, 0), p1 = Sun(u, 0, 1), enemy = Sun(u, 2, 0);
            // A tap on an enemy sun with nothing selected selects nothing, and a second tap on the
            // selected sun clears the selection.
            Tap(-4, 0);
            Assert.False(u.GetIsSomethingSelected());
            Tap(-1, -2);
            Assert.Equal(p0.gameObject, u.GetSunSelected());
            Tap(-1, -2);
            Assert.False(u.GetIsSomethingSelected());

            // Tapping the enemy with p0 selected clears the selection and lights nothing. Tapping
            // p1 with p0 selected moves the selection without sending a swarm.
            Tap(-1, -2);
            Tap(-4, 0);
            Assert.False(u.GetIsSomethingSelected());
            Assert.False(enemy.IsSelectorActive());
            Tap(-1, -2);
            Tap(1, -1);
            Assert.Equal(p1.gameObject, u.GetSunSelected());
            Assert.False(p0.IsSelectorActive());
            Assert.Empty(Swarms(u, 0));
        }

        [Fact]
        public void AnEnemySunFlashedByAnAttackIsNoSelection()
        {
            Universe u = StartLevel(C.TAURUS);
            Host.Run(1);
            SunCore p0 = Sun(u, 0, 0), enemy = Sun(u, 2, 0);
            // With both suns holding quanta, tapping the enemy launches an attack and lights its
            // selector. The next tap must add no enemy sun and must not stop p0 being selected
            // again.
            Fill(p0, 8);
            Fill(enemy, 5);
            int suns = Sys(u, 2).GetNumberOfSuns();
            Tap(-1, -2);
            Tap(-4, 0);
            Assert.True(enemy.IsSelectorActive());
            Tap(-1, -5);
            Assert.Equal(suns, Sys(u, 2).GetNumberOfSuns());
            Tap(-1, -2);
            Assert.Equal(p0.gameObject, u.GetSunSelected());
            Assert.Empty(Swarms(u, 2));
        }

        [Fact]
        public void AnAttackTakesTheShieldFirstThenTheCoreThenTheEnergy()
        {
            Universe u = StartLevel(C.ARIES);
            Host.Run(1.1f);
            SunCore sun = Sun(u, 1, 0);
            Fill(sun, 3);
            SolarSystem attacker = Sys(u, 0);
            // Each hit first strips one shield quantum, returning 3 while energy stays 20. The
            // three core quanta then go one per hit, returning 2, 1, 0. Energy then falls by one
            // per hit, and the twentieth such hit destroys the sun.
            for (int shield = sun.GetQuantumsInShield(); shield > 0; shield--)
            {
                Assert.Equal(3, sun.SufferQuantumAttack(attacker));
                Assert.Equal((shield - 1, 20f), (sun.GetQuantumsInShield(), sun.GetCoreEnergy()));
            }
            for (int core = 2; core >= 0; core--)
            {
                Assert.Equal(core, sun.SufferQuantumAttack(attacker));
                Assert.Equal((0, 20f), (sun.GetQuantumsInShield(), sun.GetCoreEnergy()));
            }
            for (int energy = 19; energy > 0; energy--)
            {
                Assert.Equal(0, sun.SufferQuantumAttack(attacker));
                Assert.Equal(energy, sun.GetCoreEnergy());
                Assert.False(sun.GetIsDestroyed());
            }
            sun.SufferQuantumAttack(attacker);
            Assert.True(sun.GetIsDestroyed());
        }

        [Fact]
        public void ANewSunIsRefusedOnATakenPointAndBeyondFiveSuns()
        {
            Universe u = StartLevel(C.ARIES);
            SunCore home = Sun(u, 0, 0);
            SolarSystem player = Sys(u, 0);
            Fill(home, 10);
            // The tap at (-1, 3) is refused, so no sun is added, no swarm leaves and home stays
            // selected. The free point (-5, -1) adds a second sun.
            Tap(-3, -4);
            Tap(-1, 3);
            Assert.Equal(1, player.GetNumberOfSuns());
            Assert.Empty(Swarms(u, 0));
            Assert.True(home.IsSelectorActive());
            Tap(-5, -1);
            Assert.Equal(2, player.GetNumberOfSuns());

            // Three more suns make five, so a sixth placement is refused without spending a swarm
            // and leaves home selected.
            foreach (Vector2 p in new[] { new Vector2(-5, -6), new Vector2(-6, -3), new Vector2(-1, -6) })
                player.AddSun(false, false, p);
            Fill(home, 5);
            Tap(-3, -4);
            int swarms = Swarms(u, 0).Count;
            Tap(1, -4);
            Assert.Equal(5, player.GetNumberOfSuns());
            Assert.Equal(swarms, Swarms(u, 0).Count);
            Assert.True(home.IsSelectorActive());
        }

        [Fact]
        public void AQuantumBornInTheFrameBeforeATapLeavesWithTheSwarm()
        {
            Universe u = StartLevel(C.ARIES);
            SunCore home = Sun(u, 0, 0);
            Host.Run(12);
            Tap(-3, -4);
            int core = home.GetTotalQuantumsInCore();
            while (home.GetTotalQuantumsInCore() == core) Host.Frame();
            Tap(-1, -4);
            int sent = Assert.Single(Swarms(u, 0)).GetTotalQuantums();
            Assert.Equal(core + 1, sent);
            Host.Run(30);
            Assert.Equal(1 + sent, Sun(u, 0, 1).GetCoreEnergy());
            Assert.Empty(Swarms(u, 0));
        }

        [Fact]
        public void TheWinWaitsForTheLastAttackableAISunAndIgnoresAGrowingOne()
        {
            Universe u = StartLevel(C.TREE);
            Host.Run(2);
            SolarSystem player = Sys(u, 0), ai = Sys(u, 2);
            // Only the AI's first sun and a growing one are left. The win panel stays hidden until
            // that first sun dies, and the win then records Christmas progress only.
            foreach (GameObject sun in Sys(u, 1).ListOfSuns.ToList())
                Kill(sun.GetComponentInChildren<SunCore>(), player);
            foreach (GameObject sun in ai.ListOfSuns.Skip(1).ToList())
                Kill(sun.GetComponentInChildren<SunCore>(), player);
            Grow(ai, 5, 5);
            Host.Run(1.1f);
            Assert.Null(Shown("PanelWin"));

            Kill(Sun(u, 2, 0), player);
            Host.Run(1.1f);
            Assert.Equal("UIPanelPinnedEntrance", Shown("PanelWin"));
            Assert.Equal(1, PlayerPrefsManager.GetLastLevelPassedChristmas());
            Assert.Equal(0, PlayerPrefsManager.GetLastLevelPassed());
        }

        [Fact]
        public void ADeadSunLeavesABlackHoleOnlyIfAttackableRewardsItsKillerAndStopsSwarmsHeadingThere()
        {
            Universe u = StartLevel(C.ARIES);
            Host.Run(2);
            Fill(Sun(u, 1, 0), 10);
            Host.Frame();
            // Killing system 2's target sun leaves one black hole at (1, 4) and gives system 3 two
            // reward swarms of 5. It also turns the swarm heading there into an ADDSUN to its own
            // sun.
            u.RemoteMessageAttackFromSunToSun(1, 2, 0, 0);
            Swarm heading = Assert.Single(Swarms(u, 1));
            SolarSystem killer = Sys(u, 3);

            Kill(Sun(u, 2, 0), killer);
            Near(new Vector3(1, 4, 0), Assert.Single(u.GetBlackHoles()).transform.position);
            Assert.Equal(new[] { 5, 5 }, Swarms(u, 3).Select(s => s.IsGeneratedAsReward ? s.GetTotalQuantums() : 0));
            Heads(heading, Kind.ADDSUN, Sun(u, 1, 0));

            // A freshly grown sun leaves no black hole but still yields two more rewards. After a
            // second, all of system 3's swarms head to its first sun.
            SunCore young = Grow(u, 0, 0, -2);
            Kill(young, killer);
            Assert.Single(u.GetBlackHoles());
            Assert.Equal(4, Swarms(u, 3).Count(s => s.IsGeneratedAsReward));
            Host.Run(1.1f);
            Assert.All(Swarms(u, 3), s => Assert.Equal(Sun(u, 3, 0).gameObject, s.GetDestinationSun()));
        }
    }
}
