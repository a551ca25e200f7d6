/*
 * Computes signal prediction accuracy over one interval for every controller listed in
 * SignalGroups. Start checks the database connection and then calls Run. Run groups the signal
 * group ids by controller and passes each controller to one shared LoSAnalyzer, using a Setting
 * whose stop time is tSched truncated to iInterval and whose duration is iInterval. The rows
 * returned are bulk-copied into SignalPredictionAccuracy. Status ends FINISHED or ERROR, and the
 * AutoResetEvent in stateInfo is set after either.
 */
namespace Calrara.Server.Services.Performance
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Threading;
    using Calrara.Server.Util;
    using SGPredictionAnalyzer;

    /// <summary>
    /// Measures how well the signal predictions (SPaT) matched the signal feedback in the last
    /// interval, per controller and signal group, with the LoSAnalyzer; stores the histogram
    /// (SignalPredictionError) and the accuracy rows (SignalPredictionAccuracy).
    /// </summary>
    internal class SignalPredAccuracy : OmniaJob
    {
        /// <summary>
        /// Length of the analysed interval; it is also the truncation step for tSched and the job
        /// Timeout.
        /// </summary>
        private readonly int iInterval;

        /// <summary>
        /// Scheduled start; the analysed interval ends on the interval boundary before it.
        /// </summary>
        public DateTime tSched;

        /// <summary>
        /// Weight of the state accuracy against the timing accuracy (0..1).
        /// </summary>
        public float fStateWeight = 0.5f;

        /// <summary>
        /// Distance constant (s) of the weight exp(-distance / fAccuracyDistance).
        /// </summary>
        public float fAccuracyDistance = 15f;

        public SignalPredAccuracy(int interval)
        {
            Name = "Signal Prediction Accuracy";
            iInterval = interval;
            Timeout = interval;
            Status = JobStatus.SCHEDULED;
        }

        public override void Start(object stateInfo)
        {
            try
            {
                Status = JobStatus.RUNNING;
                var db = new OmniaDatabaseLink();
                db.CommandType = CommandType.Text;
                // A missing connection ends in ERROR without an exception, and the event is still
                // set below.
                if (!db.VerifyConnection())
                {
                    AddEvent(Logger.EventType.Error, Name + ": database not available");
                    Status = JobStatus.ERROR;
                }
                else
                {
                    Run(db);
                    Status = JobStatus.FINISHED;
                }
            }
            catch (Exception ex)
            {
                AddEvent(Logger.EventType.Error, Name + ": " + ex.Message);
                Logger.Instance.Error(ex.ToString());
                Status = JobStatus.ERROR;
            }

            ((AutoResetEvent)stateInfo).Set();
        }

        private void Run(OmniaDatabaseLink db)
        {
            // Controllers are sorted by id, and each list keeps the ProgressID order from the
            // query: rows (5,1), (5,2), (7,1) give {5: [1, 2], 7: [1]}.
            var groups = new SortedDictionary<int, List<int>>();
            using (DataTable table = db.ExecuteQuery("SELECT ControllerID, ProgressID FROM SignalGroups ORDER BY ControllerID, ProgressID"))
            {
                // A null table returns early; Start then still marks the job FINISHED, with no
                // summary event.
                if (table == null)
                    return;
                foreach (DataRow row in table.Rows)
                {
                    // A NULL in either column makes Convert.ToInt32 throw, which ends the whole
                    // run in ERROR.
                    int controller = Convert.ToInt32(row[0]);
                    if (!groups.ContainsKey(controller))
                        groups.Add(controller, new List<int>());
                    groups[controller].Add(Convert.ToInt32(row[1]));
                }
            }

            var analyzer = new LoSAnalyzer("");
            // Every controller uses this same stop time and duration.
            DateTime stop = tSched.Truncate(iInterval);
            int saved = 0;
            foreach (var controller in groups)
            {
                var setting = new LoSAnalyzer.Setting();
                setting.iControllerId = controller.Key;
                setting.lGroupsId = controller.Value;
                setting.dtStop = stop;
                setting.iDuration = iInterval;
                setting.fStateWeight = fStateWeight;
                setting.fDistConst = fAccuracyDistance;
                DataTable los = analyzer.CalculateLoS(setting);
                analyzer.FillSignalPredictionError();
                los.TableName = "SignalPredictionAccuracy";
                // Empty tables are not copied. Rows count toward saved only when BulkCopy returns
                // true, and a false result does not stop the remaining controllers.
                if (los.Rows.Count > 0 && db.BulkCopy(los))
                    saved += los.Rows.Count;
            }
            AddEvent(Logger.EventType.Info, string.Format("{0}: {1} controllers, {2} accuracy rows up to {3}", Name, groups.Count, saved, stop));
        }
    }
}
