/*
 * Polls the database on a fixed 30-second timer. On each tick it takes at most one due report
 * request, runs that report type's stored procedure, writes the returned tables into an Excel
 * workbook and delivers it. Scheduled requests come from S_Reports rows whose period and send time
 * are due today, and they are emailed through the injected email service. Immediate requests are
 * D_Reports rows flagged ImmediateReport; they are saved under a path given on the request and
 * registered as a download. D_Reports is the shared state: a row is inserted or stamped with
 * StartProcessing before the long procedure runs, so later ticks skip it, and it is closed with
 * Sent/EndProcessing on success or with Details through CloseAbnormalReportRequest on failure.
 * Start must be called to arm the timer, after which ExcecuteJobs drives CreateReportEntity,
 * ExportDataTableToExcel with its worksheet helpers, and SendReportUsingMail in that order.
 */
using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using OfficeOpenXml;
using OfficeOpenXml.Drawing.Chart;
using Calrara.Server.Jobs;
using Calrara.Server.Util;
using SolvaNix.Data;
using SolvaNix.Util;

namespace Calrara.Server.Services.Plugins.ReportConfiguration
{
    /// <summary>
    /// Start only arms a timer and does no report work in the call itself; all report processing
    /// happens in timer callbacks on thread-pool threads.
    /// </summary>
    public class ReportConfigurationJob : OmniaJob
    {
        /// <summary>
        /// Also the step passed to Ceil when computing the first due time, so the alignment of the
        /// first tick and the period move together.
        /// </summary>
        int onlineInterval = 30000; // interval default espresso in millisecondi usato da onlinetimer

        int _offlineInterval = 0;
        public int offlineInterval
        {
            get { return _offlineInterval; }
            set { _offlineInterval = value; }
        }

        int _offlineOffset = 0;
        public int offlineOffset
        {
            get { return _offlineOffset; }
            set { _offlineOffset = value; }
        }

        /// <summary>
        /// Held in fields so the timer stays referenced for the job's lifetime; a
        /// System.Threading.Timer that nothing references can be collected and stop firing.
        /// </summary>
        private TimerCallback GlobalOnLineTimerCallBack;
        private Timer GlobalOnLineTimer;

        /// <summary>
        /// Set from outside after construction; while it is null SendReportUsingMail logs an error
        /// and returns false, so scheduled reports are produced but not emailed.
        /// </summary>
        private OmniaEmailService mailservice;

        internal OmniaEmailService EmailService
        {
            get { return mailservice; }
            set { mailservice = value; }
        }

        public override void Stop()
        {
        }

        /// <summary>
        /// Only arming the timer is guarded here: a failure sets Status to ERROR and is logged,
        /// while errors in later ticks are handled inside ExcecuteJobs on the timer's threads.
        /// </summary>
        public override void Start(object stateInfo)
        {
            try
            {
                Logger.Instance.Debug(Name + ": job started....");
                ScheduleActivities();
            }
            catch (Exception exc)
            {
                Status = JobStatus.ERROR;
                Logger.Instance.Error(exc.ToString());
            }
        }

        /// <summary>
        /// Builds the scheduled output name as the prefix "[id N]" followed by strFormat, where the
        /// first text between '&lt;' and '&gt;' is a DateTime format applied to t. Example:
        /// reportId 5, strFormat "Traffic_&lt;HHmm&gt;" and t at 09:30 give p = 9, q = 13, format
        /// "HHmm" and the result "[id 5]Traffic_0930". SendReportUsingMail later cuts everything up
        /// to the first ']' from the attachment name, so the prefix stays out of what recipients
        /// see.
        /// </summary>
        private string BuildFileName(int reportId, string strFormat, DateTime t)
        {
            string outfilename = "[id " + reportId.ToString() + "]";

            // p is one past the '<' (0 when there is none) and q is the index of '>'; a format
            // containing neither, or with '>' before '<', takes the else branch and is appended
            // unchanged.
            int p = strFormat.IndexOf("<") + 1;
            int q = strFormat.IndexOf(">");

            if (0 <= p && p < q)
            {
                // DateTime.ToString throws FormatException on an invalid format string; the catch
                // then keeps the text around the placeholder and drops the placeholder itself.
                try
                {
                    string format = strFormat.Substring(p, q - p);
                    string ts = t.ToString(format);
                    outfilename += strFormat.Substring(0, p - 1) + ts + strFormat.Substring(q + 1);
                }
                catch
                {
                    outfilename = outfilename + strFormat.Substring(0, p - 1) + strFormat.Substring(q + 1);
                }
            }
            else
            {
                outfilename += strFormat;
            }

            // Strips any angle brackets still present, for example from a second placeholder,
            // which is left as literal text rather than expanded.
            outfilename = outfilename.Replace("<", "").Replace(">", "");

            return outfilename;
        }

        /// <summary>
        /// Returns output/ReportConfiguration/&lt;today as yyyyMMdd&gt; under the directory of the
        /// entry assembly, creating each missing level in turn, so the folder exists when the
        /// caller saves into it and scheduled outputs are grouped by local calendar day.
        /// </summary>
        private string BuildFilePath()
        {
            string path = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            path += ("/output");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            path += ("/ReportConfiguration");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            path = path + "/" + DateTime.Now.ToString("yyyyMMdd");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// Setup the operation schedule according to the jobs schedule
        /// </summary>

        private void ScheduleActivities()
        {
            DateTime now = DateTime.Now;

            GlobalOnLineTimerCallBack = new TimerCallback(ExcecuteJobs);
            // start is now rounded up with the interval as step, and the timer's first due time is
            // the gap to it; after that it fires every onlineInterval milliseconds.
            // System.Threading.Timer does not wait for a running callback, so a tick that takes
            // longer than the period runs alongside the next one, which is why requests are
            // claimed in D_Reports before the procedure runs.
            DateTime start = now.Ceil(TimeSpan.FromMilliseconds(onlineInterval));
            var millisecondsUntil = (start - now).TotalMilliseconds;
            // The casts select the long overload of the Timer constructor; the int interval widens
            // implicitly.
            GlobalOnLineTimer = new Timer(GlobalOnLineTimerCallBack, null, (long)millisecondsUntil, onlineInterval);

            Logger.Instance.Debug(Name + ": ExcecuteOnLineJobs will be started on " + start.ToString());
        }

        /// <summary>
        /// Get SP Name By Report Type
        /// </summary>
        /// <param name="reportTypeId"></param>
        /// <returns></returns>
        private string GetSpName(int reportTypeId)
        {
            // Maps a ReportType value to a procedure name; ids not listed return the empty string,
            // and Ztl130 and Tpl232 both map to ReportPublicTransport.
            string spName = "";
            switch (reportTypeId)
            {
                case (int)ReportType.TrafficData:
                    spName = "ReportTrafficData";
                    break;

                case (int)ReportType.Parking:
                    spName = "ReportParking";
                    break;

                case (int)ReportType.Ztl:
                    spName = "ReportZtl";
                    break;

                case (int)ReportType.DatiAmbientali:
                    spName = "ReportDatiAmbientali";
                    break;

                case (int)ReportType.Ztl130:
                    spName = "ReportPublicTransport";
                    break;

                case (int)ReportType.CriticalNetworkStatus:
                    spName = "ReportCriticalNetworkStatus";
                    break;

                case (int)ReportType.Tpl232:
                    spName = "ReportPublicTransport";
                    break;
            }
            return spName;
        }

        /// <summary>
        /// Execute the jobs that need to be runned online
        /// </summary>
        /// <param name="o"></param>
        private void ExcecuteJobs(object o)
        {
            // Handles one tick: reads the procedure timeout, selects a single due request, claims
            // it, runs its stored procedure, exports the result and then mails or registers the
            // file. At most one request is processed per tick, so several due requests are worked
            // off one per 30-second interval.
            Logger.Instance.Debug(Name + ": ExcecuteOnLineJobs started....");

            // Imposto il timeout
            // Recupero la chiave: se non esiste aggiungo la chiave e imposto 1800 secondi come timeout default
            var registrySection = "Omnia Reporting Service\\Jobs\\Report Configuration Reports";
            var sezione = OmniaRegistry.Instance.GetSection(registrySection);
            var timeout = 1800;
            // When the registry section is absent nothing is written and the 1800-second default
            // applies; when only the key is missing it is created and then read back, so both
            // paths end with a value in seconds.
            if (sezione != null)
            {
                if (OmniaRegistry.Instance.GetKey(registrySection, "TimeoutDbExecStoredProcedure") == null)
                {
                    OmniaRegistry.Instance.WriteKey(registrySection, "TimeoutDbExecStoredProcedure", 1800);
                }
                // The unbox requires the stored registry value to be an int.
                timeout = (int)OmniaRegistry.Instance.GetKey(registrySection, "TimeoutDbExecStoredProcedure");
            }
            OmniaDatabaseLink dl = new OmniaDatabaseLink();
            dl.CommandType = CommandType.Text;

            // Without a connection the tick ends without doing anything and the next tick tries
            // again.
            if (dl.VerifyConnection())
            {
                Logger.Instance.Debug(Name + ": ExcecuteOnLineJobs, database connection available, start loading report requests....");

                StringBuilder query = new StringBuilder();
                // Union of two kinds of request, of which TOP(1) returns one; with no ORDER BY,
                // SQL Server picks among several due rows. The scheduled part takes enabled
                // S_Reports rows whose StartDate to EndDate range covers today (a null EndDate
                // counts as open-ended) and whose TimeSend time of day has passed. These are
                // compared as style 112 (yyyyMMdd) and style 108 (hh:mi:ss) strings, whose text
                // order equals time order. Period 1 runs every day, 2 on the weekday of StartDate,
                // 3 on the day of month of StartDate.
                query.AppendLine("SELECT TOP(1)* FROM ");
                query.AppendLine("(");
                query.AppendLine("SELECT S.*");
                query.AppendLine("		,D.ImmediateReport");
                query.AppendLine("		,D.FullPathFileName");
                query.AppendLine("		,D.ID AS DynamicReportID");
                query.AppendLine("		,D.StartDateImmediateReport");
                query.AppendLine("		,D.EndDateImmediateReport");
                query.AppendLine("		,D.UserID");
                query.AppendLine("		,D.DynamicFileName");
                query.AppendLine("		,RT.Name AS ReportType");
                query.AppendLine("		,RT.StoredProcedure");
                query.AppendLine("		,RT.DB");
                query.AppendLine("FROM S_Reports S INNER JOIN ");
                query.AppendLine("     S_ReportTypes RT ON S.ReportTypeID = RT.ReportTypeID LEFT JOIN ");
                // The LEFT JOIN with D.ReportID IS NULL keeps only reports that have no
                // non-immediate D_Reports row dated today. The INSERT made before running the
                // procedure creates that row, so a scheduled report gets at most one started run
                // per day, even when that run fails.
                query.AppendLine("	   D_Reports D ON S.ReportID = D.ReportID AND CONVERT(varchar, D.[Date], 112) = CONVERT(varchar, GETDATE(), 112) AND D.ImmediateReport = 0 ");
                query.AppendLine("WHERE IsEnabled = 1 ");
                query.AppendLine("AND   D.ReportID IS NULL ");
                query.AppendLine("AND   CONVERT(varchar, S.StartDate, 112) <= CONVERT(varchar, GETDATE(), 112) ");
                query.AppendLine("AND   ISNULL(CONVERT(varchar, S.EndDate, 112), '21000101') >= CONVERT(varchar, GETDATE(), 112) ");
                query.AppendLine("AND   CONVERT(varchar,S.TimeSend,108) <= CONVERT(varchar,GETDATE(),108) ");
                query.AppendLine("AND   ((S.Period = 1 ) OR");
                query.AppendLine("	     (S.Period = 2 AND DATEPART(dw, s.StartDate) = DATEPART(dw, GETDATE())) OR");
                query.AppendLine("	     (S.Period = 3 AND DATEPART(DAY, s.StartDate) = DATEPART(DAY, GETDATE()))");
                query.AppendLine("      )");
                query.AppendLine("UNION ");
                query.AppendLine("SELECT S.*");
                query.AppendLine("		,D.ImmediateReport");
                query.AppendLine("		,D.FullPathFileName");
                query.AppendLine("		,D.ID AS DynamicReportID");
                query.AppendLine("		,D.StartDateImmediateReport");
                query.AppendLine("		,D.EndDateImmediateReport");
                query.AppendLine("		,D.UserID");
                query.AppendLine("		,D.DynamicFileName");
                query.AppendLine("		,RT.Name AS ReportType");
                query.AppendLine("		,RT.StoredProcedure");
                query.AppendLine("		,RT.DB");
                query.AppendLine("FROM S_Reports S INNER JOIN ");
                query.AppendLine("     S_ReportTypes RT ON S.ReportTypeID = RT.ReportTypeID INNER JOIN ");
                query.AppendLine("     D_Reports D ON S.ReportID = D.ReportID ");
                // Immediate requests are D_Reports rows with ImmediateReport = 1 whose
                // StartProcessing is still null; the UPDATE done before the procedure fills it,
                // taking the request out of this set.
                query.AppendLine("WHERE D.ImmediateReport = 1 ");
                query.AppendLine("AND   D.[startProcessing] IS NULL ");
                query.AppendLine(") ReportRequest");

                DataTable dt = dl.ExecuteQuery(query.ToString());

                if (dt != null && dt.Rows.Count > 0)
                {
                    string queryUpdate;
                    DataRow row = dt.Rows[0];
                    ReportConfigurationReport r;
                    try
                    {
                        // A row that cannot be mapped, for example with a DBNull in a required
                        // column, is logged and skipped without writing D_Reports, so the same row
                        // is selected again on the next tick.
                        r = CreateReportEntity(row);
                    }
                    catch (Exception exc)
                    {
                        Logger.Instance.Error(Name + ": ExcecuteOnLineJobs: " + exc.Message);
                        return;
                    }
                    // One timestamp serves as Date and StartProcessing of the inserted row and
                    // later as the reportDate key that finds that row again, so every statement
                    // must use this same value.
                    DateTime dtReport = DateTime.Now;
                    try
                    {
                        // Used only for logging: "N" or "I", the report id and the dynamic file
                        // name, e.g. scheduled report 5 with no dynamic name gives "N5-".
                        string reportIdElab = (r.immediateReport ? "I" : "N") + r.reportId.ToString().Trim() + "-" + r.dynamicFileName;
                        Logger.Instance.Debug(string.Format(Name + ": ExcecuteOnLineJobs: reportIdElab {0}", reportIdElab));

                        dl = new OmniaDatabaseLink();
                        dl.CommandType = CommandType.Text;
                        // Claims the request before the possibly long procedure. A scheduled
                        // report gets today's D_Reports row with the placeholder path "TBD",
                        // replaced by the real path only after a successful mail; an immediate
                        // request gets StartProcessing set on its existing row.
                        if (!r.immediateReport)
                        {
                            queryUpdate = "INSERT INTO D_Reports (ReportID, Date , FullPathFileName, StartProcessing) VALUES (@reportId, @date , @fullPathFileName, @startProcessing)";
                            dl.AddParameter("reportId", r.reportId, SqlDbType.Int);
                            dl.AddParameter("date", dtReport, SqlDbType.DateTime);
                            dl.AddParameter("fullPathFileName", "TBD", SqlDbType.VarChar, 1000);
                            dl.AddParameter("startProcessing", dtReport, SqlDbType.DateTime);
                        }
                        else
                        {
                            queryUpdate = "UPDATE D_Reports SET StartProcessing=@startProcessing WHERE ID=@dynamicReportID";
                            dl.AddParameter("@startProcessing", dtReport, SqlDbType.DateTime);
                            dl.AddParameter("@dynamicReportID", r.dynamicReportID, SqlDbType.Int);
                            Logger.Instance.Debug(string.Format(Name + ": ExcecuteOnLineJobs: Update current date time startProcessing {0}", queryUpdate));
                        }
                        dl.ExecuteNonQuery(queryUpdate, true);


                        DataSet dtResult = null;
                        OmniaDatabaseLink dlSp = new OmniaDatabaseLink();
                        // MisticDatabaseLink is assigned to an OmniaDatabaseLink variable, so it
                        // derives from it; any DB value other than MISTIC runs on the Omnia link.
                        switch (r.database)
                        {
                            case DataBase.Omnia:
                                dlSp = new OmniaDatabaseLink();
                                break;
                            case DataBase.Mistic:
                                dlSp = new MisticDatabaseLink();
                                break;
                        }
                        dlSp.CommandType = CommandType.Text;
                        // The registry timeout applies only to this procedure call, not to the
                        // bookkeeping statements around it.
                        dlSp.CommandTimeout = timeout;
                        dlSp.AddParameter("reportId", r.reportId, SqlDbType.Int);
                        dlSp.AddParameter("immediateReport", r.immediateReport, SqlDbType.Bit);
                        dlSp.AddParameter("startDateImmediateReport", r.startDateImmediateReport, SqlDbType.DateTime);
                        dlSp.AddParameter("endDateImmediateReport", r.endDateImmediateReport, SqlDbType.DateTime);

                        // The procedure name comes from S_ReportTypes.StoredProcedure and is
                        // placed into the command text, while its four arguments are bound
                        // positionally from parameters. queryDisplay repeats the command with the
                        // values inlined and is only logged.
                        string queryexec = string.Format("EXEC " + r.storedProcedure + " @reportId, @immediateReport, @startDateImmediateReport, @endDateImmediateReport");
                        string queryDisplay = string.Format("EXEC " + r.storedProcedure + " @reportId={0}, @immediateReport={1}, @startDateImmediateReport={2}, @endDateImmediateReport={3}"
                            , r.reportId, r.immediateReport, r.startDateImmediateReport, r.endDateImmediateReport);
                        if (r.database == DataBase.Mistic)
                        {
                            // Mistic procedures receive a fifth argument, the ServerName of the
                            // Omnia link used for the bookkeeping statements.
                            dlSp.AddParameter("OmniaDbName", dl.ServerName, SqlDbType.VarChar, 100);
                            queryexec += ", @OmniaDbName";
                            queryDisplay += ", @OmniaDbName=" + dl.ServerName;
                        }
                        Logger.Instance.Debug(string.Format(Name + ": ExcecuteOnLineJobs: query {0}", queryDisplay));
                        dtResult = dlSp.ExecuteQueryForDataset(queryexec);
                        Logger.Instance.Debug(string.Format(Name + ": ExcecuteOnLineJobs: result table count {0}", dtResult == null || dtResult.Tables == null ? "NULL" : dtResult.Tables.Count.ToString().Trim()));

                        // A null result or one without tables closes the request as abnormal, with
                        // the logged command text as details.
                        if (dtResult != null && dtResult.Tables.Count > 0)
                        {
                            FileInfo fileExcel = ExportDataTableToExcel(dtResult, r);
                            Logger.Instance.Debug(string.Format(Name + ": ExcecuteOnLineJobs: fileExcel {0}", fileExcel == null ? "NULL" : fileExcel.FullName));

                            // A null file means the export failed; delivery is skipped and the
                            // D_Reports row stays as it was claimed at the start.
                            if (fileExcel != null)
                            {
                                // Scheduled reports are finished in D_Reports only when mailing
                                // succeeds. The UPDATE locates today's row through ReportID, the
                                // same dtReport value and ImmediateReport = 0, and replaces "TBD"
                                // with the real file path.
                                if (!r.immediateReport)
                                {
                                    if (r.Recipients.Count > 0)
                                    {
                                        dl = new OmniaDatabaseLink();
                                        dl.CommandType = CommandType.Text;
                                        if (dl.VerifyConnection())
                                        {
                                            if (SendReportUsingMail(r, fileExcel))
                                            {
                                                queryUpdate = "UPDATE D_Reports SET Sent=@sent, FullPathFileName=@fullPathFileName, EndProcessing=@endProcessing WHERE ReportID=@reportId AND [Date] = @reportDate AND ImmediateReport = 0";
                                                dl.AddParameter("sent", DateTime.Now, SqlDbType.DateTime);
                                                dl.AddParameter("reportId", r.reportId, SqlDbType.Int);
                                                dl.AddParameter("reportDate", dtReport, SqlDbType.DateTime);
                                                dl.AddParameter("fullPathFileName", fileExcel.FullName, SqlDbType.VarChar, 1000);
                                                dl.AddParameter("endProcessing", DateTime.Now, SqlDbType.DateTime);
                                                dl.ExecuteNonQuery(queryUpdate, true);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Immediate reports are closed by their row ID. They are then
                                    // recorded through Downloads_AddDownload as a completed
                                    // download owned by the requesting user, and the returned id
                                    // becomes the file's final name.
                                    dl = new OmniaDatabaseLink();
                                    dl.CommandType = CommandType.Text;
                                    if (dl.VerifyConnection())
                                    {
                                        queryUpdate = "UPDATE D_Reports SET Sent=@sent, EndProcessing=@endProcessing WHERE ID=@dynamicReportID";
                                        dl.AddParameter("@sent", DateTime.Now, SqlDbType.DateTime);
                                        dl.AddParameter("endProcessing", DateTime.Now, SqlDbType.DateTime);
                                        dl.AddParameter("@dynamicReportID", r.dynamicReportID, SqlDbType.Int);
                                        Logger.Instance.Debug(string.Format(Name + ": ExcecuteOnLineJobs: Update current date time send {0}", queryUpdate));
                                        dl.ExecuteNonQuery(queryUpdate, true);

                                        dl = new OmniaDatabaseLink();
                                        dl.AddParameter("Filename", r.dynamicFileName);
                                        dl.AddParameter("Description", r.Description);
                                        dl.AddParameter("CreationTime", DateTime.Now);
                                        dl.AddParameter("Progress", 100);
                                        dl.AddParameter("StatusID", DownloadStatus.Complete);
                                        // UserID is passed straight from the selected row, not
                                        // from the entity.
                                        dl.AddParameter("UserID", row["UserID"]);
                                        dl.AddParameter("MimeType", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
                                        int downloadId = -1;
                                        dl.CommandType = CommandType.StoredProcedure;
                                        dl.ExecuteScalar("Downloads_AddDownload", ref downloadId, 0);

                                        // Move Excel file
                                        string source = Path.Combine(r.fullPathFileName, r.dynamicFileName);
                                        // The workbook was saved as
                                        // fullPathFileName/dynamicFileName by getOutputFile and is
                                        // renamed to fullPathFileName/<downloadId> in the same
                                        // folder; the move is skipped only when source names an
                                        // existing directory.
                                        string dest = Path.Combine(r.fullPathFileName, downloadId.ToString().Trim());

                                        if (!Directory.Exists(source))
                                        {
                                            Logger.Instance.Debug(string.Format(Name + ": ExcecuteOnLineJobs: Move file {0} to {1}", source, dest));
                                            // File.Move throws when dest already exists; that
                                            // exception reaches the outer catch, which records it
                                            // as Details on a row whose Sent was already stamped.
                                            File.Move(source, dest);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            CloseAbnormalReportRequest(r, dtReport, "Error ON execute query: " + queryDisplay);
                        }
                    }
                    catch (Exception e)
                    {
                        // Any failure after the request was claimed is logged by message only and
                        // written as Details through CloseAbnormalReportRequest; because the claim
                        // stays in place, the request is not retried.
                        Logger.Instance.Error(e.Message);
                        CloseAbnormalReportRequest(r, dtReport, e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Records a failed run by setting EndProcessing and Details while leaving Sent empty. The
        /// row is found the same way as on success: scheduled runs by ReportID plus the exact
        /// reportDate used in the INSERT and ImmediateReport = 0, immediate runs by their D_Reports
        /// ID. If the connection check fails nothing is recorded.
        /// </summary>
        private void CloseAbnormalReportRequest(ReportConfigurationReport report, DateTime reportDate, string details)
        {
            OmniaDatabaseLink dl = new OmniaDatabaseLink();
            dl.CommandType = CommandType.Text;
            if (dl.VerifyConnection())
            {
                string queryUpdate = "";
                if (!report.immediateReport)
                {
                    queryUpdate = "UPDATE D_Reports SET EndProcessing=@endProcessing, Details=@details WHERE ReportID=@reportId AND [Date] = @reportDate AND ImmediateReport = 0";
                    dl.AddParameter("reportId", report.reportId, SqlDbType.Int);
                    dl.AddParameter("reportDate", reportDate, SqlDbType.DateTime);
                    dl.AddParameter("endProcessing", DateTime.Now, SqlDbType.DateTime);
                    dl.AddParameter("details", details, SqlDbType.VarChar, 1000);
                }
                else
                {
                    queryUpdate = "UPDATE D_Reports SET EndProcessing=@endProcessing, Details=@details WHERE ID=@dynamicReportID";
                    dl.AddParameter("endProcessing", DateTime.Now, SqlDbType.DateTime);
                    dl.AddParameter("details", details, SqlDbType.VarChar, 1000);
                    dl.AddParameter("@dynamicReportID", report.dynamicReportID, SqlDbType.Int);
                }

                dl.ExecuteNonQuery(queryUpdate, true);
            }
        }

        /// <summary>
        /// Maps the selected row to a ReportConfigurationReport. ReportID, Description,
        /// ReportTypeID and Period are cast directly, so a DBNull there throws
        /// InvalidCastException, which the caller catches; the other columns fall back to defaults.
        /// Scheduled rows come from the LEFT JOIN with no matching D_Reports row, so their D
        /// columns are null and yield immediateReport false, dynamicReportID -1 and a null
        /// fullPathFileName. DataRow lookups by name ignore case, so "filename" and "Filename"
        /// reach the same column.
        /// </summary>
        private ReportConfigurationReport CreateReportEntity(DataRow reportData)
        {
            ReportConfigurationReport r = new ReportConfigurationReport();
            r.reportId = (int)reportData["ReportID"];
            r.Description = (string)reportData["Description"];
            r.filename = reportData["filename"] != DBNull.Value ? (string)reportData["Filename"] : "";
            r.reportTypeId = (int)reportData["ReportTypeID"];
            r.immediateReport = reportData["ImmediateReport"] != DBNull.Value ? (bool)reportData["ImmediateReport"] : false;
            r.fullPathFileName = reportData["FullPathFileName"] != DBNull.Value ? (string)reportData["FullPathFileName"] : null;
            r.dynamicReportID = reportData["DynamicReportID"] != DBNull.Value ? (int)reportData["DynamicReportID"] : -1;
            r.dynamicFileName = reportData["dynamicFileName"] != DBNull.Value ? (string)reportData["DynamicFileName"] : "";
            r.reportType = reportData["ReportType"] != DBNull.Value ? (string)reportData["ReportType"] : "";
            r.storedProcedure = reportData["StoredProcedure"] != DBNull.Value ? (string)reportData["StoredProcedure"] : "";
            // DB selects Mistic only when it reads MISTIC in any casing; null or any other value
            // means Omnia.
            r.database = reportData["DB"] != DBNull.Value && reportData["DB"].ToString().ToUpper() == "MISTIC" ? DataBase.Mistic : DataBase.Omnia;
            r.period = (int)reportData["Period"];
            r.timeResolution = reportData["TimeResolution"] != DBNull.Value ? (int?)reportData["TimeResolution"] : null;
            if (reportData["startDateImmediateReport"] != DBNull.Value)
            {
                r.startDateImmediateReport = (DateTime)reportData["StartDateImmediateReport"];
            }
            if (reportData["endDateImmediateReport"] != DBNull.Value)
            {
                r.endDateImmediateReport = (DateTime)reportData["EndDateImmediateReport"];
            }

            object emailsAux = reportData["Emails"];
            if (emailsAux != DBNull.Value)
            {
                // Addresses are split on commas without trimming, so "a, b" adds "a" and " b"; an
                // empty Emails string adds one empty recipient.
                string[] emails = ((string)emailsAux).Split(new char[] { ',' });
                for (int i = 0; i < emails.Length; ++i)
                {
                    r.AddRecipient(emails[i]);
                }
            }

            return r;
        }

        /// <summary>
        /// Writes the result tables into a new workbook: a DISCLAIMER sheet first, then the data,
        /// with column headers renamed from S_ReportTypesDetails. Types below 100 put every table
        /// on its own sheet, named Description or, with several tables, Description-0,
        /// Description-1 and so on. From type 100 up, table 0 gets that main sheet, table 1 becomes
        /// a pie chart plus table and table 2 a "Major incidents" table on a shared SUMMARY sheet;
        /// tables after index 2 are not written. Any exception returns null instead of the file.
        /// </summary>
        private FileInfo ExportDataTableToExcel(DataSet ds, ReportConfigurationReport report)
        {
            FileInfo outputFile = getOutputFile(report);

            int rowStart = 1;

            try
            {
                OmniaDatabaseLink dl = new OmniaDatabaseLink();
                dl.CommandType = CommandType.Text;
                string columnsQuery = "SELECT * FROM S_ReportTypesDetails WHERE ReportTypeID = @reportTypeID";
                dl.AddParameter("reportTypeID", report.reportTypeId, SqlDbType.Int);
                DataTable dtColumns = dl.ExecuteQuery(columnsQuery);

                using (ExcelPackage excelPackage = new ExcelPackage())
                {
                    AddDisclaimerWS(excelPackage, report);

                    int rowSummaryStart = 1;
                    // Summary tables start in column 11 (colSummaryStart + 1), to the right of the
                    // pie chart anchored at the sheet's top-left cell.
                    int colSummaryStart = 10;
                    for (int i = 0; i < ds.Tables.Count; i++)
                    {
                        DataTable dt = ds.Tables[i];
                        string sheetName;
                        ExcelWorksheet worksheet;
                        if (report.reportTypeId < 100 || i == 0)
                        {
                            sheetName = report.Description + (ds.Tables.Count > 1 ? "-" + i.ToString().Trim() : "");
                            worksheet = excelPackage.Workbook.Worksheets.Add(sheetName);
                            WriteTableOnWorksheet(worksheet, dtColumns, dt, rowStart, 0);
                        }
                        else
                        {
                            sheetName = "SUMMARY";
                            // SUMMARY is created the first time a summary table needs it and
                            // reused for the next one.
                            if (excelPackage.Workbook.Worksheets.Where(f => f.Name == sheetName).Count() == 0)
                            {
                                worksheet = excelPackage.Workbook.Worksheets.Add(sheetName);
                            }
                            else
                            {
                                worksheet = excelPackage.Workbook.Worksheets.Where(f => f.Name == sheetName).FirstOrDefault();
                            }

                            switch (i)
                            {
                                case 1:
                                    // Event summary
                                    AddChartToWorksheet(worksheet, dt, rowSummaryStart, colSummaryStart);
                                    WriteTableOnWorksheet(worksheet, null, dt, rowSummaryStart, colSummaryStart);
                                    // Example: a four-row summary table written at row 1 fills
                                    // header row 1 and data rows 2 to 5; rowSummaryStart becomes
                                    // 5, the major-incidents title goes to row 7 after one blank
                                    // row, and that table's header goes to row 8.
                                    rowSummaryStart = rowSummaryStart + dt.Rows.Count;
                                    break;
                                case 2:
                                    // Major incidents
                                    rowSummaryStart = rowSummaryStart + 2;
                                    worksheet.Cells[rowSummaryStart, colSummaryStart + 1].Style.Font.Bold = true;
                                    worksheet.Cells[rowSummaryStart, colSummaryStart + 1].Style.Font.Size = 16;
                                    worksheet.Cells[rowSummaryStart, colSummaryStart + 1].Value = "Major incidents";
                                    WriteTableOnWorksheet(worksheet, null, dt, rowSummaryStart + 1, colSummaryStart);
                                    break;
                            }

                        }
                    }
                    excelPackage.SaveAs(outputFile);
                }

            }
            catch
            {
                return null;
            }

            return outputFile;
        }

        /// <summary>
        /// Chart Test Method
        /// </summary>
        /// <param name="worksheet"></param>
        private void AddChartToWorksheet(ExcelWorksheet worksheet, DataTable dt, int firstRow, int firstCol)
        {
            // Adds a 3D pie over the table that WriteTableOnWorksheet writes at the same firstRow
            // and firstCol: labels from its first column, values from its second, and rows from
            // firstRow + 1 to dt.Rows.Count + 1. With firstRow 1, firstCol 10 and n rows these are
            // K2:K(n+1) for labels and L2:L(n+1) for values. The end row ignores firstRow, so the
            // ranges line up with the data only when firstRow is 1, as in the one call.
            int rowStart = firstRow + 1;
            int colStart = firstCol + 1;

            ExcelPieChart pieChart = worksheet.Drawings.AddChart("charttest", eChartType.Pie3D) as ExcelPieChart;
            pieChart.Title.Text = "Event Summary";
            // Zero offsets anchor the chart at the top-left cell of the sheet; the size is in
            // pixels.
            pieChart.SetPosition(0, 0, 0, 0);
            pieChart.SetSize(600, 500);

            // Generate chart from data
            ExcelChartSerie serie = pieChart.Series.Add(worksheet.Cells[rowStart, colStart + 1, dt.Rows.Count + 1, colStart + 1], worksheet.Cells[rowStart, colStart, dt.Rows.Count + 1, colStart]);
            ExcelPieChartSerie dataLabelSerie = (ExcelPieChartSerie)serie;
            // Labels show each slice's value rather than its percentage, with leader lines and
            // slices pulled slightly out of the pie.
            dataLabelSerie.Explosion = 5;
            dataLabelSerie.DataLabel.ShowValue = true;
            dataLabelSerie.DataLabel.ShowPercent = false;
            dataLabelSerie.DataLabel.ShowLeaderLines = true;
            dataLabelSerie.DataLabel.Separator = ";  ";
            dataLabelSerie.DataLabel.Position = eLabelPosition.BestFit;
        }

        /// <summary>
        /// Writes dt with its header at firstRow and data from the next row on, in columns firstCol
        /// + 1 onwards because EPPlus cells are 1-based: firstCol 0 starts at column A, 10 at
        /// column K. A null columns table keeps the DataTable column names as headers.
        /// </summary>
        private void WriteTableOnWorksheet(ExcelWorksheet worksheet, DataTable columns, DataTable dt, int firstRow, int firstCol)
        {
            // Add headers
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                string header = dt.Columns[i].ColumnName;
                if (columns != null && columns.Rows.Count > 0)
                {
                    // The name is looked up in the ColumnName column of S_ReportTypesDetails
                    // through a DataTable.Select filter, with single quotes doubled so it stays
                    // one string literal; a DBNull HeaderText turns into an empty string and is
                    // skipped by the length test.
                    DataRow[] colProp = columns.Select("ColumnName='" + header.Replace("'", "''") + "'");
                    if (colProp != null && colProp.Length > 0 && colProp[0]["HeaderText"] != null && colProp[0]["HeaderText"].ToString().Length > 0)
                    {
                        header = colProp[0]["HeaderText"].ToString();
                    }
                }
                int currentCol = firstCol + i + 1;
                setHeaderCell(worksheet.Cells[firstRow, currentCol], header);
            }

            // Populate sheet with data
            int rowStart = firstRow + 1;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // DBNull becomes null so the cell stays empty; DateTime values also get a
                    // day/month/year hours:minutes display format.
                    var content = dt.Rows[i][j] == DBNull.Value ? null : dt.Rows[i][j];
                    int currentCol = firstCol + j + 1;
                    worksheet.Cells[rowStart, currentCol].Value = content;
                    if (dt.Rows[i][j] is DateTime)
                    {
                        worksheet.Cells[rowStart, currentCol].Style.Numberformat.Format = "dd/mm/yyyy HH:mm";
                    }
                }
                rowStart++;
            }

            // Autofit columns
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                int currentCol = firstCol + i + 1;
                worksheet.Column(currentCol).AutoFit();
            }
        }

        /// <summary>
        /// Builds the first sheet: labels in column B and values in column C from row 8, with row
        /// 12 left blank. Scheduled reports end at today's midnight and start one day, seven days
        /// or one month earlier for periods 1, 2 and 3; any other period keeps the daily default.
        /// Immediate reports start at the midnight of their start date and end at the midnight
        /// after their end date, so the last day counts in full: an end at 15:00 on day D is shown
        /// as the midnight that starts D+1.
        /// </summary>
        private void AddDisclaimerWS(ExcelPackage package, ReportConfigurationReport report)
        {
            string sheetName = "DISCLAIMER";
            int rowStart = 8;
            int colStart1 = 2;
            int colStart2 = 3;
            ExcelWorksheet worksheet = package.Workbook.Worksheets.Add(sheetName);

            SetFormatedCell(worksheet, rowStart, colStart1, "From date");
            SetFormatedCell(worksheet, rowStart + 1, colStart1, "To date");
            SetFormatedCell(worksheet, rowStart + 2, colStart1, "Period");
            // The label is blank when there is no time resolution; the matching value cell then
            // gets null and stays empty but bordered.
            SetFormatedCell(worksheet, rowStart + 3, colStart1, report.timeResolution != null ? "Time resolution" : "");
            SetFormatedCell(worksheet, rowStart + 5, colStart1, "Generation Time");
            SetFormatedCell(worksheet, rowStart + 6, colStart1, "Generated by");
            SetFormatedCell(worksheet, rowStart + 7, colStart1, "Total number of sheets");
            worksheet.Column(colStart1).AutoFit();

            DateTime startDate, endDate;
            string period;
            if (!report.immediateReport)
            {
                startDate = DateTime.Now.AddDays(-1).Date;
                endDate = DateTime.Now.Date;
                period = "Daily";
                switch (report.period)
                {
                    case 1:
                        startDate = DateTime.Now.AddDays(-1).Date;
                        period = "Daily";
                        break;
                    case 2:
                        startDate = DateTime.Now.AddDays(-7).Date;
                        period = "Weekly";
                        break;
                    case 3:
                        startDate = DateTime.Now.AddMonths(-1).Date;
                        period = "Monthly";
                        break;
                }
            }
            else
            {
                startDate = ((DateTime)report.startDateImmediateReport).Date;
                endDate = ((DateTime)report.endDateImmediateReport).AddDays(1).Date;
                period = "Daily";
            }

            // Dates are rendered with the current culture's short date and long time patterns.
            SetFormatedCell(worksheet, rowStart, colStart2, startDate.ToShortDateString() + " " + startDate.ToLongTimeString());
            SetFormatedCell(worksheet, rowStart + 1, colStart2, endDate.ToShortDateString() + " " + endDate.ToLongTimeString());
            SetFormatedCell(worksheet, rowStart + 2, colStart2, period);
            SetFormatedCell(worksheet, rowStart + 3, colStart2, report.timeResolution);
            SetFormatedCell(worksheet, rowStart + 5, colStart2, DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString());
            SetFormatedCell(worksheet, rowStart + 6, colStart2, "System");
            SetFormatedCell(worksheet, rowStart + 7, colStart2, 3);
            worksheet.Column(colStart2).AutoFit();
        }

        /// <summary>
        /// Draws a thin border on all four sides, then sets the value; the object parameter lets
        /// strings, numbers and null go through one helper.
        /// </summary>
        private void SetFormatedCell(ExcelWorksheet ws, int row, int col, object value)
        {
            ws.Cells[row, col].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[row, col].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[row, col].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[row, col].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[row, col].Value = value;
        }

        /// <summary>
        /// Scheduled reports go to today's output folder under the name from BuildFileName plus
        /// ".xlsx"; immediate reports use the folder and file name stored on the request. An
        /// existing file is deleted first, and because FileInfo caches file state, a fresh instance
        /// is created for the same path.
        /// </summary>
        private FileInfo getOutputFile(ReportConfigurationReport report)
        {
            string fileName;
            FileInfo outputFile;

            if (!report.immediateReport)
            {
                var name = BuildFileName(report.reportId, report.filename, DateTime.Now) + ".xlsx";
                var path = BuildFilePath();
                fileName = Path.Combine(path, name);
            }
            else
            {
                fileName = Path.Combine(report.fullPathFileName, report.dynamicFileName);
            }

            Logger.Instance.Debug(string.Format(Name + ": getOutputFile: generate output file {0}", fileName));

            outputFile = new FileInfo(fileName);
            if (outputFile.Exists)
            {
                outputFile.Delete();
                outputFile = new FileInfo(fileName);
            }

            return outputFile;
        }

        /// <summary>
        /// Set Cell
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="value"></param>
        /// <param name="isBold"></param>
        /// <param name="fontSize"></param>
        private void setValueCell(ExcelWorksheet worksheet, int row, int col, object value, bool isBold, int fontSize)
        {
            worksheet.Cells[row, col].Value = value;
            worksheet.Cells[row, col].Style.Font.Bold = isBold;
            worksheet.Cells[row, col].Style.Font.Size = fontSize;
        }

        /// <summary>
        /// Set HEader Cell
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="value"></param>
        private void setHeaderCell(ExcelRange cell, object value)
        {
            // PatternType is set to Solid before BackgroundColor because EPPlus rejects a fill
            // colour when no pattern is set.
            cell.Value = value;
            cell.Style.Font.Bold = true;
            cell.Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
            cell.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.LightGreen);
            cell.Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
        }

        /// <summary>
        /// Returns true only when the message was handed to EmailService without an exception; on
        /// false the caller leaves its D_Reports update undone. The attachment name drops
        /// everything up to the first ']', so "[id 5]Traffic_0930.xlsx" is sent as
        /// "Traffic_0930.xlsx"; a name without ']' is kept whole because IndexOf returns -1.
        /// </summary>
        private bool SendReportUsingMail(ReportConfigurationReport report, FileInfo file)
        {
            if (report.Recipients.Count <= 0)
            {
                Logger.Instance.Error(Name + ": " + report.Description + " has not recipients");
                return (false);
            }
            if (EmailService == null)
            {
                Logger.Instance.Error(Name + ": Sending " + file.FullName + ": email service not available");
                return (false);
            }
            try
            {
                EMail smsg = new EMail();
                // Recipients is turned into a string array and joined with commas; a list holding
                // one empty entry, as an empty Emails string produces, yields an empty string and
                // takes the error branch.
                smsg.to = string.Join(",", (string[])report.Recipients.ToArray(typeof(string)));
                if (smsg.to != "")
                {
                    smsg.subject = report.reportType + " " + file.Name;
                    smsg.attachfilepath = file.FullName;
                    smsg.attachfilename = file.Name.Substring(file.Name.IndexOf("]") + 1);
                    EmailService.Send(smsg);
                    Logger.Instance.Info(Name + ":" + file.Name + " emailed to  " + smsg.to);
                    return (true);
                }
                else
                {
                    Logger.Instance.Error(Name + ": No recipients for file " + file.Name);
                    return (false);
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Error(Name + ": Exception sending " + file.Name + ": " + e.Message);
                return (false);
            }
        }
    }
}
