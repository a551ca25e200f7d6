/*
 * Checks the traffic aggregator at two levels. Lane measures taken at one time are merged into a
 * single station measure, and an empty set gives no measure. An aggregator job that starts while
 * no database is reachable must leave its progress file unwritten, so the same time window is
 * retried on the next run. The job test runs in the NoDatabase collection, which points the
 * database setting at a server that fails at once.
 */
using System;
using System.IO;
using System.Threading;
using Calrara.Server.Services;
using Calrara.Server.Services.Performance;
using Calrara.Server.Services.Aggregator.Measures;
using Xunit;

namespace Calrara.Tests.Performance
{
    public class AggregatorTests
    {
        [Fact]
        public void StationMeasureSumsVehiclesWeightsSpeedsAndAveragesOccupancy()
        {
            var t = new DateTime(2024, 3, 5, 8, 0, 0);
            var lanes = new TrafficMeasures();
            lanes.Add(new TrafficMeasure(t) { Vehicles = 5, Speed = 60, Occupancy = 10 });
            // The expected speed of 96 is not the plain vehicle-weighted mean, which would be 105.
            // It is the vehicle-weighted harmonic mean: 20 / (5/60 + 15/120) = 20 / 0.20833 = 96.
            lanes.Add(new TrafficMeasure(t) { Vehicles = 15, Speed = 120, Occupancy = 20 });
            // This lane carries only occupancy. It adds nothing to the vehicle total, but it does
            // count in the occupancy average: (10 + 20 + 30) / 3 = 20.
            lanes.Add(new TrafficMeasure(t) { Occupancy = 30 });

            var station = (TrafficMeasure)lanes.Aggregate(t);

            Assert.Equal(20, station.Vehicles);
            Assert.Equal(96, station.Speed, 3);
            Assert.Equal(20, station.Occupancy, 3);
            // Aggregating an empty collection still returns a TrafficMeasure, flagged as holding
            // no measure.
            Assert.False(((TrafficMeasure)new TrafficMeasures().Aggregate(t)).HasMeasure);
        }
    }

    [Collection("NoDatabase")]
    public class AggregatorJobTests
    {
        [Fact]
        public void WindowIsKeptForTheNextRunWhenTheDatabaseIsUnreachable()
        {
            string folder = Path.Combine(OmniaService.GetWorkingFolder(), "Services");
            // The Services folder is deleted afterwards only when this test created it, so a
            // folder that already existed is left alone.
            bool existed = Directory.Exists(folder);
            try
            {
                var job = new AggregatorJob("Traffic", AggregatorJob.JobType.TrafficData, 300, 0) { TimeStart = DateTime.Now };
                job.Start(new AutoResetEvent(false));

                // Because the database read fails, LastAggregation is never written, and the
                // window start stays where it was.
                Assert.False(File.Exists(Path.Combine(folder, "Aggregator", "Aggregator.ini")));
            }
            finally
            {
                if (!existed && Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }
    }
}
