/*
 * Serves measurement-station data over Web API. The listing, single-station and measurement
 * actions pass the "measurementstation" key to the Common helpers. The CHV actions run text SQL
 * through a new OmniaDatabaseLink on each call. Each of them first reads the station's
 * TimeResolution from TM_StationParameters by Guid, and that value becomes the aggregation period
 * or step size of everything they return. If that row is missing, they skip the later queries and
 * return an empty or bare container. An empty or unknown Guid, a negative forecast count or an
 * unresolved day type is answered with 404 through HttpResponseException.
 */
using Calrara.Server.Controllers.V1;
using Calrara.Server.Controllers;
using Calrara.Server.Services.Performance;
using Calrara.Server.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.ServiceProcess;
using System.Web.Http;
using Swashbuckle.Swagger.Annotations;

namespace Calrara.Controllers.V1
{
    /// <summary>
    /// Actions keep no state between calls; the injected service is the only field, and only
    /// GetForecasts reads it.
    /// </summary>
    public class MeasurementStationsController : ApiController
    {
        /// <summary>
        /// GetForecasts uses this to find the running OmniaPerformanceService and its Profiler job.
        /// </summary>
        private OmniaWebAPIService m_service;
        public MeasurementStationsController(OmniaWebAPIService service)
        {
            m_service = service;
        }

        /// <summary>
        /// Passes true and no equipment id, and casts the result to the container type;
        /// GetEquipment below passes false plus an id and casts to a single station.
        /// </summary>
        [ActionName("index"), HttpGet, HttpHeader("Access-Control-Allow-Origin", "*")]
        public MeasurementStationContainer GetData(string token)
        {
            return (MeasurementStationContainer)Common.GetEquipments<MeasurementStationContainer>(
                                                    "measurementstation", token, Url, true);
        }//public MeasurementStationContainer GetData()

        /// <summary>
        /// Shares the action name index with GetData; the extra guid parameter is what sets the two
        /// apart.
        /// </summary>
        [ActionName("index"), HttpGet, HttpHeader("Access-Control-Allow-Origin", "*")]
        public MeasurementStation GetEquipment(Guid guid, string token)
        {
            // An empty Guid and a Guid that GetEquipmentID maps to -1 both fall through to the 404
            // below.
            if (Guid.Empty != guid)
            {
                int equipmentId = Common.GetEquipmentID(guid, "measurementstation");
                if (-1 != equipmentId)
                {
                    return (MeasurementStation)Common.GetEquipments<MeasurementStation>(
                                                "measurementstation", token, Url, false, equipmentId);
                }
            }
            var response = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(response);
        }//public MeasurementStation GetEquipment(string code)

        #region CHV

        /// <summary>
        /// Reports only the measures this station has real data for. It runs one existence query
        /// per measure, and each hit adds an entry whose AggregationPeriod is the station's
        /// TimeResolution. Example: a station with TimeResolution 300 whose rows carry valid
        /// Vehicles and Speed, but no valid Occupancy, Gap or Headway, returns VOLUME and SPEED,
        /// each with period 300.
        /// </summary>
        [HttpGet]
        public SupportedMeasuresContainer SupportedMeasures(Guid guid, string token)
        {
            SupportedMeasuresContainer container = new SupportedMeasuresContainer();
            var db = new OmniaDatabaseLink();
#pragma warning disable CS0618 // Il tipo o il membro è obsoleto
            db.CommandType = CommandType.Text;
#pragma warning restore CS0618 // Il tipo o il membro è obsoleto

            string sSqlString = ""; int nResolution = 0;
            // The Guid is formatted in its standard hyphenated form inside the quotes. With no
            // parameters row, none of the measure queries run and the container comes back empty.
            sSqlString = string.Format(@"select TimeResolution from MeasurementStations MS inner join TM_StationParameters MSP on MS.MeasurementStationID = MSP.MeasurementStationID Where Guid = '{0}'", guid);
            using (var dt = db.ExecuteQuery(sSqlString))
            {
                if (null != dt && dt.Rows.Count > 0)
                {
                    // The direct int cast requires a non-null integer column; a DBNull value would
                    // throw InvalidCastException.
                    nResolution = (int)dt.Rows[0]["TimeResolution"];

                    // An aggregate count with no GROUP BY always yields exactly one row, so
                    // Rows[0] is safe even when nothing matches. Nulls and the value -1 or lower
                    // count as no data.
                    sSqlString = string.Format(@"SELECT TOP 1 ISNULL(count(1), 0) as Counts from MeasurementStations MS inner join TM_StationMeasures SMM on MS.MeasurementStationID = SMM.MeasurementStationID Where Guid = '{0}' and Vehicles is not null and Vehicles >-1", guid);
                    using (var dtCount = db.ExecuteQuery(sSqlString))
                    {
                        if (null != dtCount && (int)dtCount.Rows[0]["Counts"] > 0)
                            container.Add(new SupportedMeasure { AggregationPeriod = nResolution, MeasureType = "VOLUME", UnitOfMeasure = "Veh/h" });
                    }
                    // Same pattern for Speed; every check is independent, so any subset of the
                    // five measures can be reported.
                    sSqlString = string.Format(@"SELECT TOP 1 ISNULL(count(1), 0) as Speeds from MeasurementStations MS inner join TM_StationMeasures SMM on MS.MeasurementStationID = SMM.MeasurementStationID Where Guid = '{0}' and Speed is not null and Speed >-1", guid);
                    using (var dtCount = db.ExecuteQuery(sSqlString))
                    {
                        if (null != dtCount && (int)dtCount.Rows[0]["Speeds"] > 0)
                            container.Add(new SupportedMeasure { AggregationPeriod = nResolution, MeasureType = "SPEED", UnitOfMeasure = "Km/h" });
                    }
                    sSqlString = string.Format(@"SELECT TOP 1 ISNULL(count(1), 0) as Occupancies from MeasurementStations MS inner join TM_StationMeasures SMM on MS.MeasurementStationID = SMM.MeasurementStationID Where Guid = '{0}' and Occupancy is not null and Occupancy >-1", guid);
                    using (var dtCount = db.ExecuteQuery(sSqlString))
                    {
                        if (null != dtCount && (int)dtCount.Rows[0]["Occupancies"] > 0)
                            container.Add(new SupportedMeasure { AggregationPeriod = nResolution, MeasureType = "OCCUPANCY", UnitOfMeasure = "Per" });
                    }
                    // GAP and HEADWAY are checked in TM_StationAVCMeasures, not TM_StationMeasures
                    // like the three measures above.
                    sSqlString = string.Format(@"SELECT TOP 1 ISNULL(count(1), 0) as Gaps from MeasurementStations MS inner join TM_StationAVCMeasures SMM on MS.MeasurementStationID = SMM.MeasurementStationID Where Guid = '{0}' and Gap is not null and Gap >-1", guid);
                    using (var dtCount = db.ExecuteQuery(sSqlString))
                    {
                        if (null != dtCount && (int)dtCount.Rows[0]["Gaps"] > 0)
                            container.Add(new SupportedMeasure { AggregationPeriod = nResolution, MeasureType = "GAP", UnitOfMeasure = "Sec" });
                    }
                    sSqlString = string.Format(@"SELECT TOP 1 ISNULL(count(1), 0) as Headways from MeasurementStations MS inner join TM_StationAVCMeasures SMM on MS.MeasurementStationID = SMM.MeasurementStationID Where Guid = '{0}' and Headway is not null and Headway >-1", guid);
                    using (var dtCount = db.ExecuteQuery(sSqlString))
                    {
                        if (null != dtCount && (int)dtCount.Rows[0]["Headways"] > 0)
                            container.Add(new SupportedMeasure { AggregationPeriod = nResolution, MeasureType = "HEADWAY", UnitOfMeasure = "Sec" });
                    }
                }
            }
            // Empty when the station has no parameters row or no valid values.
            return container;
        }//public SupportedMeasuresContainer SupportedMeasures(Guid guid, string token)

        /// <summary>
        /// Lists the day-type profiles stored for a station. Each DayTag comes with the measures
        /// (volume, speed, occupancy) that have valid values for it, all stamped with the station's
        /// TimeResolution.
        /// </summary>
        [HttpGet]
        public AvailableProfilesContainer AvailableProfiles(Guid guid)
        {
            AvailableProfilesContainer container = new AvailableProfilesContainer();
            var db = new OmniaDatabaseLink();
#pragma warning disable CS0618 // Il tipo o il membro è obsoleto
            db.CommandType = CommandType.Text;
#pragma warning restore CS0618 // Il tipo o il membro è obsoleto

            int nResolution = 0;

            // resolution
            string sSqlString = string.Format(
                @"select TimeResolution from MeasurementStations MS inner join TM_StationParameters MSP on MS.MeasurementStationID = MSP.MeasurementStationID  Where Guid = '{0}'", guid);
            // With no parameters row, all the profile queries are skipped and an empty container
            // is returned.
            System.Data.DataTable dt = db.ExecuteQuery(sSqlString);
            if (null != dt && dt.Rows.Count > 0)
            {
                nResolution = (int)dt.Rows[0]["TimeResolution"];

                // DISTINCT applies to the DayTypeID and DayTag pair, so one tag can still come
                // back on several rows.
                sSqlString = string.Format(@"
				select distinct DT.DayTypeID, DT.DayTag from MeasurementStations MS
					inner join TM_StationProfiles MSP on MSP.MeasurementStationID = MS.MeasurementStationID
					inner join TM_DayTypes DT on DT.DayTypeID = MSP.DayTypeID
					where MS.Guid = '{0}' and Vehicles is not null and Vehicles > -1", guid);
                System.Data.DataTable dtProfilesVol = db.ExecuteQuery(sSqlString);
                // Used as a set keyed and valued by DayTag. Indexer assignment below makes
                // repeated tags overwrite instead of throwing as Add would.
                Dictionary<string, string> dictProfilesVol = new Dictionary<string, string>();
                if (null != dtProfilesVol)
                {
                    for (int i = 0; i < dtProfilesVol.Rows.Count; i++)
                    {
                        DataRow row = dtProfilesVol.Rows[i];
                        // The string cast assumes DayTag is never null.
                        string sCode = (string)row["DayTag"];
                        dictProfilesVol[sCode] = sCode;
                    }
                    dtProfilesVol.Dispose();
                }

                sSqlString = string.Format(@"
				select distinct DT.DayTypeID, DT.DayTag from MeasurementStations MS
					inner join TM_StationProfiles MSP on MSP.MeasurementStationID = MS.MeasurementStationID
					inner join TM_DayTypes DT on DT.DayTypeID = MSP.DayTypeID
					where MS.Guid = '{0}' and Speed is not null and Speed > -1", guid);
                System.Data.DataTable dtProfilesSpeed = db.ExecuteQuery(sSqlString);
                Dictionary<string, string> dictProfilesSpeed = new Dictionary<string, string>();
                if (null != dtProfilesSpeed)
                {
                    for (int i = 0; i < dtProfilesSpeed.Rows.Count; i++)
                    {
                        DataRow row = dtProfilesSpeed.Rows[i];
                        string sCode = (string)row["DayTag"];
                        dictProfilesSpeed[sCode] = sCode;
                    }
                    dtProfilesSpeed.Dispose();
                }

                sSqlString = string.Format(@"
				select distinct DT.DayTypeID, DT.DayTag from MeasurementStations MS
					inner join TM_StationProfiles MSP on MSP.MeasurementStationID = MS.MeasurementStationID
					inner join TM_DayTypes DT on DT.DayTypeID = MSP.DayTypeID
					where MS.Guid = '{0}' and Occupancy is not null and Occupancy > -1", guid);
                System.Data.DataTable dtProfilesOccupancy = db.ExecuteQuery(sSqlString);
                Dictionary<string, string> dictProfilesOccupancy = new Dictionary<string, string>();
                if (null != dtProfilesOccupancy)
                {
                    for (int i = 0; i < dtProfilesOccupancy.Rows.Count; i++)
                    {
                        DataRow row = dtProfilesOccupancy.Rows[i];
                        string sCode = (string)row["DayTag"];
                        dictProfilesOccupancy[sCode] = sCode;
                    }
                    dtProfilesOccupancy.Dispose();
                }

                // unisco tutti i profili disponibili
                Dictionary<string, string> dictProfiles = dictProfilesVol.Concat(dictProfilesSpeed)
                                       .GroupBy(d => d.Key)
                                       .ToDictionary(d => d.Key, d => d.First().Value);
                // The union is built in two steps, volume with speed first and then occupancy, and
                // GroupBy keeps one entry per tag. Example: volume {WD}, speed {WD, SAT} and
                // occupancy {SUN} give WD, SAT, SUN.
                dictProfiles = dictProfiles.Concat(dictProfilesOccupancy)
                                       .GroupBy(d => d.Key)
                                       .ToDictionary(d => d.Key, d => d.First().Value);
                foreach (var key in dictProfiles.Keys)
                {
                    // The description comes from NewProfiler, not from the database rows.
                    var profileDescription = NewProfiler.GetProfileDescription(key);
                    AvailableProfile profile = new AvailableProfile
                    {
                        ProfileCode = key,
                        ProfileDescription = profileDescription
                    };
                    // Membership in each per-measure set decides which measures a profile lists.
                    // In the example above, SAT gets only SPEED and SUN only OCCUPANCY.
                    if (dictProfilesVol.ContainsKey(key))
                        profile.SupportedMeasures.Add(new SupportedMeasure
                        {
                            MeasureType = "VOLUME",
                            UnitOfMeasure = "Veh/h",
                            AggregationPeriod = nResolution
                        });
                    if (dictProfilesSpeed.ContainsKey(key))
                        profile.SupportedMeasures.Add(new SupportedMeasure
                        {
                            MeasureType = "SPEED",
                            UnitOfMeasure = "Km/h",
                            AggregationPeriod = nResolution
                        });
                    if (dictProfilesOccupancy.ContainsKey(key))
                        profile.SupportedMeasures.Add(new SupportedMeasure
                        {
                            MeasureType = "OCCUPANCY",
                            UnitOfMeasure = "Per",
                            AggregationPeriod = nResolution
                        });
                    // Each distinct tag yields exactly one profile, even when it supports a single
                    // measure.
                    container.Add(profile);
                }
            }
            return container;
        }//public AvailableProfilesContainer AvailableProfiles(Guid guid)

        /// <summary>
        /// Returns one Profile for the current day type. It holds predicted values from
        /// TM_StationProfilePredictions in the window after now whose length is numForecasts steps,
        /// with one Measure per prediction timestamp.
        /// </summary>
        [ActionName("forecasts"), HttpGet]
        public ProfilesContainer GetForecasts(Guid guid, int numForecasts)
        {
            ProfilesContainer container = new ProfilesContainer();
            var db = new OmniaDatabaseLink();
#pragma warning disable CS0618 // Il tipo o il membro è obsoleto
            db.CommandType = CommandType.Text;
#pragma warning restore CS0618 // Il tipo o il membro è obsoleto

            // A negative count is rejected with 404. Zero gives a window whose end equals its
            // start, and because the query uses > start and <= end it matches nothing, so the
            // profile has no measures.
            if (numForecasts < 0)
            {
                var response = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(response);
            }

            // compute current profile code
            string profileCode = string.Empty;
            // The day type is derived from the current local time through
            // NewProfiler.ComputeDayTypeId.
            if (string.IsNullOrEmpty(profileCode))
            {
                int dayTypeId = 0; string dayTypeCode = string.Empty;
                DateTime now = DateTime.Now;
                NewProfiler.ComputeDayTypeId(now, out dayTypeId, out dayTypeCode);
                profileCode = dayTypeCode;
            }
            // If no day type code can be computed, nothing can be looked up, so the action answers
            // 404.
            if (string.IsNullOrEmpty(profileCode))
            {
                var response = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(response);
            }

            // new profile
            Profile profile = new Profile();
            profile.ProfileCode = profileCode;
            profile.ProfileDescription = profile.ProfileDescription = NewProfiler.GetProfileDescription(profileCode);

            int nResolution = 0;

            // resolution
            string sSqlString = string.Format(@"select TimeResolution from MeasurementStations MS inner join TM_StationParameters MSP on MS.MeasurementStationID = MSP.MeasurementStationID  Where Guid = '{0}'", guid);

            using (var dt = db.ExecuteQuery(sSqlString))
            {
                if (null != dt && dt.Rows.Count > 0)
                {
                    nResolution = (int)dt.Rows[0]["TimeResolution"];

                    // When the performance service is found and Running and has a Profiler job,
                    // the larger of TimeResolution and the job interval becomes the step. Example:
                    // TimeResolution 300 and interval 900 give a 900 s step.
                    var performanceService = m_service.FindKnownService(typeof(OmniaPerformanceService)) as OmniaPerformanceService;
                    if (null != performanceService && performanceService.Status == ServiceControllerStatus.Running)
                    {
                        var profilerJob = performanceService.FindJob("Profiler");
                        if (null != profilerJob)
                        {
                            nResolution = Math.Max(nResolution, profilerJob.Interval);
                        }//if (null != profilerJob)
                    }//if (null != performanceService && performanceService.Status == ServiceControllerStatus.Running)

                    var dtStart = DateTime.Now;
                    // The window spans nResolution times numForecasts seconds. Example: a 900 s
                    // step and 4 forecasts cover the next 3600 s.
                    var dtEnd = dtStart.AddSeconds(nResolution * numForecasts);

                    // dictionary by measure timestamp
                    Dictionary<DateTime, Measure> dict = new Dictionary<DateTime, Measure>();
                    // forecast
                    sSqlString = string.Format(@"SELECT Timestamp, Measure, ProfileId
						FROM TM_StationProfilePredictions P
						inner join MeasurementStations M on M.MeasurementStationID = P.MeasurementStationID
						WHERE M.GUID = '{0}' AND P.Measure IS NOT NULL AND P.Timestamp > '{1}' AND P.Timestamp <= '{2}'
						ORDER BY P.ProfileId, P.Timestamp", guid, dtStart.ToString("s"), dtEnd.ToString("s"));
                    // Timestamps are sent with the "s" format, a sortable local time with no
                    // offset. Rows come back ordered by ProfileId and then Timestamp.
                    using (var dtProfile = db.ExecuteQuery(sSqlString))
                    {
                        if (null != dtProfile)
                        {
                            foreach (DataRow row in dtProfile.Rows)
                            {
                                DateTime dateTime = DateTime.MinValue;
                                if (row["Timestamp"] != System.DBNull.Value)
                                {
                                    dateTime = Convert.ToDateTime(row["Timestamp"]);
                                }
                                // Rows with a null Timestamp are skipped.
                                if (dateTime == DateTime.MinValue) continue;
                                // Prediction rows for different ProfileIds that share a timestamp
                                // are merged into one Measure. Example: (10:15, Vehicles, 120) and
                                // (10:15, Speed, 54) give one Measure with VOLUME 120 and SPEED
                                // 54.
                                if (!dict.ContainsKey(dateTime))
                                {
                                    Measure measure = new Measure();
                                    measure.MeasureTimeUTC = Common.ConvertDateTimeToUTCString(dateTime);
                                    measure.Data = new List<Datum>();
                                    dict.Add(dateTime, measure);
                                }//if (!dict.ContainsKey(dateTime))
                                var keyMeasure = dict[dateTime];
                                // data
                                var profileMeasure = (ProfilerParameters.ParameterTypes)Convert.ToInt32(row["ProfileId"]);
                                // Convert.ToInt32 rounds fractional stored values to the nearest
                                // integer instead of truncating them.
                                var measureValue = Convert.ToInt32(row["Measure"]);
                                Datum datum = new Datum();
                                switch (profileMeasure)
                                {
                                    case ProfilerParameters.ParameterTypes.Vehicles:
                                        datum.Key = "VOLUME";
                                        datum.Value = measureValue.ToString();
                                        break;
                                    case ProfilerParameters.ParameterTypes.Speed:
                                        datum.Key = "SPEED";
                                        datum.Value = measureValue.ToString();
                                        break;
                                    case ProfilerParameters.ParameterTypes.Occupancy:
                                        datum.Key = "OCCUPANCY";
                                        datum.Value = measureValue.ToString();
                                        break;
                                    // This continue moves on to the next row without adding a
                                    // datum. The Measure for this timestamp is already in the
                                    // dictionary and can remain with no data.
                                    default:
                                        continue;
                                }//switch (profileMeasure)
                                keyMeasure.Data.Add(datum);
                            }//foreach (DataRow row in dtProfile.Rows)
                        }
                    }//using (var dtProfile = db.ExecuteQuery(sSqlString))
                     // add measures
                    foreach (var measure in dict.Values)
                    {
                        // Every timestamp collected above becomes one entry in the profile.
                        profile.Measures.Add(measure);
                    }
                }
            }//using(var dt = db.ExecuteQuery(sSqlString))
            // The profile is added even when the station has no parameters row; it then carries
            // only its code and description.
            container.Add(profile);
            return container;
        }//public ProfilesContainer GetForecasts(Guid guid, int numForecasts)

        /// <summary>
        /// Same Guid checks and 404 path as GetEquipment, but the resolved equipment id is handed
        /// to Common.GetMeasurement together with the date range.
        /// </summary>
        [ActionName("measures"), HttpGet, HttpHeader("Access-Control-Allow-Origin", "*")]
        public Measurement GetMeasurement(Guid guid, string token,
            System.DateTime fromDate, System.DateTime toDate)
        {
            if (Guid.Empty != guid)
            {
                int equipmentId = Common.GetEquipmentID(guid, "measurementstation");
                if (-1 != equipmentId)
                {
                    return Common.GetMeasurement(guid, "measurementstation", fromDate, toDate, equipmentId);
                }
            }
            var response = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(response);
        }//public Measurement GetMeasurement(Guid guid, string token, ...)

        /// <summary>
        /// Returns the stored profile values of one day type between two times of day. When
        /// profileCode is omitted, the day type of today's date at fromTime is used.
        /// </summary>
        [ActionName("profiles"), HttpGet]
        public ProfilesContainer GetProfiles(Guid guid, System.TimeSpan fromTime, System.TimeSpan toTime,
                            string profileCode=null)
        {
            ProfilesContainer container = new ProfilesContainer();
            var db = new OmniaDatabaseLink();
#pragma warning disable CS0618 // Il tipo o il membro è obsoleto
            db.CommandType = CommandType.Text;
#pragma warning restore CS0618 // Il tipo o il membro è obsoleto

            // profile
            if (string.IsNullOrEmpty(profileCode))
            {
                int dayTypeId = 0; string dayTypeCode = string.Empty;
                // Only the hours, minutes and seconds of fromTime are combined with today's date;
                // any day component of the TimeSpan is dropped.
                var imaginaryTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, fromTime.Hours,
                    fromTime.Minutes, fromTime.Seconds);
                NewProfiler.ComputeDayTypeId(imaginaryTime, out dayTypeId, out dayTypeCode);
                profileCode = dayTypeCode;
            }
            if (string.IsNullOrEmpty(profileCode))
            {
                var response = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(response);
            }
            Profile profile = new Profile();
            profile.ProfileCode = profileCode;
            profile.ProfileDescription = NewProfiler.GetProfileDescription(profileCode);

            int nResolution = 0;
            // resolution
            string sSqlString = string.Format(
                                @"select TimeResolution from MeasurementStations MS inner join TM_StationParameters MSP on MS.MeasurementStationID = MSP.MeasurementStationID  Where Guid = '{0}'",
                                guid);
            using (var dt = db.ExecuteQuery(sSqlString))
            {
                if (null != dt && dt.Rows.Count > 0)
                {
                    nResolution = (int)dt.Rows[0]["TimeResolution"];

                    // Both times are turned into step codes at the station's resolution, and the
                    // query below treats both bounds as inclusive.
                    int nLowerBound = NewProfiler.GetStepCode(fromTime, nResolution);
                    int nUpperBound = NewProfiler.GetStepCode(toTime, nResolution);

                    // Single quotes in profileCode are doubled so the value stays inside its SQL
                    // string literal. Results are ordered by step_code, so measures come out in
                    // time-of-day order.
                    sSqlString = string.Format(@"select Timestamp, Vehicles As Count, Speed, Occupancy, step_code from MeasurementStations MS 
						inner join TM_StationProfiles MSP on MSP.MeasurementStationID = MS.MeasurementStationID
						inner join TM_DayTypes DT on DT.DayTypeID = MSP.DayTypeID
						where MS.Guid = '{0}' and DT.DayTag = '{1}' and step_code>={2} and step_code<={3} order by step_code asc",
                        guid, profileCode.Replace("'", "''"), nLowerBound, nUpperBound);

                    using (System.Data.DataTable dtProfile = db.ExecuteQuery(sSqlString))
                    {
                        if (null != dtProfile)
                        {
                            foreach (DataRow row in dtProfile.Rows)
                            {
                                Measure measure = new Measure();
                                // The measure time is rebuilt from step_code as a local time of
                                // day, not taken from the Timestamp column. A null step_code
                                // leaves MeasureTimeUTC unset.
                                if (row["step_code"] != System.DBNull.Value)
                                {
                                    var timeSpan = NewProfiler.GetTimeSpan(Convert.ToInt32(row["step_code"]));
                                    measure.MeasureTimeUTC = Common.ConvertTimeSpanToUTCString(timeSpan, DateTimeKind.Local);
                                }
                                measure.Data = new List<Datum>();
                                // Each non-null column becomes one Datum; the Vehicles column,
                                // aliased as Count, is reported as VOLUME.
                                if (row["Count"] != System.DBNull.Value)
                                {
                                    Datum datum = new Datum();
                                    datum.Key = "VOLUME";
                                    datum.Value = Convert.ToInt32(row["Count"]).ToString();
                                    measure.Data.Add(datum);
                                }
                                if (row["Speed"] != System.DBNull.Value)
                                {
                                    Datum datum = new Datum();
                                    datum.Key = "SPEED";
                                    datum.Value = Convert.ToInt32(row["Speed"]).ToString();
                                    measure.Data.Add(datum);
                                }
                                if (row["Occupancy"] != System.DBNull.Value)
                                {
                                    Datum datum = new Datum();
                                    datum.Key = "OCCUPANCY";
                                    datum.Value = Convert.ToInt32(row["Occupancy"]).ToString();
                                    measure.Data.Add(datum);
                                }
                                profile.Measures.Add(measure);
                            }
                        }
                    }
                }
            }
            // The profile is returned even when no rows matched; it then has an empty Measures
            // list.
            container.Add(profile);
            return container;
        }//public ProfilesContainer GetProfiles(Guid guid, ...)
        #endregion CHV

        #region swagger
        /// <summary>
        /// Gives a fixed catalogue of all five measure types with a 60 s period, independent of any
        /// station. Any exception yields an empty container instead of an error response.
        /// </summary>
        [SwaggerOperation(Tags = new[] { "MeasurementStations" }), ActionName("SupportedMeasures"), HttpGet, HttpHeader("Access-Control-Allow-Origin", "*")]
        public SupportedMeasuresContainer SupportedMeasures(string token)
        {
            try
            {
                SupportedMeasuresContainer container = new SupportedMeasuresContainer();
                var db = new OmniaDatabaseLink();
#pragma warning disable CS0618 // Il tipo o il membro è obsoleto
                db.CommandType = CommandType.Text;
#pragma warning restore CS0618 // Il tipo o il membro è obsoleto
                // The period is fixed at 60 here, unlike the CHV overload, which uses each
                // station's TimeResolution.
                int aggregationPeriod = 60;
                container.Add(new SupportedMeasure { AggregationPeriod = aggregationPeriod, MeasureType = "VOLUME", UnitOfMeasure = "Veh/h" });
                container.Add(new SupportedMeasure { AggregationPeriod = aggregationPeriod, MeasureType = "SPEED", UnitOfMeasure = "Km/h" });
                container.Add(new SupportedMeasure { AggregationPeriod = aggregationPeriod, MeasureType = "OCCUPANCY", UnitOfMeasure = "Per" });
                container.Add(new SupportedMeasure { AggregationPeriod = aggregationPeriod, MeasureType = "GAP", UnitOfMeasure = "Sec" });
                container.Add(new SupportedMeasure { AggregationPeriod = aggregationPeriod, MeasureType = "HEADWAY", UnitOfMeasure = "Sec" });
                return container;
            }
            catch (Exception)
            {
                return new SupportedMeasuresContainer();
            }
        }//public SupportedMeasuresContainer SupportedMeasures()
        #endregion swagger
    }
}
