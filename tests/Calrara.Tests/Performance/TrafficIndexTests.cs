/*
 * Checks the traffic indexes Trix computes per movement and per junction. The private movement and
 * junction lists are set through reflection, and the private Aggregate is invoked. Delay is the
 * mean queue time per vehicle over the mean cycle. Occupancy is queue over reference queue, and
 * congestion is congested time over the cycle. Junction values sum its movements, and its control
 * index divides the delay per vehicle by the BPR value at the normalised flow.
 */
using System.Collections;
using System.Reflection;
using Calrara.Server.Services;
using Xunit;

namespace Calrara.Tests.Performance
{
    public class TrafficIndexTests
    {
        [Fact]
        public void MovementAndJunctionIndexesFollowTheCycleTotals()
        {
            var trix = new Trix(300);
            var junction = new Intersection(5, 12, 20, 60, 2);
            var a = new Movement(1, 10, 5, 0, new UtoId("12-5-1-1")) { fQTime = 600, fVeh = 30, fCycle = 270, nCycles = 3, fQueue = 12, fRefQ = 24, fTCong = 27 };
            var b = new Movement(2, 11, 5, 0, new UtoId("13-5-1-1")) { fQTime = 300, fVeh = 20, fCycle = 270, nCycles = 3, fQueue = 6, fRefQ = 8, fTCong = 0 };
            var idle = new Movement(3, 11, 5, 0, new UtoId("14-5-1-1"));
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            // Only the lists matter here, so they are set directly and the loading of
            // configuration is skipped.
            typeof(Trix).GetField("_listMov", flags).SetValue(trix, new ArrayList { a, b, idle });
            typeof(Trix).GetField("_listDst", flags).SetValue(trix, new ArrayList { junction });

            typeof(Trix).GetMethod("Aggregate", flags).Invoke(trix, null);

            // Mean queue time per vehicle over the mean cycle: 600 * 3 / 30 / 270.
            Assert.Equal(0.2222f, a.fIxDelay, 3);
            // The queue of 12 over the reference queue of 24 gives 0.5.
            Assert.Equal(0.5f, a.fIxOccup, 3);
            // The congested time of 27 over the cycle of 270 gives 0.1.
            Assert.Equal(0.1f, a.fIxCong, 3);
            // A movement with no vehicles gets 0 rather than a division by zero.
            Assert.Equal(0f, idle.fIxDelay);
            // Junction: sums of both roads, congestion weighted by reference queue, two roads of capacity.
            Assert.Equal(900 * 3 / 50f / 270, junction.fIxDelay, 3);
            // The summed queues 12 + 6 over the summed reference queues 24 + 8 give 18 / 32.
            Assert.Equal(18 / 32f, junction.fIxOccup, 3);
            Assert.Equal(27 * 24 / 32f / 270, junction.fIxCong, 3);
            float normFlow = 50 / 270f / (2 * 0.222222f);
            // The delay per vehicle, 900 / 50 = 18, is divided by the curve value from trix.BPR.
            Assert.Equal(900 / 50f / trix.BPR(normFlow, 20, 60, 2), junction.fIxContr, 3);
        }
    }
}
