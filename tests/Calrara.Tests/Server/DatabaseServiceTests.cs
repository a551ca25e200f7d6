/*
 * Checks the database activities and the database link with no SQL Server present. Due sets Cron
 * fields from an activity's schedule and tests one time, as the service does on each tick. The
 * schedule tests show that minute lists and weekday 0 (Sunday) match, and that a wrong minute,
 * hour or weekday does not. With the lost database, a started activity ends in ERROR, is released
 * and records its run. The shared link fails its statements and reports itself unconnected.
 */
using System;
using Calrara.Server.Database;
using Calrara.Server.Services;
using Calrara.Server.Util;
using Xunit;

namespace Calrara.Tests.Server
{
    // No SQL Server here: the key points at a server name that fails at once.
    [Collection("NoDatabase")]
    public class DatabaseServiceTests
    {
        // DoActivity matches each activity's schedule through Cron on every 10 s tick.
        private static bool Due(OmniaDatabaseActivity job, DateTime time)
        {
            // A fresh Cron is built on each call, so no fields are left over from a previous
            // schedule.
            Cron cron = new Cron();
            cron.SetFields(job.ScheduleMinute, job.ScheduleHour, job.ScheduleDay, job.ScheduleMonth, job.ScheduleWeekday);
            return cron.HasDate(time);
        }

        [Fact]
        public void BuiltInSchedulesMatchTheirMinutesAndWeekdays()
        {
            OmniaDatabaseActivity events = new OmniaDatabaseActivity();
            events.ScheduleAt("0,5,10,15,20,25,30,35,40,45,50,55", "", "", "", "");
            // Only the minute is compared. 10:05:30 matches because 5 is in the list, whatever the
            // seconds.
            Assert.True(Due(events, new DateTime(2024, 3, 5, 10, 5, 30)));
            Assert.False(Due(events, new DateTime(2024, 3, 5, 10, 7, 0)));

            OmniaDatabaseActivity optimizer = new OmniaDatabaseActivity();
            // Minute 0, hour 3, any day and month, weekday 0.
            optimizer.ScheduleAt("0", "3", "", "", "0");
            Assert.True(Due(optimizer, new DateTime(2024, 3, 3, 3, 0, 10)));   // Sunday
            Assert.False(Due(optimizer, new DateTime(2024, 3, 4, 3, 0, 10)));  // Monday
            // The weekday is right but the hour is 4, so it does not match.
            Assert.False(Due(optimizer, new DateTime(2024, 3, 3, 4, 0, 10)));
        }

        [Fact]
        public void WithNoDatabaseAnActivityEndsInErrorAndIsFreedForItsNextSlot()
        {
            OmniaDatabaseActivity job = new OmniaDatabaseActivity();
            job.ActivityTypeProperty = OmniaDatabaseActivity.ActivityType.SQLStatement;
            job.Command = "EXEC AddStatsOnDBStatistics";
            job.ScheduleAt("0", "4", "", "", "1");

            // Start runs the activity through before returning, so its status can be read straight
            // after.
            job.Start();

            Assert.Equal(OmniaDatabaseActivity.ActivityStatus.ERROR, job.Status);
            // The activity is no longer marked started, so a later slot can run it again.
            Assert.False(job.Started);
            // LastRun is set even though the run failed.
            Assert.NotNull(job.LastRun);
        }

        [Fact]
        public void WithNoDatabaseTheSharedLinkReportsItLost()
        {
            // a statement's values go as parameters, through the link the shared one wraps
            OmniaDatabaseLink link = new OmniaDatabaseLink();
            link.AddParameter("@key", "k");
            link.AddParameter("@value", "v");
            // With the server unreachable, ExecuteNonQuery reports failure instead of throwing.
            Assert.False(link.ExecuteNonQuery("insert into SystemVariables ([KEY], [VALUE]) values (@key, @value)"));
            // A failed select returns null, not an empty table.
            Assert.Null(OmniaDatabase.Instance.Select("select [VALUE] from SystemVariables"));
            Assert.False(OmniaDatabase.Instance.IsConnected());
            // The bulk insert period reads 0 while the database is unreachable.
            Assert.Equal(0, OmniaDatabase.Instance.BulkInsertPeriod);
        }
    }
}
