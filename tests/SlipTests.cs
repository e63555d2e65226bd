/*
 * Guards three level behaviours: both wormhole ends staying inside the playing area, the magnetar
 * pulse speeding up over its whole pulse duration, and the on-screen timer never rounding up to
 * 60. Private members are reached by reflection, so the tests can drive the wormhole's move steps
 * and read the magnetar's pulse period directly.
 */
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests for the slips mended in src/; each fails if its slip returns. The banner cycle's is
    /// GameTests.TheBannerCyclesOnceLoadedAndTheInterstitialShowsOnExit.
    /// </summary>
    public class SlipTests : Play
    {
        /// <summary>
        /// Flags for reaching the private instance members used below.
        /// </summary>
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        static void AssertWithin(GameObject end, float her, float ver)
        {
            Vector3 p = end.transform.position;
            // her and ver are half-extents, so the check is |x| <= her and |y| <= ver around the
            // origin.
            Assert.True(Mathf.Abs(p.x) <= her && Mathf.Abs(p.y) <= ver,
                end.name + " at (" + p.x + ", " + p.y + ") is outside " + her + " by " + ver);
        }

        [Fact]
        public void BothWormholeEndsStayWithinTheLevelsRange()
        {
            StartLevel(Common.Constellation.WORMHOLE);
            EinsteinRosen er = Object.FindObjectOfType<EinsteinRosen>();
            Assert.NotNull(er);
            AssertWithin(er.er1GameObject, 4, 3);
            AssertWithin(er.er2GameObject, 4, 3);

            // The wormhole's own cycle: each end closes, jumps to a random free spot and opens.
            MethodInfo move1 = typeof(EinsteinRosen).GetMethod("MoveER1", Private);
            MethodInfo move2 = typeof(EinsteinRosen).GetMethod("MoveER2", Private);
            // Twenty forced moves of each end, each checked against the same 4 by 3 bounds, cover
            // many random spots.
            for (int i = 0; i < 20; i++)
            {
                move1.Invoke(er, new object[] { false });
                move2.Invoke(er, new object[] { false });
                AssertWithin(er.er1GameObject, 4, 3);
                AssertWithin(er.er2GameObject, 4, 3);
            }
        }

        [Fact]
        public void MagnetarReachesItsFastestPulseAtThePulseDurationNotHalfOfIt()
        {
            StartLevel(Common.Constellation.MAGNETAR);
            Magnetar magnetar = Object.FindObjectOfType<Magnetar>();
            Assert.NotNull(magnetar);
            FieldInfo period = typeof(Magnetar).GetField("pulsePeriod", Private);

            // 85 s in is 35 s into the pulsing, and the period must stay above 0.5 at 35 and 55 s.
            // It reaches 0.5 only at 61 s.
            Host.Run(50 + 35);
            Assert.True(magnetar.pulseOn);
            float at35 = (float)period.GetValue(magnetar);
            Assert.True(at35 > 0.5f, "pulse period " + at35 + " 35 s into the pulsing");

            Host.Run(20);
            float at55 = (float)period.GetValue(magnetar);
            Assert.True(at55 > 0.5f, "pulse period " + at55 + " 55 s into the pulsing");

            Host.Run(6);
            Assert.Equal(0.5f, (float)period.GetValue(magnetar), 3);
        }

        [Fact]
        public void TimerNeverShowsSixtySeconds()
        {
            StartLevel(Common.Constellation.ARIES);
            Text label = Host.Find("Timer").GetComponentInChildren<Text>();

            // Steps to 59.5 s of game time, capped at 4000 frames so the loop ends even if time
            // stalls.
            for (int i = 0; i < 4000 && Common.GameTime < 59.5f; i++) Host.Frame();
            Assert.InRange(Common.GameTime, 59.5f, 59.6f);
            Assert.Equal("00 : 59", label.text);

            int frames = 0;
            // Stops one 0.02 s frame short of 60, so every checked frame is still under a minute
            // and must read 00 : 59.
            while (Common.GameTime + 0.02f < 60f)
            {
                Host.Frame();
                frames++;
                Assert.DoesNotContain(": 60", label.text);
                Assert.Equal("00 : 59", label.text);
            }
            // Enough frames in 59.5..60.0 for the label to be refreshed several times.
            Assert.True(frames >= 10, frames + " frames stepped");
        }
    }
}
