/*
 * Tests the fitting of BPR travel-time curves to pairs of flow and travel time. The synthetic data
 * follow t = 20 + 60 (q/800)^2 with a few percent of noise, and the fitted curve must give back
 * about 35 at 400 and 80 at 800. A set smaller than MinSamples yields no curve. The outlier
 * cleaning must drop spikes anywhere in the flow range, including at the highest flow. A fit on
 * flows above 800 must still reproduce the travel times of its own data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calrara.BPR;
using Calrara.Server.Services.Performance;
using Xunit;

namespace Calrara.Tests.Performance
{
    public class BPRJobTests
    {
        [Fact]
        public void CurveIsFittedOnCleanedCyclesAndTooFewCyclesGiveNone()
        {
            var job = new OmniaBPRJob("BPR - System last 30 days", OmniaBPRJob.JobType.System, 0, new DateTime(2024, 1, 1), new DateTime(2024, 1, 31), 60, 0);
            var data = new List<double[]>();
            var random = new Random(7);
            for (int q = 50; q <= 800; q += 5)
            {
                // t = 20 + 60 (q/800)^2, +-3 % noise
                double t = 20 + 60 * Math.Pow(q / 800.0, 2);
                // The noise factor runs from 0.97 to 1.03, so every point lies within 3 % of the
                // curve.
                data.Add(new[] { (double)q, t * (0.97 + 0.06 * random.NextDouble()) });
            }

            var bpr = job.Compute(data.ToArray());

            Assert.NotNull(bpr);
            // At q = 400 the curve gives 20 + 60 * 0.25 = 35, and at q = 800 it gives 20 + 60 =
            // 80. Each is checked within 10 %.
            Assert.InRange(bpr.GetValueFor(400), 35 * 0.9, 35 * 1.1);
            Assert.InRange(bpr.GetValueFor(800), 80 * 0.9, 80 * 1.1);
            // One row short of MinSamples is too few to fit, so Compute returns null instead of a
            // curve.
            Assert.Null(job.Compute(data.GetRange(0, OmniaBPRJob.MinSamples - 1).ToArray()));
        }

        [Fact]
        public void OutliersAreDroppedInEveryFlowBand()
        {
            var data = new List<double[]>();
            for (int q = 500; q <= 1450; q += 10)
                data.Add(new[] { (double)q, 29.0 + q / 10 % 3 });
            // ten times the travel time at a low flow and at the highest one
            data[2][1] = 300;
            data[data.Count - 1][1] = 300;

            double[][] cleaned = Maths.ClearAndSortDirtyData(data.ToArray(), 0, 1);

            // The cleaned array may hold null slots, so only non-null rows are counted, and
            // exactly the two spikes must be gone.
            Assert.Equal(data.Count - 2, cleaned.Count(r => r != null));
            Assert.DoesNotContain(cleaned, r => r != null && r[1] == 300);
        }

        [Fact]
        public void CurveFittedOnFlowsAbove800GivesTheTravelTimesOfItsData()
        {
            var job = new OmniaBPRJob("BPR - System last 30 days", OmniaBPRJob.JobType.System, 0, new DateTime(2024, 1, 1), new DateTime(2024, 1, 31), 60, 0);
            var data = new List<double[]>();
            var random = new Random(7);
            for (int q = 50; q <= 1000; q += 5)
            {
                // t = 20 + 60 (q/800)^2, +-3 % noise
                double t = 20 + 60 * Math.Pow(q / 800.0, 2);
                data.Add(new[] { (double)q, t * (0.97 + 0.06 * random.NextDouble()) });
            }

            // the fit scales flows by 1000 here, the curve evaluates them by 800
            var bpr = job.Compute(data.ToArray());

            Assert.NotNull(bpr);
            Assert.InRange(bpr.GetValueFor(400), 35 * 0.9, 35 * 1.1);
            // At q = 1000 the generating curve gives 20 + 60 * (1000/800)^2 = 20 + 93.75 = 113.75.
            Assert.InRange(bpr.GetValueFor(1000), 113.75 * 0.9, 113.75 * 1.1);
        }
    }
}
