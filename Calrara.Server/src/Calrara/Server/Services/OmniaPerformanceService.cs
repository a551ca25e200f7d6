/*
 * Hosts the performance jobs as a watchable service. On start, InitVars reads each known group's
 * registry section under ServiceName\Jobs and creates an OmniaPerformanceJob with a sequential ID
 * for each enabled group, then arms its timer. On stop, each job's timer is disposed, the list is
 * cleared and the ID counter is reset. Older RunHour/RunMinute keys become an Offset in seconds,
 * and periods stored in milliseconds are converted to seconds.
 */
namespace Calrara.Server.Services
{
    using System;
    using System.Collections;
    using System.ComponentModel;

    public class OmniaPerformanceService : OmniaWatchableService
    {
        // Methods
        public OmniaPerformanceService()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates one job from registry settings and writes any missing key back with the given
        /// default; any exception is logged and the job is left out.
        /// </summary>
        private void InitJob(string name, int iPeriod, int iOffset, bool enable = false, string strUnit = "s")
        {
            try
            {
                string sKey = this.ServiceName + @"\Jobs\" + name;

                object obj = Calrara.Server.Util.OmniaRegistry.Instance.GetSection(sKey);
                // When the section is missing, Enabled is written with the caller's default;
                // InitVars passes true only for Aggregator.
                if(obj == null)
                    Util.OmniaRegistry.Instance.WriteKey(sKey, "Enabled", enable ? 1 : 0);

                bool enabled = ((int)Util.OmniaRegistry.Instance.GetKey(sKey, "Enabled") != 0);
                if (enabled)
                {
                    obj = Util.OmniaRegistry.Instance.GetKey(sKey, "RunEvery");
                    if (obj == null)
                        Util.OmniaRegistry.Instance.WriteKey(sKey, "RunEvery", iPeriod);
                    else
                        iPeriod = (int)obj;

                    obj = Util.OmniaRegistry.Instance.GetKey(sKey, "Offset");
                    if (obj == null)
                    {
                        // Without Offset, the RunHour and RunMinute keys are converted and
                        // cleared: RunHour 2 and RunMinute 30 give 2*3600 + 30*60 = 9000 seconds.
                        // RunMinute is read only when RunHour exists.
                        obj = Util.OmniaRegistry.Instance.GetKey(sKey, "RunHour");
                        if (obj != null)
                        {
                            iOffset = ((int)obj) * 3600;
                            Util.OmniaRegistry.Instance.WriteKey(sKey, "RunHour", null);
                            obj = Util.OmniaRegistry.Instance.GetKey(sKey, "RunMinute");
                            if (obj != null)
                            {
                                iOffset += ((int)obj) * 60;
                                Util.OmniaRegistry.Instance.WriteKey(sKey, "RunMinute", null);
                            }
                        }
                        Util.OmniaRegistry.Instance.WriteKey(sKey, "Offset", iOffset);
                    }
                    else
                        iOffset = (int)obj;

                    // Millisecond values are converted only when exactly divisible: period 300000
                    // with offset 10000 becomes 300 and 10, and both are written back. An offset
                    // not divisible by 1000 is left as it is.
                    if(strUnit == "ms" && iPeriod % 1000 == 0)
                    {
                        iPeriod /= 1000;
                        Util.OmniaRegistry.Instance.WriteKey(sKey, "RunEvery", iPeriod);
                        if(iOffset % 1000 == 0)
                        {
                            iOffset /= 1000;
                            Util.OmniaRegistry.Instance.WriteKey(sKey, "Offset", iOffset);
                        }
                    }

                    OmniaPerformanceJob job = new OmniaPerformanceJob(name, iPeriod, iOffset, this);
                    // IDs start again at 1 after each stop because StopService resets jobID.
                    job.ID = ++jobID;
                    Jobs.Add(job);
                }
            }
            catch (Exception ex)
            {
                Util.Logger.Instance.Error("Init job " + name + ": " + ex.Message);
            }
        }

        private void InitVars()
        {
            Jobs.Clear();

            // A missing 'time unit' key is treated as 'ms', so the first three groups are checked
            // for millisecond values; the last three always pass 's' and are never converted.
            object unit = Util.OmniaRegistry.Instance.GetKey(this.ServiceName, "time unit");
            string strUnit = "ms";
            if(unit != null)
                strUnit = (string)unit;

            InitJob("BPR", 86400, 0, false, strUnit);
            InitJob("Traffic Indexes", 300, 10, false, strUnit);
            InitJob("Signal Pred Accuracy", 3600, 60, false, strUnit);
            InitJob("Aggregator", 300, 60, true, "s");
            InitJob("Profiler", 300, 120, false, "s");
            InitJob("GreenSplit", 900, 310, false, "s");
            
            // Writing 's' here means later starts read 's' and skip the conversion.
            if(unit == null)    
                Util.OmniaRegistry.Instance.WriteKey(this.ServiceName, "time unit", "s"); // saved as "ms" or "s"

            ExecuteJobs();
        }

        /// <summary>
        /// Start only arms each job's timer, so this returns without waiting for any run.
        /// </summary>
        private void ExecuteJobs()
        {
            Util.Logger.Instance.Info(this.ServiceName + ": jobs to start " + Jobs.Count);
            for (int i = 0; i < Jobs.Count; i++)
            {
                OmniaPerformanceJob job = ((OmniaPerformanceJob)Jobs[i]);
                Util.Logger.Instance.Info(this.ServiceName + ": create job " + job.Name);
                job.Start();
            }
        }

        /// <summary>
        /// Returns the first job whose Name matches exactly, or null.
        /// </summary>
        public OmniaPerformanceJob FindJob(string jobName)
        {
            for (int i = 0; i < Jobs.Count; i++)
            {
                OmniaPerformanceJob job = ((OmniaPerformanceJob)Jobs[i]);
                if (job.Name == jobName)
                {
                    return job;
                }
            }
            return null;
        }

        public ArrayList GetJobs()
        {
            return Jobs;
        }

        /// <summary>
        /// Jobs are created and armed before LastStart is recorded, and a registry failure at that
        /// step is ignored.
        /// </summary>
        protected override void StartService()
        {
            InitVars(); // start embedded jobs

            try
            {
                Util.OmniaRegistry.Instance.WriteKey(this.ServiceName, "LastStart", DateTime.Now);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Only the timers are disposed; a run already in progress is not interrupted.
        /// </summary>
        protected override void StopService()
        {
            for (int i = 0; i < Jobs.Count; i++)
            {
                ((OmniaPerformanceJob)Jobs[i]).Stop();
            }
            Jobs.Clear();
            jobID = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ServiceName = "Omnia Performance Service";
        }

        // Fields
        private ArrayList Jobs = new ArrayList();
        private int jobID;
        private IContainer components;
    }
}
