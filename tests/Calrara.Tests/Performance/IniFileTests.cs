/*
 * Checks that job progress kept in an INI file survives per section and key. Values are written
 * through one IniFile instance and read back through a second instance opened on the same path,
 * and also through the separate Ini.IniFile class. The file starts out missing, so the first reads
 * must fall back to the given defaults.
 */
using System;
using System.IO;
using Calrara.Server.Util;
using Xunit;

namespace Calrara.Tests.Performance
{
    public class IniFileTests
    {
        [Fact]
        public void JobProgressIsKeptPerSectionAndReadBackByBothIniClasses()
        {
            string dir = Cleanup.TempFolder("perf-ini-");
            // As AggregatorJob names it: backslashes, folder not there yet.
            var ini = new IniFile(dir + @"\Services\Aggregator\Aggregator.ini");
            var last = new DateTime(2024, 3, 5, 8, 15, 0);

            // The file and its folders do not exist yet, so each read returns the default it was
            // given.
            Assert.Equal(DateTime.MinValue, ini.ReadDateTime("PARAMETERS", "LastAggregation", DateTime.MinValue));
            Assert.Equal(180, ini.ReadInteger("PARAMETERS", "MaxRecoveryTimes", 180));
            ini.WriteDateTime("PARAMETERS", "LastAggregation", last);
            ini.WriteInteger("PARAMETERS", "MaxRecoveryTimes", 90);
            ini.WriteDateTime("Scheduling", "LastRun", last.AddHours(1));
            // Writing the same key again replaces its value instead of adding a second entry.
            ini.WriteDateTime("PARAMETERS", "LastAggregation", last.AddMinutes(5));

            // The path is rebuilt with Path.Combine and must still reach the file written through
            // the backslash path.
            var again = new IniFile(Path.Combine(dir, "Services", "Aggregator", "Aggregator.ini"));
            Assert.Equal(last.AddMinutes(5), again.ReadDateTime("PARAMETERS", "LastAggregation", DateTime.MinValue));
            Assert.Equal(90, again.ReadInteger("PARAMETERS", "MaxRecoveryTimes", 180));
            Assert.Equal(last.AddHours(1), again.ReadDateTime("Scheduling", "LastRun", DateTime.MinValue));
            // The other class finds the section under lower case and returns the raw string "90".
            Assert.Equal("90", new Ini.IniFile(Path.Combine(dir, "Services", "Aggregator", "Aggregator.ini")).IniReadValue("parameters", "MaxRecoveryTimes"));
        }
    }
}
