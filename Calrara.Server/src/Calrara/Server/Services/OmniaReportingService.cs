/*
 * Runs the report generator jobs as a watchable service. StartService records the start time, then
 * checks three registry sections under ServiceName\Jobs, each created disabled when missing. For
 * every enabled section, it creates the matching job and hands it the email service found among
 * the known services. It then starts all collected jobs, and StopService stops each job and
 * empties the list.
 */
namespace Calrara.Server.Services
{
    using Calrara.Server.Services.Plugins.Mastra;
    using System;
    using System.Collections;
    using System.ComponentModel;
    
    class OmniaReportingService : OmniaWatchableService
    {
        // Methods
        public OmniaReportingService()
        {
            InitializeComponent();
        }

        private void InitVars()
        {
            Jobs.Clear();
        }

        protected override void StartService()
        {
            Util.OmniaRegistry.Instance.WriteKey(this.ServiceName, "LastStart", DateTime.Now);
            
            string s = this.ServiceName + @"\Jobs\Mastra Reports";
            object obj = Calrara.Server.Util.OmniaRegistry.Instance.GetSection(s);
            // A missing section is created with Enabled 0, so each report type stays off until
            // that value is set to a non-zero number.
            if(obj == null)
                Util.OmniaRegistry.Instance.WriteKey(s, "Enabled", 0);
            bool reports = ((int)Util.OmniaRegistry.Instance.GetKey(s, "Enabled") != 0);
            if (reports)
            {
                Plugins.Mastra.MastraJob mr = new MastraJob();
                mr.Name = "Mastra report generator";
                Jobs.Add(mr);

                // The result goes through 'as', so EmailService is null when no OmniaEmailService
                // is found. It is assigned before ExecuteJobs, so the job already has it when
                // started.
                mr.EmailService = FindKnownService(typeof(OmniaEmailService)) as OmniaEmailService;
            }

            s = this.ServiceName + @"\Jobs\RTD Reports";
            obj = Calrara.Server.Util.OmniaRegistry.Instance.GetSection(s);
            if(obj == null)
                Util.OmniaRegistry.Instance.WriteKey(s, "Enabled", 0);
            bool rtdreports = ((int)Util.OmniaRegistry.Instance.GetKey(s, "Enabled") != 0);
            if (rtdreports)
            {
                Plugins.RTD.RtdJob rt = new Plugins.RTD.RtdJob();
                rt.Name = "RTD report generator";
                // Only the RTD and Report Configuration jobs get offlineInterval and offlineOffset
                // here; neither is set for the Mastra job.
                rt.offlineInterval = 300000;
                rt.offlineOffset = 120000;
                Jobs.Add(rt);

                rt.EmailService = FindKnownService(typeof(OmniaEmailService)) as OmniaEmailService;
            }

            s = this.ServiceName + @"\Jobs\Report Configuration Reports";
            obj = Calrara.Server.Util.OmniaRegistry.Instance.GetSection(s);
            if(obj == null)
                Util.OmniaRegistry.Instance.WriteKey(s, "Enabled", 0);
            bool reportConfigReport = ((int)Util.OmniaRegistry.Instance.GetKey(s, "Enabled") != 0);
            if (reportConfigReport)
            {
                Plugins.ReportConfiguration.ReportConfigurationJob rc = new Plugins.ReportConfiguration.ReportConfigurationJob();
                rc.Name = "Report Configuration report generator";
                rc.offlineInterval = 300000;
                rc.offlineOffset = 120000;
                Jobs.Add(rc);

                rc.EmailService = FindKnownService(typeof(OmniaEmailService)) as OmniaEmailService;
            }

            // Jobs start only after all three sections are read, in the order they were added.
            ExecuteJobs();
        }

        /// <summary>
        /// Returns the live list that StartService fills and StopService clears.
        /// </summary>
        public ArrayList GetJobjs()
        {
            return Jobs;
        }

        protected override void StopService()
        {
            for (int i = 0; i < Jobs.Count; i++)
            {
                ((OmniaJob)Jobs[i]).Stop();
            }
            Jobs.Clear();
        }

        private void ExecuteJobs()
        {
            // jobs are Omnia Server/Reporting Service Jobs (see "Jobs" section in registry)
            Calrara.Server.Util.Logger.Instance.Info(this.ServiceName + ": jobs to start " + Jobs.Count);
            for (int i = 0; i < Jobs.Count; i++)
            {
                OmniaJob job = ((OmniaJob)Jobs[i]);
                Calrara.Server.Util.Logger.Instance.Info(this.ServiceName + ": create job " + job.Name);
                // Start is called directly with a null argument, unlike OmniaPerformanceJob, which
                // runs OmniaJob.Start on a new thread and passes a completion event.
                job.Start(null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ServiceName = "Omnia Reporting Service";
        }

        // Fields
        private ArrayList Jobs = new ArrayList();
        private IContainer components;
    }
}
