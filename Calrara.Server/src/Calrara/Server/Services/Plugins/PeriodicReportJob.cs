/*
 * Runs a stored procedure on a fixed timer and saves the result as an Excel workbook, mailed when
 * the registry lists recipients and an EmailService is set. Start computes the delay to the next
 * interval boundary plus offlineOffset and starts a timer. Each tick goes through RunSafe to Run,
 * which derives the window ending on the last boundary before the tick. Run passes that window as
 * @from and @to to the subclass's StoredProcedure, writes all returned tables with WriteReport and
 * sends the file. Subclasses supply only the procedure, the folder and the registry section.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using OfficeOpenXml;
using Calrara.Server.Util;

namespace Calrara.Server.Services.Plugins
{
    /// <summary>
    /// A report run every offlineInterval ms (offlineOffset ms past the interval boundary): the
    /// stored procedure gives the rows of the last interval, written to an Excel file under
    /// output/&lt;Folder&gt;/yyyyMMdd and e-mailed to the Recipients of the job's registry section.
    /// </summary>
    public abstract class PeriodicReportJob : OmniaJob
    {
        /// <summary>
        /// Milliseconds between runs; Start and Run both raise values below 1000 to 1000.
        /// </summary>
        public int offlineInterval { get; set; }
        public int offlineOffset { get; set; }

        internal OmniaEmailService EmailService { get; set; }

        /// <summary>
        /// Kept so that Stop can dispose it.
        /// </summary>
        private Timer timer;

        protected abstract string StoredProcedure { get; }
        protected abstract string Folder { get; }
        protected abstract string RegistrySection { get; }

        public override void Start(object stateInfo)
        {
            try
            {
                long interval = Math.Max(1000, offlineInterval);
                long now = DateTime.Now.TimeOfDay.Ticks / TimeSpan.TicksPerMillisecond;
                // Boundaries count from local midnight. For example, interval 3600000 and offset
                // 300000 at 10:02 (now 36120000) give due = 39600000 + 300000 - 36120000 =
                // 3780000. Taking due % interval gives 180000, so the first run is at 10:05; the
                // modulo brings back a due time lying more than one interval ahead.
                long due = ((now / interval) + 1) * interval + offlineOffset - now;
                timer = new Timer(o => RunSafe(), null, due % interval, interval);
                Status = JobStatus.SCHEDULED;
                Logger.Instance.Debug(Name + ": first run in " + (due % interval) / 1000 + " s");
            }
            catch (Exception ex)
            {
                Status = JobStatus.ERROR;
                Logger.Instance.Error(ex.ToString());
            }
        }

        public override void Stop()
        {
            if (timer != null)
                timer.Dispose();
        }

        private void RunSafe()
        {
            // An exception left on a timer thread would end the whole server.
            try
            {
                Run(DateTime.Now);
            }
            catch (Exception ex)
            {
                Status = JobStatus.ERROR;
                AddEvent(Logger.EventType.Error, Name + ": " + ex.Message);
                Logger.Instance.Error(ex.ToString());
            }
        }

        private void Run(DateTime now)
        {
            Status = JobStatus.RUNNING;
            // The tick time is aligned down to the interval, so a daily job ticking at 00:05 gets
            // to = 00:00 today and from = 00:00 the day before.
            DateTime to = now.AddTicks(-(now.TimeOfDay.Ticks % TimeSpan.FromMilliseconds(Math.Max(1000, offlineInterval)).Ticks));
            DateTime from = to.AddMilliseconds(-Math.Max(1000, offlineInterval));
            var db = new OmniaDatabaseLink();
            db.CommandType = CommandType.StoredProcedure;
            // A failed connection skips only this run; the timer keeps firing.
            if (!db.VerifyConnection())
            {
                AddEvent(Logger.EventType.Error, Name + ": database not available");
                Status = JobStatus.ERROR;
                return;
            }
            db.AddParameter("@from", from, SqlDbType.DateTime, null);
            db.AddParameter("@to", to, SqlDbType.DateTime, null);
            DataSet data = db.ExecuteQueryForDataset(StoredProcedure);
            if (data == null || data.Tables.Count == 0)
            {
                AddEvent(Logger.EventType.Warning, Name + ": no data from " + StoredProcedure);
                Status = JobStatus.FINISHED;
                return;
            }
            // The day folder and the HHmm stamp both come from to, giving
            // output/<Folder>/yyyyMMdd/<Folder>_yyyyMMddHHmm.xlsx beside the entry assembly.
            string dir = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "output", Folder, to.ToString("yyyyMMdd"));
            FileInfo file = WriteReport(data, Path.Combine(dir, Folder + "_" + to.ToString("yyyyMMddHHmm") + ".xlsx"));
            // A registry value that is not a string reads as null. Like an empty value, it skips
            // the mail, while the file stays written.
            string recipients = OmniaRegistry.Instance.GetKey(RegistrySection, "Recipients", "") as string;
            if (!string.IsNullOrEmpty(recipients) && EmailService != null)
            {
                var mail = new EMail();
                mail.to = recipients;
                mail.subject = Name + " " + file.Name;
                mail.attachfilepath = file.FullName;
                mail.attachfilename = file.Name;
                EmailService.Send(mail);
            }
            AddEvent(Logger.EventType.Info, Name + ": " + file.FullName);
            Status = JobStatus.FINISHED;
        }

        /// <summary>
        /// One sheet per table: a bold header row with the column names, then the rows.
        /// </summary>
        public static FileInfo WriteReport(DataSet data, string fileName)
        {
            var file = new FileInfo(fileName);
            Directory.CreateDirectory(file.DirectoryName);
            // An existing file is deleted so that SaveAs writes a fresh workbook.
            if (file.Exists)
                file.Delete();
            using (var package = new ExcelPackage())
            {
                foreach (DataTable table in data.Tables)
                {
                    // Unnamed tables are named from the number of sheets added so far; for
                    // example, a named table followed by an unnamed one gives Sheet2.
                    var sheet = package.Workbook.Worksheets.Add(string.IsNullOrEmpty(table.TableName) ? "Sheet" + (package.Workbook.Worksheets.Count + 1) : table.TableName);
                    for (int c = 0; c < table.Columns.Count; c++)
                    {
                        // EPPlus cells are 1-based, so the header takes row 1 and data starts at
                        // row 2.
                        sheet.Cells[1, c + 1].Value = table.Columns[c].ColumnName;
                        sheet.Cells[1, c + 1].Style.Font.Bold = true;
                    }
                    for (int r = 0; r < table.Rows.Count; r++)
                    {
                        for (int c = 0; c < table.Columns.Count; c++)
                        {
                            object value = table.Rows[r][c];
                            sheet.Cells[r + 2, c + 1].Value = value == DBNull.Value ? null : value;
                            if (value is DateTime)
                                sheet.Cells[r + 2, c + 1].Style.Numberformat.Format = "dd/mm/yyyy HH:mm";
                        }
                    }
                }
                package.SaveAs(file);
            }
            return file;
        }
    }
}
