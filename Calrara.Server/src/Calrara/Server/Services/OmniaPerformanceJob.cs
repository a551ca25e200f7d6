/*
 * Runs one named group of performance jobs on a repeating schedule anchored to a daily offset.
 * Start computes the first due time and arms a one-shot timer. When the timer fires, ExecuteJob
 * rebuilds the job list through LoadJobs, which picks a job set by the exact value of Name. It
 * then runs each job in turn on its own thread with a per-job timeout and calls CalculateNextRun
 * again to arm the next timer. Interval and Offset are in seconds, and NextRun, Status, StartedAt
 * and EndedAt report the latest run.
 */
namespace Calrara.Server.Services
{
    using Calrara.Server.Services.Performance;
    using System;
    using System.Collections;
    using System.Data;
    using System.Threading;

    public class OmniaPerformanceJob
    {
        // Methods
        public OmniaPerformanceJob(string name, int interval, int offset, OmniaPerformanceService parent)
        {
            // An interval below 1 second is raised to 1, so the modulo and the multiplications by
            // 1000 in CalculateNextRun never work with zero.
            Interval = Math.Max(1, interval);
            Name = name;
            Parent = parent;
            Offset = offset;
            // The delegate is created once and reused by every timer that CalculateNextRun
            // creates.
            GlobalTimerCallBack = new TimerCallback(ExecuteJob);
        }

        /// <summary>
        /// Arms the timer for the next point at local midnight plus Offset plus k times Interval
        /// seconds that lies ahead of now, and records it in NextRun; when more than one interval
        /// has passed, a slot less than a second away is skipped.
        /// </summary>
        private void CalculateNextRun()
        {
            DateTime now = DateTime.Now;
            // Today's anchor is midnight plus Offset seconds; for example, Offset 10 gives
            // 00:00:10.
            DateTime runToday = now.Date.AddSeconds((double)this.Offset);
            int dueTime;

            if (runToday > now)
            {
                // The anchor is still ahead today, so the timer waits for it. The int cast drops
                // the fraction of a millisecond, and the added 1 keeps the firing point at or
                // after the target.
                dueTime = ((int)((runToday - now).TotalMilliseconds)) + 1;
            }
            else
            {
                // The anchor has already passed, so the target is one interval after it; the
                // result is negative when more than one interval has elapsed since the anchor.
                dueTime = ((int)((runToday.AddSeconds((double)Interval) - now).TotalMilliseconds)) + 1;
                if(dueTime < 0)
                {
                    // C# % keeps the sign of the dividend, so adding one interval turns the
                    // negative value into the time left until the next slot. Example: Interval
                    // 300, Offset 10, now 00:12:00 gives -409999; % 300000 gives -109999; adding
                    // 300000 gives 190001 ms, so the timer fires at 00:15:10.001.
                    dueTime = dueTime % (Interval * 1000) + Interval*1000;
                    // A slot under a second away gives way to the following one.
                    if (dueTime < 1000)
                        dueTime += Interval * 1000;
                }
            }
            // Period -1 makes the timer one-shot; each run re-arms by calling this method again,
            // and the new Timer replaces the reference in GlobalTimer.
            GlobalTimer = new Timer(GlobalTimerCallBack, null, dueTime, -1);
            NextRun = now.AddMilliseconds((double)dueTime);
        }

        /// <summary>
        /// Timer callback, also called directly by StartNow. It runs every job of this group in
        /// sequence and re-arms the timer whether the jobs finish or throw.
        /// </summary>
        private void ExecuteJob(object o)
        {
            this.Status = OmniaJob.JobStatus.RUNNING;
            // StartedAt is set before LoadJobs because the Aggregator and Profiler jobs copy it as
            // their start time.
            StartedAt = DateTime.Now;
            Util.Logger.Instance.Info(this.Name + ": ExecuteJob called at: " + StartedAt + " ");

            try
            {
                LoadJobs();
                // Jobs run one at a time: the loop blocks on each job's event before starting the
                // next, so a group's run time is the sum of its jobs' times.
                foreach (OmniaJob job in jobs)
                {
                    AutoResetEvent jobDoneEvent = new AutoResetEvent(false);
                    Util.Logger.Instance.Info(Name + ": start job [" + job.Name + "] at " + StartedAt);
                    // The AutoResetEvent is passed as the thread argument to job.Start, and
                    // WaitOne returns true only once that event is signalled.
                    Thread jobThread = new Thread(new ParameterizedThreadStart(job.Start));
                    jobDoneEvent.Reset();
                    jobThread.Start(jobDoneEvent);
                    // job.Timeout is in seconds. A timed-out job's thread is aborted and the job
                    // is marked ERROR with a message and a service-error event, after which the
                    // loop moves on to the next job.
                    if (!jobDoneEvent.WaitOne(job.Timeout * 1000, false))
                    {
                        Util.Logger.Instance.Info(Name + ": job [" + job.Name + "] killed after timeout expiration (" + job.Timeout + " s)");
                        job.Message = Name + ": job [" + job.Name + "] operation timed out";
                        jobThread.Abort();
                        job.Status = OmniaJob.JobStatus.ERROR;
                        job.AddEvent(Util.Logger.EventType.SERVICE_ERROR, Name + ": [" + job.Name + "] operation timed out");
                    }
                }
                // FINISHED is reached even when single jobs timed out, since a timeout only marks
                // that job as ERROR.
                this.Status = OmniaJob.JobStatus.FINISHED;
            }
            catch (Exception e)
            {
                // Only an exception escaping LoadJobs or the loop marks the whole group ERROR, and
                // the remaining jobs of this run are skipped.
                this.Status = OmniaJob.JobStatus.ERROR;
                Util.Logger.Instance.Debug(Name + ": job error at " + DateTime.Now + " " + e.Message + "\n" + e.StackTrace);
            }
            // Re-arming happens before EndedAt is set, so the next slot is computed from the
            // moment this run completed.
            CalculateNextRun();

            EndedAt = DateTime.Now;
            Util.Logger.Instance.Info(Name + ": job completed in " + (EndedAt.Value - StartedAt.Value).TotalSeconds.ToString("#.###") + " seconds");
        }

        /// <summary>
        /// Builds the BPR job set: two system-wide jobs plus two per roadside unit, covering the 30
        /// and 365 days that end just before the database's current day.
        /// </summary>
        private void LoadBPR()
        {
            // Timeout and Sleep defaults are written to the registry when absent and kept when the
            // registry read fails; both values are passed unchanged to each OmniaBPRJob.
            int nTimeout = 40000;
            try
            {
                object value = Util.OmniaRegistry.Instance.GetKey(Parent.ServiceName + @"\Jobs\BPR", "Timeout");
                if (value != null)
                    nTimeout = (Int32)value;
                else
                    Util.OmniaRegistry.Instance.WriteKey(Parent.ServiceName + @"\Jobs\BPR", "Timeout", nTimeout);
            }
            catch (Exception) { }
            int nSleep = 10;
            try
            {
                object value = Util.OmniaRegistry.Instance.GetKey(Parent.ServiceName + @"\Jobs\BPR", "Sleep");
                if (value != null)
                    nSleep = (Int32)value;
                else
                    Util.OmniaRegistry.Instance.WriteKey(Parent.ServiceName + @"\Jobs\BPR", "Sleep", nSleep);
            }
            catch (Exception) { }


            // Dates come from the database clock, falling back to local time. If it reads any time
            // on day D, date is 23:59 on D-1, date30 is 00:00 on D-31 and date365 is 00:00 on
            // D-366.
            DateTime dt = GetDatabaseCurrentDateTime();
            DateTime date = new DateTime(dt.Year, dt.Month, dt.Day,0,0,0).AddMinutes(-1);
            DateTime date30 = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0).AddDays(-30);
            DateTime date365 = new DateTime(date.Year, date.Month, date.Day,0,0,0).AddDays(-365);
            
            jobs.Add(new OmniaBPRJob("BPR - System last 30 days", OmniaBPRJob.JobType.System, 0, date30, date, nTimeout, nSleep));
            jobs.Add(new OmniaBPRJob("BPR - System last 365 days", OmniaBPRJob.JobType.System, 0, date365, date, nTimeout, nSleep));

            OmniaDatabaseLink db = new OmniaDatabaseLink();
            db.CommandType = CommandType.StoredProcedure;
            // Each row from the GetRoadsideUnitList stored procedure adds a 30-day and a 365-day
            // job for its RoadsideUnitID; a null or empty table leaves only the two system jobs.
            using (DataTable table = db.ExecuteQuery("GetRoadsideUnitList"))
            {
                if (table != null && table.Rows.Count > 0)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        int RoadsideUnitID = (int)row["RoadsideUnitID"];
                        jobs.Add(new OmniaBPRJob("BPR - RoadsideUnit " + RoadsideUnitID + " last 30 days", OmniaBPRJob.JobType.RoadsideUnit, RoadsideUnitID, date30, date, nTimeout, nSleep));
                        jobs.Add(new OmniaBPRJob("BPR - RoadsideUnit " + RoadsideUnitID + " last 365 days", OmniaBPRJob.JobType.RoadsideUnit, RoadsideUnitID, date365, date, nTimeout, nSleep));
                    }
                }
            }
        }
        /// <summary>
        /// Clears the list and rebuilds it for the group named by Name, matched exactly and
        /// case-sensitively. A name with no branch leaves the list empty, so the run only re-arms
        /// the timer.
        /// </summary>
        private void LoadJobs()
        {
            jobs.Clear();
            if (Name == "BPR")
            {
                LoadBPR();
            }
            if (Name == "Traffic Indexes")
            {
                Trix pt = new Trix(Interval);
                // tSched receives the slot this run was armed for, because CalculateNextRun has
                // not yet been called for the next one; it holds the default DateTime if StartNow
                // runs before Start.
                pt.tSched = NextRun;
                // Timeout equals Interval, so the job is aborted once it has run for one full
                // scheduling period.
                pt.Timeout = Interval;
                jobs.Add(pt);
            }
            if (Name == "Signal Pred Accuracy")
            {
                SignalPredAccuracy spa = new SignalPredAccuracy(Interval);
                spa.tSched = NextRun;
                spa.Timeout = Interval;

                string key = Parent.ServiceName + @"\Jobs\" + Name;

                try
                {
                    // StateWeight is stored as a whole percentage, so a registry value of 75 gives
                    // 0.75. When the key is absent, the job's default is written back rounded to
                    // the nearest percent.
                    object o = Util.OmniaRegistry.Instance.GetKey(key, "StateWeight");
                    if (o != null)
                        spa.fStateWeight = ((int)o) / 100.0f;
                    else
                        Util.OmniaRegistry.Instance.WriteKey(key, "StateWeight", (int)(spa.fStateWeight * 100 + 0.5f));
                }
                catch (Exception) { }

                try
                {
                    object o = Util.OmniaRegistry.Instance.GetKey(key, "AccuracyDistance");
                    if (o != null)
                    {
                        int th = (int)o;
                        // A registry AccuracyDistance of zero or less is ignored and the job's
                        // default is kept.
                        if (th > 0)
                            spa.fAccuracyDistance = th;
                    }
                    else
                        Util.OmniaRegistry.Instance.WriteKey(key, "AccuracyDistance", (int)(spa.fAccuracyDistance + 0.5f));
                }
                catch (Exception) { }

                jobs.Add(spa);
            }
            if (Name == "Aggregator")
            {
                AggregatorJob j = new AggregatorJob("Traffic Data Aggregation", AggregatorJob.JobType.TrafficData, Interval, Offset);
                // StartedAt has a value here because ExecuteJob assigns it just before calling
                // LoadJobs.
                j.TimeStart = StartedAt.Value;
                j.Timeout = Interval;
                jobs.Add(j);
            }
            if (Name == "Profiler")
            {
                ProfilerJob j1 = new ProfilerJob("Profiler Detectors Data", ProfilerJob.JobType.Detectors, Interval, Offset);
                j1.TimeStart = StartedAt.Value;
                j1.Timeout = Interval;
                ProfilerJob j2 = new ProfilerJob("Profiler Stations Data", ProfilerJob.JobType.MeasurementStations, Interval, Offset);
                j2.TimeStart = StartedAt.Value;
                j2.Timeout = Interval;
                jobs.Add(j1);
                jobs.Add(j2);
            }
            if (Name == "GreenSplit")
            {
                // GreenSplitJob receives only Interval; its Timeout is not assigned here.
                GreenSplitJob j = new GreenSplitJob(Interval);
                jobs.Add(j);
            }
            Calrara.Server.Util.Logger.Instance.Info(Name + " scheduled: " + jobs.Count);
        }

        /// <summary>
        /// Returns the live list, which each run clears and rebuilds.
        /// </summary>
        public ArrayList GetJobs()
        {
            return jobs;
        }

        /// <summary>
        /// Reads the database server's current time with SQL Server's getdate(); a null result
        /// table falls back to the local clock.
        /// </summary>
        private DateTime GetDatabaseCurrentDateTime()
        {
            OmniaDatabaseLink db = new OmniaDatabaseLink();
            db.CommandType = CommandType.Text;
            DateTime dt = DateTime.Now;
            using (DataTable table = db.ExecuteQuery("select getdate()"))
            {
                dt = table != null ? Convert.ToDateTime(table.Rows[0][0]) : DateTime.Now;
            }
            return dt;
        }

        /// <summary>
        /// Arms the first timer; it must run before Stop, which disposes the timer that
        /// CalculateNextRun creates.
        /// </summary>
        public void Start()
        {
            CalculateNextRun();
            Status = OmniaJob.JobStatus.SCHEDULED;
        }

        /// <summary>
        /// Runs the group synchronously on the calling thread; like a timed run, it ends by arming
        /// a new timer through CalculateNextRun.
        /// </summary>
        public void StartNow()
        {
            this.Status = OmniaJob.JobStatus.RUNNING;
            ExecuteJob(null);
        }

        /// <summary>
        /// Cancels the pending run armed by the latest CalculateNextRun; a run already executing is
        /// not interrupted.
        /// </summary>
        public void Stop()
        {
            GlobalTimer.Dispose();
        }

        // Properties
        public int Interval
        {
            get
            {
                return this._Interval;
            }
            set
            {
                this._Interval = value;
            }
        }

        public int Offset
        {
            get
            {
                return this._Offset;
            }
            set
            {
                this._Offset = value;
            }
        }

        public DateTime NextRun
        {
            get
            {
                return this._NextRun;
            }
            set
            {
                this._NextRun = value;
            }
        }

        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }

        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        public OmniaPerformanceService Parent
        {
            get
            {
                return this._parent;
            }
            set
            {
                this._parent = value;
            }
        }

        public OmniaJob.JobStatus Status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        // Fields
        private TimerCallback GlobalTimerCallBack;
        /// <summary>
        /// Replaced by every CalculateNextRun call, so only the latest timer is referenced.
        /// </summary>
        private Timer GlobalTimer;
        private int _Interval;
        private int _Offset;
        private DateTime _NextRun;
        private int _ID;
        private string _Name;
        /// <summary>
        /// Rebuilt by LoadJobs at the start of every run.
        /// </summary>
        private ArrayList jobs = new ArrayList();
        private OmniaPerformanceService _parent;
        private OmniaJob.JobStatus _status;
        /// <summary>
        /// Null until the first run starts; EndedAt stays null until that run completes.
        /// </summary>
        public DateTime? StartedAt;
        public DateTime? EndedAt;
    }
}
