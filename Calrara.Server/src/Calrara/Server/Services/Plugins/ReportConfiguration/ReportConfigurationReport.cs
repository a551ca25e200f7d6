using System;
using System.Collections;

namespace Calrara.Server.Jobs
{
    /// <summary>
    /// Report types (S_ReportTypes.ReportTypeID) that have their own stored procedure; from 100 up
    /// a report gets a SUMMARY sheet.
    /// </summary>
    public enum ReportType
    {
        TrafficData = 1,
        Parking = 2,
        Ztl = 3,
        DatiAmbientali = 4,
        CriticalNetworkStatus = 100,
        Ztl130 = 130,
        Tpl232 = 232
    }

    /// <summary>
    /// One report request: a scheduled S_Reports row or an on-demand D_Reports row.
    /// </summary>
    public class ReportConfigurationReport
    {
        public int reportId;
        public string Description;
        public string filename;
        public int reportTypeId;
        public bool immediateReport;
        public string fullPathFileName;
        public int dynamicReportID;
        public string dynamicFileName;
        public string reportType;
        public string storedProcedure;
        public Calrara.Server.Services.DataBase database;
        /// <summary>
        /// 1 daily, 2 weekly, 3 monthly.
        /// </summary>
        public int period;
        public int? timeResolution;
        public DateTime? startDateImmediateReport;
        public DateTime? endDateImmediateReport;

        /// <summary>
        /// E-mail addresses the file is sent to.
        /// </summary>
        public ArrayList Recipients = new ArrayList();

        public void AddRecipient(string email)
        {
            Recipients.Add(email);
        }
    }
}

namespace SolvaNix.Data
{
    /// <summary>
    /// Status of a Downloads row (Downloads_AddDownload @StatusID).
    /// </summary>
    public enum DownloadStatus
    {
        Pending = 0,
        InProgress = 1,
        Complete = 2,
        Error = 3
    }
}
