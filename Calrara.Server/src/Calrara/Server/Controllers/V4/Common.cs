/*
 * Static helpers for V4 controllers. Equipment lookup and time formatting are passed on to V1
 * Common. Status is read through V3 Common and copied by ToV4 into the data layer's V4 Status and
 * alarm types. PostForecastMeasurement checks the whole posted measurement first, then opens a
 * database link and runs one insert per datum. As a result, any invalid measure is rejected with
 * 400 before any row is written.
 */
using Calrara.Server.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using OmniaServer.DataLayer.V4.Status;

namespace Calrara.Server.Controllers.V4
{
    /// <summary>
    /// Common helper methods for V4 controllers: the earlier versions' helpers with the data layer's
    /// V4 Status, and the posting of forecast measures.
    /// </summary>
    public static class Common
    {
        public static int GetEquipmentID(Guid guid, string objectName)
        {
            return V1.Common.GetEquipmentID(guid, objectName);
        }

        public static string ConvertDateTimeToUTCString(DateTime? time)
        {
            return V1.Common.ConvertDateTimeToUTCString(time);
        }

        /// <summary>
        /// StatusTime is the time of the device's status, LastUpdateTime the time it was read.
        /// </summary>
        private static Status ToV4(V3.Status status)
        {
            // Null Alarms and null AlarmParameters become empty lists, but StatusParameters has no
            // such fallback. LastUpdateTime is taken at the moment of conversion, not from the V3
            // record.
            return new Status
            {
                GUID = status.GUID,
                StatusTime = status.LastUpdateTimeUTC,
                LastUpdateTime = ConvertDateTimeToUTCString(DateTime.Now),
                StatusParameters = status.StatusParameters.Select(p => new StatusParameter { Parameter = p.Parameter, Value = p.Value }).ToList(),
                Alarms = (status.Alarms ?? new List<V1.Alarm>()).Select(a => new OmniaServer.DataLayer.V4.Alarms.Alarm
                {
                    GUID = a.GUID, Severity = a.Severity, Type = a.Type, Code = a.Code, StartTime = a.StartTime, UpdateTime = a.UpdateTime,
                    EndTime = a.EndTime, Description = a.Description, Acknowledged = a.Acknowledged, Blocked = a.Blocked,
                    AlarmParameters = (a.AlarmParameters ?? new List<V1.AlarmParameter>()).Select(p => new OmniaServer.DataLayer.V4.Alarms.AlarmParameter { Parameter = p.Parameter, Value = p.Value, ProgressId = p.ProgressId }).ToList(),
                }).ToList(),
            };
        }

        public static Status GetStatus(int oid, string objectType)
        {
            return ToV4(V3.Common.GetStatus(oid, objectType));
        }

        public static List<Status> GetStatus(string objectType)
        {
            // ToV4 runs once per status while ToList enumerates, so each item gets its own
            // LastUpdateTime.
            return V3.Common.GetStatus(objectType).Select(ToV4).ToList();
        }

        /// <summary>
        /// Saves posted forecasts of an environment sensor: each datum key names an
        /// EnvironmentMeasurements row (as the measures do), the value goes to
        /// TM_EnvironmentForecasts at the forecast's MeasureTimeUTC.
        /// </summary>
        public static HttpResponseMessage PostForecastMeasurement(Measurement meas, Guid guid, string objectName, HttpRequestMessage Request, OmniaWebAPIService service)
        {
            // A null measurement, a null Measures list or an empty Measures list each return 400
            // before the GUID is looked up.
            if (meas == null || meas.Measures == null || meas.Measures.Count == 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, new Models.Error("Empty Measurement List"));
            // An empty GUID skips the lookup and is treated as -1, so it gets the same 404 as an
            // unknown GUID.
            int oID = Guid.Empty == guid ? -1 : GetEquipmentID(guid, objectName);
            if (-1 == oID)
                return Request.CreateResponse(HttpStatusCode.NotFound, new Models.Error("GUID not found"));
            DateTime time;
            // Validation pass. These all give 400: a null measure, an empty time, a time that
            // ValidateTime refuses, a null or empty Data list, and any datum with a null or empty
            // Key. A null datum Value is allowed.
            foreach (Measure m in meas.Measures)
            {
                if (m == null || string.IsNullOrEmpty(m.MeasureTimeUTC) || !V1.Common.ValidateTime(m.MeasureTimeUTC, out time))
                    return Request.CreateResponse(HttpStatusCode.BadRequest, new Models.Error("Invalid MeasureTimeUTC value"));
                if (m.Data == null || m.Data.Count == 0 || m.Data.Any(d => d == null || string.IsNullOrEmpty(d.Key)))
                    return Request.CreateResponse(HttpStatusCode.BadRequest, new Models.Error("Empty Data List"));
            }
            // One link serves every insert. The four parameters are added again before each
            // statement, the same pattern SaveMeasure uses for its second insert.
            OmniaDatabaseLink link = new OmniaDatabaseLink();
            link.CommandType = CommandType.Text;
            foreach (Measure m in meas.Measures)
            {
                // Uses the invariant culture, so the same MeasureTimeUTC string parses the same
                // way on any server culture.
                DateTime forecastTime = DateTime.Parse(m.MeasureTimeUTC, CultureInfo.InvariantCulture, DateTimeStyles.None);
                foreach (Datum d in m.Data)
                {
                    link.AddParameter("@SensorID", oID, SqlDbType.Int);
                    link.AddParameter("@Name", d.Key, SqlDbType.NVarChar);
                    link.AddParameter("@MeasureTime", forecastTime, SqlDbType.DateTime);
                    link.AddParameter("@Measure", d.Value ?? "", SqlDbType.NVarChar);
                    // The datum Key is matched against EnvironmentMeasurements.Name, so a key with
                    // no matching row inserts nothing. For example, 2 measures with 3 data each
                    // run 6 statements. If one fails, the method returns 500 at once, and rows
                    // already inserted for this post stay.
                    if (!link.ExecuteNonQuery(@"INSERT INTO TM_EnvironmentForecasts (EnvironmentSensorID, EnvironmentMeasurementID, MeasureTime, Measure)
                        SELECT @SensorID, M.EnvironmentMeasurementID, @MeasureTime, @Measure FROM EnvironmentMeasurements M WHERE M.Name = @Name"))
                        return Request.CreateResponse(HttpStatusCode.InternalServerError, new Models.Error("Unable to save Measurement data"));
                }
            }
            // The OK response is built directly, without Request, and carries no body.
            return new HttpResponseMessage(HttpStatusCode.OK);
        }
    }
}
