/*
 * Runs one scheduled aggregation pass. Start first calls Initialize, which reads the last
 * aggregated time from Aggregator.ini, derives a window aligned to Interval near TimeStart, and
 * widens it back over missed windows up to MaxRecoveryTimes intervals. That range is split into
 * one Aggregator per interval, and Start runs import, aggregate and commit on each in turn. After
 * each window that commits or has no devices, the window's upper bound is written back to the ini,
 * so a later run resumes there. A DB problem or a failed commit stops the loop, and the
 * AutoResetEvent passed as state is set at the end.
 */
namespace Calrara.Server.Services.Performance
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using SolvaNix.Util;
    using Calrara.Server.Util;

    internal class AggregatorJob : OmniaJob
    {
        /// <summary>
        /// Start of the oldest window not yet aggregated, read from the ini; DateTime.MinValue
        /// means no value was stored.
        /// </summary>
        private DateTime timeRecovery;
        /// <summary>
        /// Caps how many intervals a single run may catch up; the ini default is 180.
        /// </summary>
        private int maxRecoveryTimes;
        private DateTime timeLower;
        /// <summary>
        /// Besides bounding the window, this is the value WriteAggregatorIni persists as
        /// LastAggregation.
        /// </summary>
        private DateTime timeUpper;
        private List<Aggregator> aggregatorList;

        /// <summary>
        /// Static, so it is shared by every AggregatorJob, and the most recently constructed job's
        /// value wins.
        /// </summary>
        public static int DBCommandTimeout { get; set; }

        public int Interval { get; private set; }

        public int Offset { get; private set; }

        public DateTime TimeStart { get; set; }

        public enum JobType
        {
            TrafficData = 1
        }

        public JobType Type { get; private set; }

        public string JobTypeData
        {
            get
            {
                string jobTypeData = string.Empty;
                switch (Type)
                {
                    case JobType.TrafficData:
                        jobTypeData = "Traffic";
                        break;
                    default:
                        break;
                }

                return jobTypeData;
            }
        }

        public AggregatorJob(string description, JobType jobType, int interval, int offset)
        {
            Name = description;
            // This is the interval minus 5%, using integer division: an interval of 300 gives 300
            // - 15 = 285, and 10 gives 10 - 0 = 10; an interval of 0 or less falls back to 30.
            DBCommandTimeout = interval - (5 * interval) / 100;

            if (DBCommandTimeout <= 0)
            {
                DBCommandTimeout = 30; // Default timeout
            }

            Interval = interval;
            Offset = offset;
            Type = jobType;
            aggregatorList = null;
            Status = JobStatus.SCHEDULED;
        }

        public override void Start(object stateInfo)
        {
            try
            {
                Status = JobStatus.RUNNING;

                string message = string.Empty;

                // Initialize singleton objects
                Initialize();

                // The list is in chronological order, so windows commit oldest first and the
                // stored time only moves forward.
                foreach (Aggregator aggregator in aggregatorList)
                {
                    // The result is the number of stations with data to aggregate, 0 when there
                    // are none, or -1 when devices could not be loaded.
                    int imported = aggregator.ImportData();
                    if (imported > 0)
                    {
                        message = string.Format(
                            "{0} Aggregator, {1} devices to aggregate in time window ({2}, {3}]",
                            JobTypeData,
                            imported,
                            aggregator.TimeLower,
                            aggregator.TimeUpper);

                        AddEvent(Logger.EventType.Info, message);

                        // Aggregate In Memory
                        aggregator.AggregateData();

                        // Save the aggregation to DB
                        if (!aggregator.CommitData())
                        {
                            // Breaking before WriteAggregatorIni leaves the ini at the previous
                            // window, so the next run retries this one.
                            Status = JobStatus.ERROR;
                            AddEvent(Logger.EventType.Error, JobTypeData + ", Aggregation failed during commit operation to DB! Check Log File");
                            break;
                        }
                        else
                        {
                            message = string.Format(
                                "{0} Aggregator, {1} devices aggregated in time window ({2}, {3}]",
                                JobTypeData,
                                imported,
                                aggregator.TimeLower,
                                aggregator.TimeUpper);

                            AddEvent(Logger.EventType.Info, message);
                            Logger.Instance.Info(message);
                            // The upper bound is recorded before writing, so the ini holds the end
                            // of the last completed window.
                            timeUpper = aggregator.TimeUpper;

                            // Write Last Aggregation date and time to Aggregator.ini
                            WriteAggregatorIni();

                            Status = JobStatus.FINISHED;
                        }
                    }
                    else
                    {
                        if (imported == -1)
                        {
                            AddEvent(Logger.EventType.Error, "Problem Connection to DB.");
                            break;
                        }
                        else if (imported == 0)
                        {
                            message = string.Format(
                                "{0} Aggregator, No devices to aggregate in time window ({1}, {2}]",
                                JobTypeData,
                                aggregator.TimeLower,
                                aggregator.TimeUpper);

                            AddEvent(Logger.EventType.Info, message);
                            // An empty window still advances the ini, so it is not retried.
                            timeUpper = aggregator.TimeUpper;

                            // Write Last Aggregation date and time to Aggregator.ini
                            WriteAggregatorIni();

                            Status = JobStatus.FINISHED;
                        }
                        else
                        {
                            AddEvent(Logger.EventType.Error, "Query failed! Check Log File.");
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from Initialize or WriteAggregatorIni land here; the finally block
                // still runs.
                AddEvent(Logger.EventType.Error, " An exception is occurred! Check Log File.");

                Logger.Instance.Error(ex.ToString());
                Status = JobStatus.ERROR;
            }
            finally
            {
                // The list stays null when Initialize threw before creating it.
                if (aggregatorList != null)
                {
                    foreach (Aggregator aggregator in aggregatorList)
                    {
                        // Dispose local references
                        try { aggregator.Dispose(); }
                        catch { }
                    }

                    // Clear all list objects
                    aggregatorList.Clear();
                }
            }

            // Signal job ended!
            // You cannot use null in (AutoResetEvent)stateInfo, otherwise the thread job will NEVER end!
            ((AutoResetEvent)stateInfo).Set();
        }

        /// <summary>
        /// Builds aggregatorList from the stored recovery time and TimeStart; it must run before
        /// any aggregator is used.
        /// </summary>
        public void Initialize()
        {
            try
            {
                string iniFile = OmniaService.GetWorkingFolder() + @"Services\Aggregator\Aggregator.ini";
                var config = new IniFile(iniFile);
                timeRecovery = config.ReadDateTime("PARAMETERS", "LastAggregation", DateTime.MinValue);
                maxRecoveryTimes = config.ReadInteger("PARAMETERS", "MaxRecoveryTimes", 180);
            }
            catch
            {
                // Any read failure is rethrown as a plain Exception, which Start reports as an
                // error.
                throw new Exception("Impossible to read LastAggregation time in file Services/Aggregator/Aggregator.ini.");
            }
            // La variabile massimo_dataArrivo specifica il ritardo massimo espresso in secondi
            // Il timestamp si riferisce all'inizio dell'intervallo temporale mentre il massimo_dataArrivo al suo termine.
            // Slittiamo tutto avanti il necessario per avere un intervallo temporale contenente l'istante di profiling.            
            int MAXIMUM_INCOMING_DATE_DUR_SECS = 5;
            // For example, TimeStart 10:05:02 with Offset 0 shifts to 10:05:07.
            DateTime profilingTimeWithShift = TimeStart.AddSeconds(MAXIMUM_INCOMING_DATE_DUR_SECS - Offset);

            // Eliminate drifts caused by old IirAggregator version. Align the Time Range
            double remainder = profilingTimeWithShift.TimeOfDay.TotalSeconds % Interval;
            TimeSpan span = TimeSpan.FromSeconds(remainder);
            // Continuing the example with Interval 300: the time of day is 36307 s, and 36307 %
            // 300 = 7. So timeUpper becomes 10:05:00 and timeLower 10:00:00. Only the Minutes and
            // Seconds parts of the remainder are subtracted.
            timeUpper = profilingTimeWithShift.AddSeconds(-span.Seconds - (span.Minutes * 60));
            timeLower = timeUpper.AddSeconds(-Interval);

            // For the first execution in memory, initialize the timeRecovery to timeLower
            if (timeRecovery == DateTime.MinValue)
            {
                // On the first run this yields exactly one window.
                timeRecovery = timeLower;
            }

            // Manage the missing aggregation windows
            if (timeRecovery < timeLower)
            {
                // The catch-up range starts at the stored time, and its end is capped. With
                // Interval 300 and the default of 180, one run covers at most 54000 s, which is 15
                // hours.
                timeLower = timeRecovery;
                timeUpper = timeUpper > timeLower.AddSeconds(maxRecoveryTimes * Interval) ? timeLower.AddSeconds(maxRecoveryTimes * Interval) : timeUpper;
            }

            // Integer division drops any partial interval: 10:00 to 10:05 at 300 s gives 1, and a
            // capped 15-hour range gives 180.
            int size = (int)timeUpper.Subtract(timeLower).TotalSeconds / Interval;
            aggregatorList = new List<Aggregator>(size);

            switch (Type)
            {
                // Consecutive windows share bounds, so each window runs from its lower bound
                // (exclusive) to its upper bound (inclusive), as the log messages show.
                case JobType.TrafficData:
                    for (int i = 0; i < size; i++)
                    {
                        aggregatorList.Add(new DetectorToMeasumentStationAggregator(timeLower.AddSeconds(Interval * i), timeLower.AddSeconds(Interval * (i + 1))));
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stores timeUpper so the next Initialize resumes from the end of the last completed
        /// window. It also writes MaxRecoveryTimes back, so the value read, including the default,
        /// ends up in the file.
        /// </summary>
        public void WriteAggregatorIni()
        {
            try
            {
                string iniFile = OmniaService.GetWorkingFolder() + @"Services/Aggregator/Aggregator.ini";
                var config = new IniFile(iniFile);
                config.WriteDateTime("PARAMETERS", "LastAggregation", timeUpper);
                config.WriteInteger("PARAMETERS", "MaxRecoveryTimes", maxRecoveryTimes);
            }
            catch
            {
                // Inside Start this escapes to its catch block, which sets Status to ERROR and
                // stops the loop.
                throw new Exception("Impossible to write LastAggregation time in file Services/Aggregator/Aggregator.ini.");
            }
        }
    }
}
