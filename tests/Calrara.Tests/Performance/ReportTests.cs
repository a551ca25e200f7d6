/*
 * Builds Excel workbooks from DataSets and reads them back with EPPlus. The configuration report
 * export is a private method invoked through reflection on a job. It writes a DISCLAIMER sheet
 * with the report settings, then one sheet per table named after the report description and index.
 * From report type 100 up, it also writes a SUMMARY sheet with a chart. The RTD test calls
 * RtdJob.WriteReport directly and expects a sheet named after the table.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Calrara.Server.Jobs;
using Calrara.Server.Services.Plugins.ReportConfiguration;
using Calrara.Server.Services.Plugins.RTD;
using OfficeOpenXml;
using Xunit;

namespace Calrara.Tests.Performance
{
    [Collection("NoDatabase")]
    public class ReportTests
    {
        /// <summary>
        /// Every table has the same three columns: a string Name, an int Count and a DateTime Time.
        /// Each row array fills them in that order.
        /// </summary>
        static DataTable Table(string name, params object[][] rows)
        {
            var t = new DataTable(name);
            t.Columns.Add("Name", typeof(string));
            t.Columns.Add("Count", typeof(int));
            t.Columns.Add("Time", typeof(DateTime));
            foreach (var r in rows)
                t.Rows.Add(r);
            return t;
        }

        /// <summary>
        /// ExportDataTableToExcel is private, so it is invoked through reflection. It returns the
        /// FileInfo of the workbook it wrote.
        /// </summary>
        static FileInfo Export(ReportConfigurationReport report, DataSet ds)
        {
            var method = typeof(ReportConfigurationJob).GetMethod("ExportDataTableToExcel", BindingFlags.NonPublic | BindingFlags.Instance);
            return (FileInfo)method.Invoke(new ReportConfigurationJob { Name = "test" }, new object[] { ds, report });
        }

        /// <summary>
        /// The report type alone changes between cases. The file goes to dir under a name built
        /// from the type, so the two exports do not overwrite each other.
        /// </summary>
        static ReportConfigurationReport Report(int type, string dir)
        {
            return new ReportConfigurationReport
            {
                reportId = 7, Description = "Traffic", reportTypeId = type, immediateReport = true,
                fullPathFileName = dir, dynamicFileName = "r" + type + ".xlsx", period = 1,
                startDateImmediateReport = new DateTime(2024, 3, 1), endDateImmediateReport = new DateTime(2024, 3, 4)
            };
        }

        [Fact]
        public void ReportConfigurationWorkbookHoldsDisclaimerTablesAndSummary()
        {
            string dir = Cleanup.TempFolder("perf-report-");
            Directory.CreateDirectory(dir);
            var when = new DateTime(2024, 3, 2, 7, 30, 0);

            var ds = new DataSet();
            // A DBNull count must come out as an empty cell, checked further down.
            ds.Tables.Add(Table("a", new object[] { "north", 12, when }, new object[] { "south", DBNull.Value, when }));
            ds.Tables.Add(Table("b", new object[] { "east", 3, when }));
            using (var p = new ExcelPackage(Export(Report((int)ReportType.TrafficData, dir), ds)))
            {
                Assert.Equal(new[] { "DISCLAIMER", "Traffic-0", "Traffic-1" }, p.Workbook.Worksheets.Select(w => w.Name).ToArray());
                var disclaimer = p.Workbook.Worksheets["DISCLAIMER"];
                Assert.Equal("From date", disclaimer.Cells[8, 2].Value);
                // Period 1 appears on the disclaimer as "Daily".
                Assert.Equal("Daily", disclaimer.Cells[10, 3].Value);
                var sheet = p.Workbook.Worksheets["Traffic-0"];
                Assert.Equal("Count", sheet.Cells[1, 2].Value);
                Assert.True(sheet.Cells[1, 2].Style.Font.Bold);
                Assert.Equal("north", sheet.Cells[2, 1].Value);
                Assert.Equal(12, Convert.ToInt32(sheet.Cells[2, 2].Value));
                Assert.Null(sheet.Cells[3, 2].Value);
                // DateTime cells get a day-first date and time format.
                Assert.Equal("dd/mm/yyyy HH:mm", sheet.Cells[2, 3].Style.Numberformat.Format);
            }

            // From type 100 up, tables 1 and 2 go to one SUMMARY sheet with a pie chart.
            ds.Tables.Add(Table("c", new object[] { "crash", 1, when }));
            using (var p = new ExcelPackage(Export(Report((int)ReportType.CriticalNetworkStatus, dir), ds)))
            {
                var summary = p.Workbook.Worksheets["SUMMARY"];
                Assert.Equal(1, summary.Drawings.Count);
                // The summary lists its data from column 11. The second table's row is at row 2, a
                // heading at row 4, and the third table's row at row 6.
                Assert.Equal("east", summary.Cells[2, 11].Value);
                Assert.Equal("Major incidents", summary.Cells[4, 11].Value);
                Assert.Equal("crash", summary.Cells[6, 11].Value);
            }
        }

        [Fact]
        public void RtdReportWritesOneSheetPerTable()
        {
            // The folder is not created first, so WriteReport must create the file in a folder
            // that does not exist yet.
            string file = Path.Combine(Cleanup.TempFolder("perf-rtd-"), "RTD.xlsx");
            var ds = new DataSet();
            ds.Tables.Add(Table("Rtd", new object[] { "north", 5, new DateTime(2024, 3, 2) }));

            // The returned FileInfo is opened, rather than the path built above.
            var written = RtdJob.WriteReport(ds, file);

            using (var p = new ExcelPackage(written))
            {
                var sheet = p.Workbook.Worksheets["Rtd"];
                Assert.Equal("Name", sheet.Cells[1, 1].Value);
                Assert.Equal(5, Convert.ToInt32(sheet.Cells[2, 2].Value));
            }
        }
    }
}
