/*
 * Plays hazard scenarios on started levels and checks them at fixed moments by stepping frames and
 * timed runs. The scenarios are two black holes created mid-level, a level's built-in wormhole
 * pair, a magnetar added to the tutorial level, and an AI swarm whose system loses its last
 * attackable sun. Each test drives play through the helpers in scope (StartLevel, Fill, Tap,
 * Swarms, Sun). It then asserts on swarm membership, quantum states, animator states and
 * transforms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;
using static Tests.GameKit;
using C = Common.Constellation;
using Kind = Common.TypeOfSwarm;

namespace Tests
{
    /// <summary>JOBS.md 7: black holes, wormholes, magnetars and dispersal.</summary>
    public class HazardTests : Play
    {
        [Fact]
        public void ABlackHoleOpensSwallowsPlayerQuantaTurnsAnAISwarmBackAndCollapses()
        {
            Universe u = StartLevel(C.ARIES);
            Host.Run(1);
            u.CreateBlackHole(new Vector2(-3.45f, -2));
            u.CreateBlackHole(new Vector2(0, 3));
            // Holes created at 1 s are still inactive 2.9 s later and play their explosion
            // animation 0.2 s after that, so opening must fall inside that 0.2 s window.
            Host.Run(2.9f);
            Assert.All(u.GetBlackHoles(), h => Assert.False(h.BlackHoleIsActive));
            Host.Run(0.2f);
            Assert.All(u.GetBlackHoles(), h => Assert.Equal("BlackHoleExplosion", h.GetComponent<Animator>().state));

            Fill(Sun(u, 0, 0), 20);
            // The two tap points lie on the line x = -3, passing close to the hole at (-3.45, -2),
            // so the player swarm crosses it.
            Tap(-3, -4);
            Tap(-3, 0);
            Swarm player = Assert.Single(Swarms(u, 0));
            int sent = player.GetTotalQuantums();
            Host.Run(2.2f);
            // Some quanta are lost but not all. If 20 were sent, 1 to 19 must remain.
            Assert.InRange(player.GetTotalQuantums(), 1, sent - 1);
            Heads(player, Kind.ADDSUN, Sun(u, 0, 1));

            Swarm ai = SendThroughTheHole(u);
            // Steps at most 100 frames and stops as soon as the AI swarm leaves ATTACK. Heads then
            // expects ADDSUN toward system 1's own sun 0, the sun it was sent from.
            for (int f = 0; f < 100 && ai.GetTypeOfSwarm() == Kind.ATTACK; f++) Host.Frame();
            Heads(ai, Kind.ADDSUN, Sun(u, 1, 0));

            // After 24 s more the holes play their collapse animation, and 5 s after that
            // GetBlackHoles is empty.
            Host.Run(24);
            Assert.All(u.GetBlackHoles(), h => Assert.Equal("BlackHoleDestroy", h.GetComponent<Animator>().state));
            Host.Run(5);
            Assert.Empty(u.GetBlackHoles());
        }

        /// <summary>An AI swarm of ss1 sent to ss2's sun through a black hole at (0, 3), opened 3 s before.</summary>
        static Swarm SendThroughTheHole(Universe u)
        {
            Fill(Sun(u, 1, 0), 20);
            Host.Frame();
            u.RemoteMessageAttackFromSunToSun(1, 2, 0, 0);
            // Single requires the attack message to have produced exactly one swarm for system 1.
            return Assert.Single(Swarms(u, 1));
        }

        [Fact]
        public void WormholesCarrySwarmingQuantaAcrossWhileTheyTurnOrMoveAndReopen()
        {
            Universe u = StartLevel(C.RADIUM);
            EinsteinRosen pair = Assert.Single(u.GetEinsteinRosens());
            Fill(Sun(u, 0, 2), 20);
            Tap(-5, 0);
            Tap(-2, 0);
            Swarm swarm = Assert.Single(Swarms(u, 0));
            bool carried = false;
            // Each frame re-reads the exit end's position, since it can move. The |= keeps the
            // flag once any quantum has come within 1 unit of it.
            for (int f = 0; f < 150; f++)
            {
                Host.Frame();
                Vector2 exit = pair.er2GameObject.transform.position;
                carried |= swarm.quantumsSwarm.Any(q => ((Vector2)q.transform.position - exit).magnitude < 1);
            }
            Assert.True(carried);

            Host.Run(7);
            // After 7 s more the ends sit at radius 3.5, angle -150°, and radius 1.5, angle 30°.
            // These angles are 180° apart, so the two ends lie on opposite sides of the origin.
            foreach ((GameObject end, float radius, float angle) in new[] { (pair.er1GameObject, 3.5f, -150f), (pair.er2GameObject, 1.5f, 30f) })
            {
                Vector2 p = end.transform.position;
                Assert.Equal(radius, p.magnitude, 2);
                Assert.Equal(angle, Math.Atan2(p.y, p.x) * 180 / Math.PI, 0);
            }

            u = StartLevel(C.LOCIS);
            pair = Assert.Single(u.GetEinsteinRosens());
            Vector3 first = pair.er1GameObject.transform.position;
            // On LOCIS the first end has moved after 5.5 s with its collider shrunk below 0.5.
            // Five seconds later the collider is back at scale 2 and the end's spot is unoccupied.
            Host.Run(5.5f);
            Assert.NotEqual(first, pair.er1GameObject.transform.position);
            Assert.True(pair.Collider1.transform.localScale.x < 0.5f);
            Host.Run(5);
            Assert.Equal(2, pair.Collider1.transform.localScale.x, 3);
            Assert.Null(u.IsPointOccupied(pair.er1GameObject.transform.position));
        }

        [Fact]
        public void AMagnetarPulsesFasterThenExplodesKillingSwarmsAndHalfTheCore()
        {
            Universe u = StartLevel(C.ARIES, "Tutorial");
            u.AddMagnetar(Vector2.zero, 60);
            Magnetar magnetar = u.GetComponentInChildren<Magnetar>();
            SunCore home = Sun(u, 0, 0);
            var restarts = new List<float>();
            float last = 0;
            // A pulse restart is any frame where the shine grows. Because last starts at 0, the
            // first frame with any scale also counts, so index 0 is skipped below.
            while (Time.timeSinceLevelLoad < 119.5f)
            {
                Host.Frame();
                float size = magnetar.Shine.transform.localScale.x;
                if (size > last) restarts.Add(Time.timeSinceLevelLoad);
                last = size;
            }
            // Early restarts come about 5 s apart and the last two about 0.5 s apart, so pulses
            // speed up. No explosion particles have played by 119.5 s.
            Assert.InRange(restarts[2] - restarts[1], 4.9f, 5.1f);
            Assert.InRange(restarts[restarts.Count - 1] - restarts[restarts.Count - 2], 0.4f, 0.6f);
            Assert.Equal(0, magnetar.Boom.GetComponent<ParticleSystem>().playCount);

            Tap(0, -2);
            Tap(-6, 5);
            Swarm swarm = Assert.Single(Swarms(u, 0));
            // The core is topped up just before the blast so the halving can be measured.
            Fill(home, 40);
            int before = home.GetTotalQuantumsInCore();
            Host.Run(2);
            Assert.Equal(1, magnetar.Boom.GetComponent<ParticleSystem>().playCount);
            Assert.Empty(swarm.quantumsSwarm);
            // Integer bounds: if before is 40, the core must end with 8 to 32.
            Assert.InRange(home.GetTotalQuantumsInCore(), before / 5, before * 4 / 5);
        }

        [Fact]
        public void QuantaOfASystemLeftWithoutAnAttackableSunDisperse()
        {
            Universe u = StartLevel(C.ARIES);
            Host.Run(29);
            SolarSystem ai = Sys(u, 1);
            Grow(ai, -1, 0);
            u.RemoteMessageAttackFromSunToSun(1, 3, 0, 0);
            Swarm swarm = Assert.Single(Swarms(u, 1));
            // Killing system 1's sun 0 in favour of system 0 leaves zero attackable suns while the
            // swarm is still SWARMING.
            Kill(Sun(u, 1, 0), Sys(u, 0));
            Assert.Equal(0, ai.GetNumberOfAttackableSuns());
            Assert.All(swarm.quantumsSwarm, q => Assert.Equal(Quantum.MovementType.SWARMING, q.GetComponent<Quantum>().quantumStatus));

            // 1.5 s later the swarm still holds quanta and all are DYING, while no quantum of
            // system 0's swarms is, so dispersal hits only the system without an attackable sun.
            Host.Run(1.5f);
            Assert.NotEmpty(swarm.quantumsSwarm);
            Assert.All(swarm.quantumsSwarm, q => Assert.Equal(Quantum.MovementType.DYING, q.GetComponent<Quantum>().quantumStatus));
            Assert.All(Swarms(u, 0).SelectMany(s => s.quantumsSwarm),
                q => Assert.NotEqual(Quantum.MovementType.DYING, q.GetComponent<Quantum>().quantumStatus));
        }
    }
}
