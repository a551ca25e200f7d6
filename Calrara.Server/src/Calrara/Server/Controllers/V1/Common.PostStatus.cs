/*
 * Handles an incoming equipment status report and supplies the alarm and time helpers used around
 * it. PostStatus checks the report in a fixed order and resolves equipment and status IDs through
 * the shared m_cache. It then hands the report to a controller-specific or generic forwarding
 * routine and answers with an HTTP status code. GetCurrentActiveAlarms builds an SQL query for one
 * object type, runs it through OmniaDatabaseLink and folds the joined rows into Alarm objects,
 * using ConvertAlarmParameters and the UTC formatters. The Write*Chars helpers fill fixed buffer
 * positions so ConvertDateTimeToUTCString can build its timestamp without a format string.
 */
using Calrara.Server.Models;
using Calrara.Server.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
namespace Calrara.Server.Controllers.V1
{
    public static partial class Common
    {
        /// <summary>
        /// Delegates to the shared cache; PostStatus treats a result of -1 as an unknown GUID for
        /// the given object type.
        /// </summary>
        public static int GetEquipmentID(Guid guid, string objectName)
        {
            return m_cache.GetEquipmentID(guid, objectName);
        }
        public static string GetSubsystemExtCode(Guid guid, string objectName)
        {
            return m_cache.GetSubsystemExtCode(guid, objectName);
        }

        /// <summary>
        /// Returns the alarms of one object whose end time is unset or still in the future, with
        /// one entry per alarm instance and an empty list when nothing matches.
        /// </summary>
        private static List<Alarm> GetCurrentActiveAlarms(int oID, string objName)
        {
            // objName is spliced into table and column names below, so anything other than
            // letters, digits and underscores is rejected first; an empty name passes this check.
            if (objName.Any(ch => !char.IsLetterOrDigit(ch) && ch != '_'))
            {
                throw new ArgumentException("Invalid object name", "objName");
            }
            OmniaDatabaseLink link = new OmniaDatabaseLink();
            link.CommandType = CommandType.Text;
            // The generic query derives every table name from objName, so "pump" would read
            // D_pumpAlarms joined to pumpAlarms and pumps. Severity comes from the alarm's own
            // severity, falls back to the severity matrix entry for the object's priority, and
            // then falls back to 'Unassigned'.
            string query = string.Format(@"
			SELECT
			D.{0}AlarmInstanceID AS [AlarmInstanceID],
			D.GUID,
			A.AlarmCode,
			D.Description AS AlarmDescription,
			D.AlarmTime,
			D.AlarmEndTime,
            D.Acknowledged,
            D.Blocked,
			ISNULL(ISNULL(S.Description, S2.Description), 'Unassigned') AS Severity,
			AT.Description AS [ObjAlarmType],
			AP.ParameterProgressID,
			AP.ParameterName,
			AP.ParameterValue
			FROM D_{0}Alarms D
			INNER JOIN {0}Alarms A on A.{0}AlarmID = D.{0}AlarmID
			INNER JOIN {0}s O ON O.{0}ID = D.{0}ID
			LEFT JOIN {0}AlarmTypes AT ON AT.{0}AlarmTypeID = A.{0}AlarmTypeID
			LEFT JOIN D_{0}AlarmsParameters AP ON AP.{0}AlarmInstanceID = D.{0}AlarmInstanceID
			LEFT JOIN ErrorSeverity S on S.ErrorSeverityID = A.AlarmSeverityID
			LEFT JOIN SeverityMatrix SM on SM.ErrorSeverityID = AT.AlarmSeverityID AND SM.ObjectPriorityID = O.ObjectPriorityID
			LEFT JOIN ErrorSeverity S2 on SM.SelectedSeverityID = S2.ErrorSeverityID
			WHERE D.{0}ID = {1} AND (D.AlarmEndTime IS NULL OR D.AlarmEndTime > GetDate())
            ", objName, oID);
            // Controllers use differently named tables and columns, so the generic query is
            // replaced entirely rather than adjusted.
            if (objName.Equals("controller"))
            {
                // The description is the instance text, or else the alarm definition text when
                // that is null or empty. '%d' placeholders are counted by comparing lengths before
                // and after removing them, with 'X' appended because SQL Server's len ignores
                // trailing spaces. Each placeholder removes 2 characters, so a difference of 4
                // fills both with InfoByte1 and InfoByte2, a difference of 2 fills one with
                // InfoByte1, and any other count leaves the text unchanged.
                query = string.Format(@"
				SELECT
				D.ControllerAlarmID AS [AlarmInstanceID],
				D.GUID,
				A.ControllerErrorCode AS AlarmCode,
				CASE 
					WHEN (len(ISNULL(ISNULL(NULLIF(ISNULL(D.Description, ''), ''), NULLIF(ISNULL(A.Description, ''), '')), '') + 'X') - len(replace(ISNULL(ISNULL(NULLIF(ISNULL(D.Description, ''), ''), NULLIF(ISNULL(A.Description, ''), '')), ''),'%d','')+'X')) = 4
						THEN stuff(
								stuff(ISNULL(ISNULL(NULLIF(ISNULL(D.Description, ''), ''), NULLIF(ISNULL(A.Description,''), '')),''), charindex('%d', ISNULL(ISNULL(NULLIF(ISNULL(D.Description,''), ''),NULLIF(ISNULL(A.Description, ''), '')), '')) ,2, D.InfoByte1)
								,charindex('%d', ISNULL(NULLIF(ISNULL(D.Description,''), ''),NULLIF(ISNULL(A.Description,''), '')), charindex('%d', ISNULL(NULLIF(ISNULL(D.Description,''), ''), NULLIF(ISNULL(A.Description,''), ''))) +1) + len(D.InfoByte1) - 2, 2, D.InfoByte2)
					WHEN (len(ISNULL(ISNULL(NULLIF(D.Description, ''), NULLIF(A.Description, '')),'')+'X') - len(replace(ISNULL(ISNULL(NULLIF(D.Description, ''), NULLIF(A.Description, '')),''),'%d','')+'X')) = 2
						THEN REPLACE(ISNULL(ISNULL(NULLIF(ISNULL(D.Description,''), ''), NULLIF(ISNULL(A.Description,''), '')), ''), '%d', D.InfoByte1)
					ELSE ISNULL(ISNULL(NULLIF(ISNULL(D.Description,''), ''), NULLIF(ISNULL(A.Description, ''), '')), '')
				END AS AlarmDescription,
				--ISNULL(D.Description, A.Description) AS AlarmDescription,
				D.AlarmTime,
				D.AlarmEndTime,
                D.Acknowledged,
                D.Blocked,
				ISNULL(ISNULL(S.Description, S2.Description), 'Unassigned') AS Severity,
				AT.Description AS [ObjAlarmType],
				AP.ParameterProgressID,
				AP.ParameterName,
				AP.ParameterValue
				FROM D_controllerAlarms D
				INNER JOIN controllerErrors A on A.controllerErrorID = D.controllerErrorID
				INNER JOIN controllers O ON O.controllerID = D.controllerID
				LEFT JOIN controllerErrorTypes AT ON AT.controllerErrorTypeID = A.controllerErrorTypeID
				LEFT JOIN D_controllerAlarmsParameters AP ON AP.ControllerAlarmID = D.ControllerAlarmID
				LEFT JOIN ErrorSeverity S on S.ErrorSeverityID = A.ErrorSeverityID
				LEFT JOIN SeverityMatrix SM on SM.ErrorSeverityID = AT.ErrorSeverityID AND SM.ObjectPriorityID = O.ObjectPriorityID
				LEFT JOIN ErrorSeverity S2 on SM.SelectedSeverityID = S2.ErrorSeverityID
				WHERE D.controllerID = {0} AND (D.AlarmEndTime IS NULL OR D.AlarmEndTime > GetDate())
				", oID);
            }
            DataTable dt = link.ExecuteQuery(query);
            // A null table and an empty table both end in the empty list below.
            if (dt != null && dt.Rows.Count > 0)
            {
                // Captured once so every alarm in this result carries the same UpdateTime.
                DateTime currentTime = DateTime.Now;
                // The LEFT JOIN on parameters yields one row per parameter, so rows are grouped by
                // instance ID. Scalar fields are taken from the first row of each group, and all
                // of the group's rows become the parameter list. StartTime is formatted to whole
                // seconds plus "Z", while EndTime goes through ConvertDateTimeToUTCString and
                // keeps milliseconds.
                var activeAlarms = dt.AsEnumerable().GroupBy(r => r.Field<int>("AlarmInstanceID")).Select(g => new { g, list = g.ToList() }).Select(a => new Alarm()
                {
                    GUID = a.list.Select(x => x.Field<Guid>("GUID").ToString()).First(),
                    AlarmParameters = ConvertAlarmParameters(a.list),
                    Code = a.list.Select(x => x.Field<string>("AlarmCode")).First(),
                    Description = a.list.Select(x => x.Field<string>("AlarmDescription")).First(),
                    StartTime = a.list.Select(x => x.Field<DateTime>("AlarmTime").ToUniversalTime().ToString("s") + "Z").First(),
                    EndTime = Common.ConvertDateTimeToUTCString(a.list.Select(x => x.Field<DateTime?>("AlarmEndTime")).First()),
                    Severity = a.list.Select(x => x.Field<string>("Severity")).First().ToUpperInvariant(),
                    Type = (a.list.Select(x => x.Field<string>("ObjAlarmType")).First()),
                    UpdateTime = ConvertDateTimeToUTCString(currentTime),
                    Acknowledged = a.list.Select(x => x.Field<bool>("Acknowledged")).First(),
                    Blocked = a.list.Select(x => x.Field<bool>("Blocked")).First(),

                });
                return activeAlarms.ToList();
            }
            return new List<Alarm>();
        }

        /// <summary>
        /// Writes a value from 0 to 99 as two digits with a leading zero, so 7 becomes "07".
        /// </summary>
        private static void Write2Chars(char[] buffer, int offset, int value)
        {
            buffer[offset++] = (char)('0' + value / 10);
            buffer[offset] = (char)('0' + value % 10);
        }

        /// <summary>
        /// Writes a value from 0 to 999 as three digits, so 45 becomes "045".
        /// </summary>
        private static void Write3Chars(char[] buffer, int offset, int value)
        {
            buffer[offset++] = (char)('0' + value / 100);
            buffer[offset++] = (char)('0' + (value / 10) % 10);
            buffer[offset] = (char)('0' + value % 10);
        }

        /// <summary>
        /// Writes a value from 0 to 9999 as four digits, so 987 becomes "0987".
        /// </summary>
        private static void Write4Chars(char[] buffer, int offset, int value)
        {
            buffer[offset++] = (char)('0' + value / 1000);
            buffer[offset++] = (char)('0' + (value / 100) % 10);
            buffer[offset++] = (char)('0' + (value / 10) % 10);
            buffer[offset] = (char)('0' + value % 10);
        }
        /// <summary>
        /// Converts the given local datetime to Universal Coordinated Time string. Returns null if no time is given.
        /// </summary>
        public static string ConvertDateTimeToUTCString(DateTime? time)
        {
            if (time == null || !time.HasValue)
            {
                return null;
            }
            else
            {
                var timeUtc = time.Value.ToUniversalTime();
                // The fixed layout yyyy-MM-ddTHH:mm:ss.fffZ is 24 characters, and each separator
                // index follows from the width of the field before it.
                char[] buffer = new char[24];
                Write4Chars(buffer, 0, timeUtc.Year);
                buffer[4] = '-';
                Write2Chars(buffer, 5, timeUtc.Month);
                buffer[7] = '-';
                Write2Chars(buffer, 8, timeUtc.Day);
                buffer[10] = 'T';
                Write2Chars(buffer, 11, timeUtc.Hour);
                buffer[13] = ':';
                Write2Chars(buffer, 14, timeUtc.Minute);
                buffer[16] = ':';
                Write2Chars(buffer, 17, timeUtc.Second);
                buffer[19] = '.';
                Write3Chars(buffer, 20, timeUtc.Millisecond);
                buffer[23] = 'Z';
                return new string(buffer);
            }
        }

        /// <summary>
        /// Converts the given local timespan to Universal Coordinated Time timespan string with postfix Z. Returns null if no time is given.
        /// </summary>
        public static string ConvertTimeSpanToUTCString(TimeSpan? time, DateTimeKind timeKind = DateTimeKind.Local)
        {
            if (time == null || !time.HasValue)
            {
                return null;
            }
            else
            {
                // The time of day is attached to today's date so it can be converted to UTC, and
                // only hours, minutes and seconds are kept. With timeKind Local on a UTC+2
                // machine, 14:30:00 becomes "12:30:00Z"; with Utc the value is unchanged.
                DateTime temp = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, time.Value.Hours, time.Value.Minutes, time.Value.Seconds, timeKind);
                temp = temp.ToUniversalTime();
                TimeSpan utcTime = new TimeSpan(temp.Hour, temp.Minute, temp.Second);
                // The "c" format of a TimeSpan under one day gives hh:mm:ss.
                return utcTime.ToString("c") + "Z";
            }
        }

        /// <summary>
        /// Tries to convert the given datetime string to local DateTime. Returns null if fails.
        /// </summary>
        private static DateTime? ConvertTimeStringToNullableDatetime(string dateTimeUTC)
        {
            if (!string.IsNullOrEmpty(dateTimeUTC))
            {
                try
                {
                    // With DateTimeStyles.None, a string carrying "Z" or an offset is converted to
                    // local time, and a string without one is returned as written with an
                    // unspecified kind.
                    return DateTime.Parse(dateTimeUTC, CultureInfo.InvariantCulture, DateTimeStyles.None);
                }
                catch
                {

                }
            }
            // Reached for empty input and for any parse exception, which the catch above swallows.
            return null;
        }

        /// <summary>
        /// Tries to convert the given datetime string to local DateTime. 
        /// </summary>
        /// <returns>The parsed datetime. If the parsing fails DateTime.Now is returned.</returns>
        private static DateTime ConvertUTCTimeStringToDatetimeLocal(string time)
        {
            if (!string.IsNullOrEmpty(time))
            {
                try
                {
                    return DateTime.Parse(time, CultureInfo.InvariantCulture, DateTimeStyles.None);
                }
                catch
                {
                }
            }
            // Falls back to the current local time for empty or unparsable input instead of
            // signalling failure.
            return DateTime.Now;
        }
        private static List<AlarmParameter> ConvertAlarmParameters(List<DataRow> list)
        {
            List<AlarmParameter> alarmParams = new List<AlarmParameter>();
            if (list != null)
            {
                foreach (System.Data.DataRow r in list)
                {
                    // An alarm without parameters still produces one joined row with null
                    // parameter columns, so skipping those rows gives it an empty list.
                    if (r["ParameterProgressID"] != System.DBNull.Value)
                    {
                        AlarmParameter ap = new AlarmParameter();
                        ap.ProgressId = (int)r["ParameterProgressID"];
                        ap.Parameter = r["ParameterName"].ToString();
                        ap.Value = r["ParameterValue"].ToString();
                        alarmParams.Add(ap);
                    }
                }
            }
            return alarmParams;
        }

        /// <summary>
        /// Checks run in order: null body, then unknown GUID (404), then missing timestamp, then
        /// null or empty parameters, then missing or unrecognised STATUS (each 400). Failures
        /// inside forwarding are swallowed and still answer 200, while an exception elsewhere in
        /// the try block answers 500.
        /// </summary>
        public static HttpResponseMessage PostStatus(Status status, Guid guid, string objectName, HttpRequestMessage Request, OmniaWebAPIService service, bool forwardAlarms = true)
        {
            // Taken before any validation and passed only to the controller path.
            DateTime arrivalTime = DateTime.Now;
            // Maps the alias to "controller" before any lookup, so the cache and the branch below
            // see the same name.
            if ("trafficlightcontroller".Equals(objectName))
            {
                objectName = "controller";
            }

            if (status == null)
            {
                Error err = new Error("Unable to parse Status data");

                return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, err);
            }

            try
            {
                int oID = -1;
                // An empty GUID skips the lookup and is reported as not found.
                if (Guid.Empty != guid)
                {
                    oID = GetEquipmentID(guid, objectName);
                }

                if (-1 == oID)
                {
                    Error err = new Error("GUID not found");

                    return Request.CreateResponse<Error>(HttpStatusCode.NotFound, err);
                }

                if (string.IsNullOrEmpty(status.LastUpdateTimeUTC))
                {
                    Error err = new Error("Missing LastUpdateTimeUTC value");

                    return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, err);
                }


                if (status.StatusParameters == null)
                {
                    Error err = new Error("Missing StatusParameters value");

                    return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, err);
                }

                if (status.StatusParameters.Count == 0)
                {
                    Error err = new Error("Empty StatusParameters array");

                    return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, err);
                }

                // The parameter name is matched case-insensitively and the first match wins. A
                // STATUS entry with a null value counts as missing, and a parameter with a null
                // name throws and ends in the 500 response.
                var statusParameter = status.StatusParameters.Where(x => x.Parameter.ToUpperInvariant() == "STATUS").Select(x => x.Value).FirstOrDefault();
                if (statusParameter == null)
                {
                    Error err = new Error("Missing STATUS Parameter");
                    return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, err);
                }

                int sID = -99;
                // -99 is the value this method treats as an unrecognised status for the object
                // type.
                sID = m_cache.GetStatusID(statusParameter, objectName);

                if (-99 == sID)
                {
                    Error err = new Error("An invalid STATUS value was specified");

                    return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, err);
                }

                // Generic objects send status and alarms in two separate calls, and alarms are
                // skipped when forwardAlarms is false. Controllers pass the flag and the arrival
                // time into a single call.
                if (!objectName.Equals("controller"))
                {
                    try
                    {
                        ForwardGenericStatus(guid, status, objectName, service, sID, oID);
                        if (forwardAlarms)
                        {
                            ForwardGenericAlarm(guid, status, objectName, service);
                        }
                        
                    }
                    catch
                    {
                    }
                }
                else
                {
                    try
                    {
                        ForwardControllerStatus(guid, status, objectName, service, sID, oID, forwardAlarms, arrivalTime);
                    }
                    catch
                    {
                    }
                }
                return new HttpResponseMessage(HttpStatusCode.OK);
            }
            catch
            {
                return new HttpResponseMessage(HttpStatusCode.InternalServerError);
            }

        }
    }
}
