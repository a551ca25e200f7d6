using System;
using System.Collections.Generic;
using Calrara.Server.OmniaIP;
using Calrara.Server.Services;
using Calrara.Server.Util;
using Xunit;

namespace Calrara.Tests.Server
{
    // No SQL Server here: the key points at a server name that fails at once.
    [Collection("NoDatabase")]
    public class AlarmsServiceTests
    {
        [Fact]
        public void AnAlarmSetIsStoredOnlyForANamedTypeAndAReachableDatabase()
        {
            OmniaAlarmsService alarms = new OmniaAlarmsService();
            List<GenericAlarm> set = new List<GenericAlarm>
            {
                new GenericAlarm { Code = "LPR01", Description = "Camera blind", StartTime = DateTime.Now, Parameters = new List<GenericAlarmParameter>() }
            };

            // The type becomes part of the table names: anything but letters and digits is refused.
            Assert.False(alarms.Store("LprUnit]; drop table x; --", "GUID", Guid.NewGuid(), set));
            Assert.False(alarms.Store("", "GUID", Guid.NewGuid(), set));
            // A well formed batch meets the lost database and is not stored.
            Assert.False(alarms.Store("LprUnit", "GUID", Guid.NewGuid(), set));
        }
    }
}
