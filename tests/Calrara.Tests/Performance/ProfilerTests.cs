/*
 * Checks the Kalman profiler on one traffic detector. A static constructor fills the shared
 * NewProfiler.Parameters for vehicles, speed and occupancy. Each test builds a Detectors set
 * holding one detector, gives it stored old profiles and optionally one measure, and runs the
 * steps in a fixed order: profile measures, old profiles, filters and then ProfileData. The first
 * test checks the correction of a profile by a measure. The second checks averaging of missing
 * variables and the resumption of stored filter state when there is no measure.
 */
using System;
using Calrara.Server.Services.Performance;
using Calrara.Server.Services.Profiler.Devices;
using Calrara.Server.Services.Profiler.Filters;
using Calrara.Server.Services.Profiler.Measures;
using Calrara.Server.Services.Profiler.Profiles;
using Xunit;

namespace Calrara.Tests.Performance
{
    [Collection("NoDatabase")]
    public class ProfilerTests
    {
        /// <summary>
        /// The time of the single measure and of the profile slot both tests work on.
        /// </summary>
        static readonly DateTime T = new DateTime(2024, 3, 5, 8, 15, 0);

        /// <summary>
        /// NewProfiler.Parameters is static, so these values are shared by every test that uses the
        /// profiler in this process.
        /// </summary>
        static ProfilerTests()
        {
            // Kalman parameters as ProfilerParameters rows would give them: A, B, devAlpha, devBeta, devMeas.
            foreach (var type in new[] { ProfilerParameters.ParameterTypes.Vehicles, ProfilerParameters.ParameterTypes.Speed, ProfilerParameters.ParameterTypes.Occupancy })
            {
                // With A = 1 and B = 0.5, one propagation step adds beta to alpha and halves beta.
                var p = new ProfilerParameters(type) { A = 1, B = 0.5f, DeviationAlpha = 100, DeviationBeta = 1, DeviationMeasure = 100 };
                NewProfiler.Parameters[type] = p;
            }
        }

        /// <summary>
        /// Registers the detector under key 1 and initializes it before touching Measures, then
        /// adds a traffic measure at T when vehicles is given.
        /// </summary>
        static Detector NewDetector(Detectors devices, float? vehicles)
        {
            var d = new Detector(1, 5, devices);
            devices.Add(1, d);
            d.Initialize();
            if (vehicles.HasValue)
                d.Measures[GenericMeasure.Types.Traffic].Add(new TrafficMeasure(T) { Vehicles = vehicles.Value, Speed = 50, Occupancy = 10 });
            return d;
        }

        static void Run(Detectors devices)
        {
            // The steps depend on each other in this order. Filters are built from the profile
            // measures and old profiles, and ProfileData runs them.
            devices.CreateProfileMeasures(T, 5);
            devices.CreateOldProfiles();
            // Exactly one filter is expected, one for the single detector.
            Assert.Equal(1, devices.CreateFilters());
            devices.ProfileData();
        }

        [Fact]
        public void StoredProfileIsCorrectedByTheMeasureAndPredictsAhead()
        {
            var devices = new Detectors();
            var d = NewDetector(devices, 600);
            d.OldProfiles[GenericMeasure.Types.Traffic].Add(new TrafficOldProfile { VehiclesOldProfile = 500, SpeedOldProfile = 60, OccupancyOldProfile = 8, NumberOfDays = 4 });
            Run(devices);

            var filter = (TrafficFilter)d.Filters[GenericMeasure.Types.Traffic];
            // Prior P00 = 100 + 1 + 100, gain 201/301 on the deviation 100; profile (500*4 + 566.78) / 5.
            Assert.Equal(66.777f, filter.VehiclesFilter.Alpha, 2);
            Assert.Equal(513.36f, filter.VehiclesFilter.NewProfile, 1);
            // The measured day raises the day count from 4 to 5.
            Assert.Equal(5, filter.NumberOfDays);
            Assert.Equal(KalmanFilter.NumFuturePrevisions, filter.VehiclesFilter.PredictionList.Count);
            // The corrected speed lies between the measure, 50, and the stored profile, 60.
            Assert.True(filter.SpeedFilter.NewProfile < 60 && filter.SpeedFilter.NewProfile > 50);
        }

        [Fact]
        public void MissingVariablesAreAveragedFromRecentMeasuresAndStoredStateIsResumed()
        {
            var devices = new Detectors();
            var d = NewDetector(devices, null);
            var ops = d.OldProfiles[GenericMeasure.Types.Traffic];
            // The first profile has no speed or occupancy and is marked to aggregate them from the
            // other entries.
            ops.Add(new TrafficOldProfile { VehiclesOldProfile = 500, NumberOfDays = 2, SpeedToAggregate = true, OccupancyToAggregate = true });
            ops.Add(new TrafficOldProfile { SpeedOldProfile = 40, OccupancyOldProfile = 6 });
            ops.Add(new TrafficOldProfile { SpeedOldProfile = 60 });
            // The stored vehicle state, alpha 30 and beta 2, is marked as not first time, so the
            // filter resumes it instead of starting fresh.
            var prevision = (TrafficPrevision)d.Previsions[GenericMeasure.Types.Traffic];
            prevision.VehiclesPrevision = new PrevisionParameters { Alpha = 30, Beta = 2 };
            prevision.IsVehiclesFirstTime = false;
            Run(devices);

            var old = (TrafficOldProfile)ops.OldProfile;
            Assert.Equal(500, old.VehiclesOldProfile);
            // The speed becomes (40 + 60) / 2 = 50. The occupancy becomes 6, because the third
            // entry has none to add.
            Assert.Equal(50, old.SpeedOldProfile);
            Assert.Equal(6, old.OccupancyOldProfile);

            // No measure: the profile stays, the stored state is only propagated (alpha + A*beta, B*beta).
            var filter = (TrafficFilter)d.Filters[GenericMeasure.Types.Traffic];
            Assert.Equal(500, filter.VehiclesFilter.NewProfile);
            // With no measure, alpha becomes 30 + 1 * 2 = 32 and beta becomes 0.5 * 2 = 1.
            Assert.Equal(32, filter.VehiclesFilter.Alpha, 3);
            Assert.Equal(1, filter.VehiclesFilter.Beta, 3);
            // Without a measure the day count stays at 2.
            Assert.Equal(2, filter.NumberOfDays);
            filter.VehiclesFilter.SetFuturePredictions(1, new float[] { 700 });
            // A NaN measure counts as no measure, so the prediction rests on the propagated state
            // alone.
            filter.VehiclesFilter.Update(float.NaN);
            Assert.Equal(700 + 33.5f, filter.VehiclesFilter.PredictionList[0], 2);
        }
    }
}
