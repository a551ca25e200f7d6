/*
 * Fits and stores a BPR curve for the whole system or for one roadside unit over the range [from,
 * to). Start first checks the database connection. LoadData then reads one flow and queue-time
 * pair per movement cycle, Compute cleans the pairs and fits the curve, and Save replaces any
 * stored curve with the same type, object and day span. The same OmniaDatabaseLink serves both
 * queries. Start sets the AutoResetEvent passed as stateInfo after the try/catch, so it is
 * signalled after success, after a warning and after a caught exception.
 */
namespace Calrara.Server.Services.Performance
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Threading;
    using Calrara.BPR;
    using Calrara.Server.Util;

    /// <summary>
    /// Fits the BPR curve (queue time per vehicle against flow, BPR/BPRGenerator) on the movement
    /// cycles of the whole system or of one roadside unit in [from, to), and stores it.
    /// </summary>
    internal class OmniaBPRJob : OmniaJob
    {
        public enum JobType
        {
            System = 0,
            RoadsideUnit = 1
        }

        /// <summary>
        /// Fewer cleaned samples than this give no curve.
        /// </summary>
        public const int MinSamples = 10;

        private readonly JobType type;
        private readonly int id;
        private readonly DateTime from;
        private readonly DateTime to;
        private readonly int sleep;

        /// <summary>
        /// timeout goes to the base Timeout. sleep and id are used only to build the BPRGenerator,
        /// and id also keys the saved row.
        /// </summary>
        public OmniaBPRJob(string name, JobType type, int id, DateTime from, DateTime to, int timeout, int sleep)
        {
            Name = name;
            this.type = type;
            this.id = id;
            this.from = from;
            this.to = to;
            this.sleep = sleep;
            Timeout = timeout;
            Status = JobStatus.SCHEDULED;
        }

        public override void Start(object stateInfo)
        {
            try
            {
                Status = JobStatus.RUNNING;
                var db = new OmniaDatabaseLink();
                db.CommandType = CommandType.Text;
                if (!db.VerifyConnection())
                {
                    AddEvent(Logger.EventType.Error, Name + ": database not available");
                    Status = JobStatus.ERROR;
                }
                else
                {
                    double[][] data = LoadData(db);
                    Calrara.Server.Services.Performance.BPR bpr = Compute(data);
                    if (bpr == null)
                        AddEvent(Logger.EventType.Warning, Name + ": not enough data (" + data.Length + " cycles)");
                    else if (Save(db, bpr, data.Length))
                        AddEvent(Logger.EventType.Info, string.Format(Name + ": too {0:0.###} gamma {1:0.###} beta {2:0.###}", bpr.TOO, bpr.GAMMA, bpr.BETA0));
                    // FINISHED is set even when Compute returns null; in that case only a Warning
                    // event tells the run apart.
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

        /// <summary>
        /// Rows of {flow (vehicles/hour), queue time per vehicle (s)}, one per movement cycle.
        /// </summary>
        private double[][] LoadData(OmniaDatabaseLink db)
        {
            // Flow is scaled to vehicles per hour. For example, 12 vehicles in a 60 s cycle give
            // 12 * 3600 / 60 = 720. A total queue time of 240 s gives 240 / 12 = 20 s per vehicle.
            // The multiplications by decimals avoid integer division, and the > 0 filters keep
            // both divisors non-zero.
            string query = "SELECT Q.nVehicles * 3600.0 / Q.CycleLen, Q.TotalQueueTime * 1.0 / Q.nVehicles "
                         + "FROM TM_MovementCycleQueue Q "
                         + "INNER JOIN Movements M ON Q.MovementID = M.MovementID "
                         + "INNER JOIN SignalGroups SG ON M.SignalGroupID = SG.SignalGroupID "
                         + "INNER JOIN Controllers C ON SG.ControllerID = C.ControllerID "
                         + "WHERE Q.[Timestamp] >= @from AND Q.[Timestamp] < @to "
                         + "AND Q.nVehicles > 0 AND Q.CycleLen > 0 AND Q.TotalQueueTime > 0 "
                         + "AND (@type = 0 OR C.RoadsideUnitID = @id)";
            db.AddParameter("@from", from, SqlDbType.DateTime, null);
            db.AddParameter("@to", to, SqlDbType.DateTime, null);
            db.AddParameter("@type", (int)type, SqlDbType.Int, null);
            db.AddParameter("@id", id, SqlDbType.Int, null);
            var rows = new List<double[]>();
            using (DataTable table = db.ExecuteQuery(query))
            {
                // A null table yields an empty array, which Compute then turns into null.
                if (table != null)
                {
                    foreach (DataRow row in table.Rows)
                        rows.Add(new double[] { Convert.ToDouble(row[0]), Convert.ToDouble(row[1]) });
                }
            }
            return rows.ToArray();
        }

        /// <summary>
        /// Drops the outliers (Maths.ClearAndSortDirtyData) and fits the curve; null when too few
        /// samples remain or the fit fails.
        /// </summary>
        public Calrara.Server.Services.Performance.BPR Compute(double[][] data)
        {
            // Checking the raw count first skips the cleaning when even all rows would be too few.
            if (data.Length < MinSamples)
                return null;
            // Rows that come back null from the cleaning are dropped before the count is checked
            // again.
            double[][] clean = Maths.ClearAndSortDirtyData(data, 0, 1).Where(r => r != null).ToArray();
            if (clean.Length < MinSamples)
                return null;
            // Days truncates the span to whole days, so 6.5 days gives 6.
            var generator = new BPRGenerator(sleep, id, (int)type, (to - from).Days);
            foreach (double[] row in clean)
                generator.AddData(row[0], row[1]);
            var bpr = generator.Generate();
            // All three at -1 mark a NaN result.
            return bpr.TOO == -1.0 && bpr.GAMMA == -1.0 && bpr.BETA0 == -1.0 ? null : bpr;
        }

        private bool Save(OmniaDatabaseLink db, Calrara.Server.Services.Performance.BPR bpr, int samples)
        {
            // The delete runs before the insert in one command, so a rerun for the same type,
            // object and day span replaces the earlier curve instead of adding another row.
            string query = "DELETE FROM PE_BPRCurves WHERE JobType = @type AND ObjectID = @id AND Days = @days; "
                         + "INSERT INTO PE_BPRCurves (JobType, ObjectID, Days, DateFrom, DateTo, Too, Gamma, Beta, Samples) "
                         + "VALUES (@type, @id, @days, @from, @to, @too, @gamma, @beta, @samples)";
            db.AddParameter("@type", (int)type, SqlDbType.Int, null);
            db.AddParameter("@id", id, SqlDbType.Int, null);
            // Casting TotalDays truncates the same way as Days in Compute, so 6.5 days is stored
            // as 6 and matches the generator's day count.
            db.AddParameter("@days", (int)(to - from).TotalDays, SqlDbType.Int, null);
            db.AddParameter("@from", from, SqlDbType.DateTime, null);
            db.AddParameter("@to", to, SqlDbType.DateTime, null);
            db.AddParameter("@too", bpr.TOO, SqlDbType.Float, null);
            db.AddParameter("@gamma", bpr.GAMMA, SqlDbType.Float, null);
            db.AddParameter("@beta", bpr.BETA0, SqlDbType.Float, null);
            db.AddParameter("@samples", samples, SqlDbType.Int, null);
            return db.ExecuteNonQuery(query, true);
        }
    }
}
