/*
 * Runs one profiling pass for a single device type over the interval ending on the last Interval
 * boundary at or before TimeStart minus Offset. Start derives that window and imports the shared
 * NewProfiler parameters only if none are loaded yet. It then drives one NewProfiler through
 * Initialize, the imports, CreateFilters, ProfileData and ExportData, and logs the counts they
 * return. The AutoResetEvent in stateInfo is set after success or a caught error, so the waiting
 * caller goes on either way.
 */
namespace Calrara.Server.Services.Performance
{
    using System;
    using System.Threading;
    using Calrara.Server.Services.Profiler.Devices;
    using Calrara.Server.Util;

    /// <summary>
    /// Profiles the last completed interval of one device type: imports measures, stored filter
    /// state and day-type profiles, runs the filters and writes profiles and predictions back.
    /// </summary>
    internal class ProfilerJob : OmniaJob
    {
        public enum JobType
        {
            Detectors = 1,
            MeasurementStations = 2
        }

        public JobType Type { get; private set; }

        public int Interval { get; private set; }

        public int Offset { get; private set; }

        public DateTime TimeStart { get; set; }

        public ProfilerJob(string description, JobType jobType, int interval, int offset)
        {
            Name = description;
            Type = jobType;
            Interval = interval;
            Offset = offset;
            Status = JobStatus.SCHEDULED;
        }

        public override void Start(object stateInfo)
        {
            try
            {
                Status = JobStatus.RUNNING;
                // The window (timeUpper - Interval, timeUpper] ends on the last interval boundary
                // before the run, less the job offset, as in AggregatorJob.
                DateTime shifted = TimeStart.AddSeconds(-Offset);
                // For example, Interval 900 and Offset 60 with TimeStart 10:07:30 give shifted
                // 10:06:30. The 6.5 minutes past the quarter hour are removed, so timeUpper is
                // 10:00 and timeLower is 09:45.
                DateTime timeUpper = shifted.AddTicks(-(shifted.TimeOfDay.Ticks % TimeSpan.FromSeconds(Interval).Ticks));
                DateTime timeLower = timeUpper.AddSeconds(-Interval);

                // Parameters belongs to the NewProfiler type and is imported only while empty, so
                // later runs reuse the first import.
                if (NewProfiler.Parameters.Count == 0)
                    NewProfiler.ImportParameters();

                var profiler = new NewProfiler(timeLower, timeUpper, Interval);
                profiler.DevicesToProfile.Add(Type == JobType.Detectors ? GenericDevice.Types.Detector : GenericDevice.Types.MeasurementStation);
                int devices = profiler.Initialize();
                string window = string.Format("({0}, {1}]", timeLower, timeUpper);
                // With no devices, the imports and the export are skipped and the job still ends
                // FINISHED.
                if (devices == 0)
                {
                    AddEvent(Logger.EventType.Info, Name + ": no devices to profile in " + window);
                }
                else
                {
                    // These steps run in this order on the same profiler instance, and the counts
                    // from CreateFilters and ExportData go into the log message.
                    profiler.ImportMeasures();
                    profiler.ImportPrevisions();
                    profiler.ImportOldProfiles();
                    int filters = profiler.CreateFilters();
                    profiler.ProfileData();
                    int profiles = profiler.ExportData();
                    string message = string.Format("{0}: {1} devices, {2} filtered, {3} profiles saved in {4}", Name, devices, filters, profiles, window);
                    AddEvent(Logger.EventType.Info, message);
                    Logger.Instance.Info(message);
                }
                Status = JobStatus.FINISHED;
            }
            catch (Exception ex)
            {
                AddEvent(Logger.EventType.Error, Name + ": " + ex.Message);
                Logger.Instance.Error(ex.ToString());
                Status = JobStatus.ERROR;
            }

            ((AutoResetEvent)stateInfo).Set();
        }
    }
}
