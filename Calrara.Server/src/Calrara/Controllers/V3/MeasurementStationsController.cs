/*
 * Serves the measurement-station endpoints of the V3 API: the station list, one station, its
 * measurements between two dates, the measure types it supports, its day-type profiles, profile
 * values in a time window and near-term forecasts. The list, single-station and measurement calls
 * hand off to the shared Common helpers. The other station-specific calls first read the station's
 * TimeResolution from TM_StationParameters. They then run further text queries with the guid
 * written into the SQL and turn the returned rows into the response containers. The injected
 * service is read only by GetForecasts, which uses it to find a running profiler job that can
 * widen the forecast step.
 */
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Calrara.Server.Services;
using Calrara.Server.Services.Performance;
using System.Data;
using Calrara.Server.Controllers.V3;
using Calrara.Server.Controllers.V1;
using Common = Calrara.Server.Controllers.V3.Common;

namespace Calrara.Controllers.V3
{
    /// <summary>
    ///     Data Controller.
    /// </summary>
	public class MeasurementStationsController : ApiController
	{
        /// <summary>
        /// Read only in GetForecasts, where it is used to look up the performance service and its
        /// Profiler job.
        /// </summary>
        private OmniaWebAPIService m_service;

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="service">The service.</param>
        public MeasurementStationsController(OmniaWebAPIService service)
        {
            m_service = service;
        }

        #region Methods

        /// <summary>
        /// Retrieves the collection of all measurement states (post process).
        /// network, protected
        /// </summary>
        /// <param name="token">The token is required.</param>
        [SwaggerOperation(Tags = new[] { "MeasurementStations" })] [ActionName("index")]
        [HttpGet] [Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public MeasurementStationContainer GetData(string token)
        {
            // The list call passes true and no id, while GetEquipment passes false plus a resolved
            // id, to the same Common.GetEquipments helper.
            return (MeasurementStationContainer)Common.GetEquipments<MeasurementStationContainer>("measurementstation", token, Url, true);
        }

        /// <summary>
        /// Used to get info about a specific Measurement Station
        /// </summary>
        /// <param name="guid">Call the Equipment Service (Station) with the guid previously retrieved.</param>
        /// <param name="token">The token is required.</param>
        [SwaggerOperation(Tags = new[] { "MeasurementStations" })] [ActionName("index")]
        [HttpGet] [Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public MeasurementStation GetEquipment(Guid guid, string token)
        {
            // An empty guid skips the id lookup and goes straight to the 404 below.
            if (Guid.Empty != guid)
            {
                var id = Common.GetEquipmentID(guid, "measurementstation");
                // An id of -1 is handled as an unknown station and falls through to the 404.
                if (id != -1)
                {
                    return (MeasurementStation)Common.GetEquipments<MeasurementStation>("measurementstation", token, Url, false, id);
                }
            }
            // Reached for an empty guid or an unmatched id, so the client gets a 404 status
            // instead of an empty body.
            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// Used to get supported measures for a specific station
        /// </summary>
        /// <param name="guid">Station id</param>
        /// <param name="token">The token is required.</param>
        [SwaggerOperation(Tags = new[] { "MeasurementStations" })]
        [HttpGet]
        public SupportedMeasuresContainer SupportedMeasures(Guid guid, string token)
        {
            // Entries are added only for measure types that have data, so an unknown guid or a
            // station with no parameter row yields an empty container, not a 404.
            var result = new SupportedMeasuresContainer();

            var db = new OmniaDatabaseLink
            {
                CommandType = CommandType.Text
            };

            string query = "";
            int timeResolution = 0;

            // Only the first row's TimeResolution is read, and it becomes the AggregationPeriod of
            // every entry added below.
            query = string.Format("select TimeResolution from MeasurementStations MS inner join TM_StationParameters MSP on MS.MeasurementStationID = MSP.MeasurementStationID Where Guid = '{0}'", guid);
            using (var dt = db.ExecuteQuery(query))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The direct cast needs a non-null int column; a DBNull value here throws
                    // InvalidCastException.
                    timeResolution = (int)dt.Rows[0]["TimeResolution"];

                    // A count with no GROUP BY always returns one row, so Rows[0] exists. Only
                    // values above -1 are counted, so a station whose Vehicles are all NULL or -1
                    // reports no VOLUME.
                    query = $"SELECT TOP 1 ISNULL(count(1), 0) as Counts from MeasurementStations MS inner join TM_StationMeasures SMM on MS.MeasurementStationID = SMM.MeasurementStationID Where Guid = '{guid}' and Vehicles is not null and Vehicles >-1";
                    using (var dtCount = db.ExecuteQuery(query))
                    {
                        if (dtCount != null && ((int)dtCount.Rows[0]["Counts"]) > 0)
                        {
                            result.Add(new SupportedMeasure
                            {
                                AggregationPeriod = timeResolution,
                                MeasureType = "VOLUME",
                                UnitOfMeasure = "Veh/h"
                            });
                        }
                    }

                    // Same existence check as for volume, applied to the Speed column; it adds
                    // SPEED in Km/h.
                    query = $"SELECT TOP 1 ISNULL(count(1), 0) as Speeds from MeasurementStations MS inner join TM_StationMeasures SMM on MS.MeasurementStationID = SMM.MeasurementStationID Where Guid = '{guid}' and Speed is not null and Speed >-1";
                    using (var dtSpeed = db.ExecuteQuery(query))
                    {
                        if (dtSpeed != null && ((int)dtSpeed.Rows[0]["Speeds"]) > 0)
                        {
                            result.Add(new SupportedMeasure
                            {
                                AggregationPeriod = timeResolution,
                                MeasureType = "SPEED",
                                UnitOfMeasure = "Km/h"
                            });
                        }
                    }

                    // Same check on Occupancy; it adds OCCUPANCY with the unit "Per".
                    query = $"SELECT TOP 1 ISNULL(count(1), 0) as Occupancies from MeasurementStations MS inner join TM_StationMeasures SMM on MS.MeasurementStationID = SMM.MeasurementStationID Where Guid = '{guid}' and Occupancy is not null and Occupancy >-1";
                    using (var dtOccupancy = db.ExecuteQuery(query))
                    {
                        if (dtOccupancy != null && ((int)dtOccupancy.Rows[0]["Occupancies"]) > 0)
                        {
                            result.Add(new SupportedMeasure
                            {
                                AggregationPeriod = timeResolution,
                                MeasureType = "OCCUPANCY",
                                UnitOfMeasure = "Per"
                            });
                        }
                    }

                    // Gap and headway are counted in TM_StationAVCMeasures rather than
                    // TM_StationMeasures, so a station can report GAP or HEADWAY without VOLUME,
                    // and the reverse.
                    query = $"SELECT TOP 1 ISNULL(count(1), 0) as Gaps from MeasurementStations MS inner join TM_StationAVCMeasures SMM on MS.MeasurementStationID = SMM.MeasurementStationID Where Guid = '{guid}' and Gap is not null and Gap >-1";
                    using (var dtGaps = db.ExecuteQuery(query))
                    {
                        if (dtGaps != null && ((int)dtGaps.Rows[0]["Gaps"]) > 0)
                        {
                            result.Add(new SupportedMeasure
                            {
                                AggregationPeriod = timeResolution,
                                MeasureType = "GAP",
                                UnitOfMeasure = "Sec"
                            });
                        }
                    }

                    // Same check as for gaps, applied to the Headway column of the AVC measures
                    // table.
                    query = $"SELECT TOP 1 ISNULL(count(1), 0) as Headways from MeasurementStations MS inner join TM_StationAVCMeasures SMM on MS.MeasurementStationID = SMM.MeasurementStationID Where Guid = '{guid}' and Headway is not null and Headway >-1";
                    using (var dtHeadways = db.ExecuteQuery(query))
                    {
                        if (dtHeadways != null && ((int)dtHeadways.Rows[0]["Headways"]) > 0)
                        {
                            result.Add(new SupportedMeasure
                            {
                                AggregationPeriod = timeResolution,
                                MeasureType = "HEADWAY",
                                UnitOfMeasure = "Sec"
                            });
                        }
                    }
                }
            }

            // Entries keep a fixed order, VOLUME, SPEED, OCCUPANCY, GAP, HEADWAY, and any type
            // without data is skipped.
            return result;
        }

        /// <summary>
        /// Used to get valid profiles for a specific station
        /// </summary>
        /// <param name="guid">Station id</param>
        [SwaggerOperation(Tags = new[] { "MeasurementStations" })]
        [HttpGet]
        public AvailableProfilesContainer AvailableProfiles(Guid guid)
        {
            // Stays empty when the station has no parameter row, because every profile query below
            // runs only after TimeResolution is found.
            var result = new AvailableProfilesContainer();

            var db = new OmniaDatabaseLink
            {
                CommandType = CommandType.Text
            };

            int timeResolution = 0;

            // The TimeResolution read here becomes the AggregationPeriod of every supported
            // measure added to every profile.
            string query = string.Format("select TimeResolution from MeasurementStations MS inner join TM_StationParameters MSP on MS.MeasurementStationID = MSP.MeasurementStationID  Where Guid = '{0}'", guid);
            var dtForTimeResolution = db.ExecuteQuery(query);
            {
                if(dtForTimeResolution != null && dtForTimeResolution.Rows.Count > 0)
                {
                    timeResolution = (int)dtForTimeResolution.Rows[0]["TimeResolution"];

                    // Finds the day types that have at least one profile row with a Vehicles value
                    // above -1. DayTypeID is selected but only DayTag is read.
                    query = $@"
				select distinct DT.DayTypeID, DT.DayTag from MeasurementStations MS
					inner join TM_StationProfiles MSP on MSP.MeasurementStationID = MS.MeasurementStationID
					inner join TM_DayTypes DT on DT.DayTypeID = MSP.DayTypeID
					where MS.Guid = '{guid}' and Vehicles is not null and Vehicles > -1";
                    // Used as a set of DayTags. The indexer assignment below overwrites instead of
                    // throwing, so a DayTag returned twice under two DayTypeIDs is kept once.
                    var volumeProfiles = new Dictionary<string, string>();
                    using (var dt = db.ExecuteQuery(query))
                    {
                        if (dt != null)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                DataRow dr = dt.Rows[i];
                                // The cast requires DayTag to be non-null; a DBNull value throws
                                // InvalidCastException.
                                var dayTag = (string)dr["DayTag"];
                                volumeProfiles[dayTag] = dayTag;
                            }
                        }
                    }

                    // Same day-type query as for volume, filtered on Speed values above -1.
                    query = $@"
				select distinct DT.DayTypeID, DT.DayTag from MeasurementStations MS
					inner join TM_StationProfiles MSP on MSP.MeasurementStationID = MS.MeasurementStationID
					inner join TM_DayTypes DT on DT.DayTypeID = MSP.DayTypeID
					where MS.Guid = '{guid}' and Speed is not null and Speed > -1";
                    var speedProfiles = new Dictionary<string, string>();
                    using (var dt = db.ExecuteQuery(query))
                    {
                        if (dt != null)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                DataRow dr = dt.Rows[i];
                                var dayTag = (string)dr["DayTag"];
                                speedProfiles[dayTag] = dayTag;
                            }
                        }
                    }

                    // Same day-type query, filtered on Occupancy values above -1.
                    query = $@"
				select distinct DT.DayTypeID, DT.DayTag from MeasurementStations MS
					inner join TM_StationProfiles MSP on MSP.MeasurementStationID = MS.MeasurementStationID
					inner join TM_DayTypes DT on DT.DayTypeID = MSP.DayTypeID
					where MS.Guid = '{guid}' and Occupancy is not null and Occupancy > -1";
                    var occupancyProfiles = new Dictionary<string, string>();
                    using (var dt = db.ExecuteQuery(query))
                    {
                        if (dt != null)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                DataRow dr = dt.Rows[i];
                                var dayTag = (string)dr["DayTag"];
                                occupancyProfiles[dayTag] = dayTag;
                            }
                        }
                    }

                    // Builds the union of tags, and GroupBy with First keeps one entry per key.
                    // Keys and values are equal, so which entry survives does not matter. Example:
                    // volume {A, B} and speed {A} give {A, B}.
                    var aggregatedByProfilesMap = volumeProfiles.Concat(speedProfiles).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                    // Adds the occupancy tags to the union. Continuing the example, occupancy {C}
                    // gives {A, B, C}.
                    aggregatedByProfilesMap = aggregatedByProfilesMap.Concat(occupancyProfiles).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);

                    foreach (var key in aggregatedByProfilesMap.Keys)
                    {
                        // The description comes from NewProfiler per tag; the code here does not
                        // check it.
                        var description = NewProfiler.GetProfileDescription(key);

                        // Each profile then gets one SupportedMeasure for each of the three sets
                        // that holds its tag. In the example, A gets VOLUME and SPEED, B gets
                        // VOLUME and C gets OCCUPANCY.
                        var availableProfile = new AvailableProfile
                        {
                            ProfileCode = key,
                            ProfileDescription = description
                        };

                        //Add volume
                        if(volumeProfiles.ContainsKey(key))
                        {
                            availableProfile.SupportedMeasures.Add(new SupportedMeasure
                            {
                                MeasureType = "VOLUME",
                                UnitOfMeasure = "Veh/h",
                                AggregationPeriod = timeResolution
                            });
                        }

                        //Add speed
                        if (speedProfiles.ContainsKey(key))
                        {
                            availableProfile.SupportedMeasures.Add(new SupportedMeasure
                            {
                                MeasureType = "SPEED",
                                UnitOfMeasure = "Km/h",
                                AggregationPeriod = timeResolution
                            });
                        }

                        //Add occupancy
                        if (occupancyProfiles.ContainsKey(key))
                        {
                            availableProfile.SupportedMeasures.Add(new SupportedMeasure
                            {
                                MeasureType = "OCCUPANCY",
                                UnitOfMeasure = "Per",
                                AggregationPeriod = timeResolution
                            });
                        }

                        // Every key comes from the union of the three sets, so each added profile
                        // carries at least one supported measure.
                        result.Add(availableProfile);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Retrieves the collection of next period measurements and predictions
        /// </summary>
        [SwaggerOperation(Tags = new[] { "MeasurementStations" })]
        [ActionName("forecasts")]
        [HttpGet]
        public ProfilesContainer GetForecasts(Guid guid, int numForecasts)
        {
            // Holds exactly one Profile on return; the error paths throw instead of returning.
            var result = new ProfilesContainer();

            var db = new OmniaDatabaseLink
            {
                CommandType = CommandType.Text
            };

            // A negative count is rejected with 404. Zero passes, but it gives an empty time
            // window and so a profile with no measures.
            if (numForecasts < 0)
            {
                var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(resp);
            }

            // profileCode starts empty, so the branch below always runs and the profile is the day
            // type of the current local time.
            string profileCode = string.Empty;

            if (string.IsNullOrEmpty(profileCode))
            {
                int dayTypeId;
                string dayTypeTag;
                NewProfiler.ComputeDayTypeId(DateTime.Now, out dayTypeId, out dayTypeTag);
                profileCode = dayTypeTag;
            }

            // Reached only when NewProfiler returns no tag for the current time.
            if (string.IsNullOrEmpty(profileCode))
            {
                var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(resp);
            }

            var profile = new Profile();
            profile.ProfileCode = profileCode;
            profile.ProfileDescription = profile.ProfileDescription = NewProfiler.GetProfileDescription(profileCode);

            int timeResolution = 0;
            // Without a parameter row for the station, the method still returns the profile, with
            // no measures.
            var query = string.Format("select TimeResolution from MeasurementStations MS inner join TM_StationParameters MSP on MS.MeasurementStationID = MSP.MeasurementStationID  Where Guid = '{0}'", guid);
            using (var dt = db.ExecuteQuery(query))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    timeResolution = (int)dt.Rows[0]["TimeResolution"];

                    // The station's resolution is widened only when the performance service is
                    // found, its status is Running, and it has a job named "Profiler".
                    var profilerService = m_service.FindKnownService(typeof(OmniaPerformanceService)) as OmniaPerformanceService;
                    if (profilerService != null && profilerService.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                    {
                        var profilerJob = profilerService.FindJob("Profiler");
                        if (profilerJob != null)
                        {
                            // The larger of the two values wins. Example: a station resolution of
                            // 60 and a job interval of 300 give a step of 300.
                            timeResolution = Math.Max(timeResolution, profilerJob.Interval);
                        }
                    }

                    var fromDate = DateTime.Now;
                    // The value is used as seconds here. Example: a step of 300 and numForecasts 4
                    // set toDate 1200 seconds, that is 20 minutes, after now.
                    var toDate = fromDate.AddSeconds(timeResolution * numForecasts);

                    var dictResult = new Dictionary<DateTime, Measure>();
                    // The window is open at fromDate and closed at toDate. The "s" pattern writes
                    // local time with no offset and no fractional seconds.
                    query = string.Format(@"SELECT Timestamp, Measure, ProfileId
						FROM TM_StationProfilePredictions P
						inner join MeasurementStations M on M.MeasurementStationID = P.MeasurementStationID
						WHERE M.GUID = '{0}' AND P.Measure IS NOT NULL AND P.Timestamp > '{1}' AND P.Timestamp <= '{2}'
						ORDER BY P.ProfileId, P.Timestamp", guid, fromDate.ToString("s"), toDate.ToString("s"));
                    using (var dtPredictions = db.ExecuteQuery(query))
                    {
                        if (dtPredictions != null)
                        {
                            foreach (DataRow dr in dtPredictions.Rows)
                            {
                                // DateTime.MinValue marks a missing timestamp, so rows with a NULL
                                // Timestamp are skipped.
                                var measureTimeStamp = DateTime.MinValue;
                                if (dr["Timestamp"] != System.DBNull.Value)
                                {
                                    measureTimeStamp = Convert.ToDateTime(dr["Timestamp"]);
                                }
                                if (measureTimeStamp != DateTime.MinValue)
                                {
                                    // Rows are grouped by timestamp. Rows with different
                                    // ProfileIds at the same instant share one Measure, which
                                    // collects up to one datum each for VOLUME, SPEED and
                                    // OCCUPANCY.
                                    if (!dictResult.ContainsKey(measureTimeStamp))
                                    {
                                        var newMeasure = new Measure();
                                        // The stored timestamp is turned into the UTC string by
                                        // the Common helper.
                                        newMeasure.MeasureTimeUTC = Common.ConvertDateTimeToUTCString(measureTimeStamp);
                                        newMeasure.Data = new List<Datum>();
                                        dictResult.Add(measureTimeStamp, newMeasure);
                                    }

                                    var measure = dictResult[measureTimeStamp];

                                    // The integer column is cast to the enum with no range check,
                                    // so any unmatched value goes to the default case.
                                    var profileId = (ProfilerParameters.ParameterTypes)Convert.ToInt32(dr["ProfileId"]);
                                    // Convert.ToInt32 rounds fractional values to the nearest
                                    // integer, with halves going to the even number, so 52.6
                                    // becomes 53 and 52.5 becomes 52.
                                    var newValue = Convert.ToInt32(dr["Measure"]);
                                    var d = new Datum();
                                    switch (profileId)
                                    {
                                        case ProfilerParameters.ParameterTypes.Vehicles:
                                            d.Key = "VOLUME";
                                            d.Value = newValue.ToString();
                                            break;
                                        case ProfilerParameters.ParameterTypes.Speed:
                                            d.Key = "SPEED";
                                            d.Value = newValue.ToString();
                                            break;
                                        case ProfilerParameters.ParameterTypes.Occupancy:
                                            d.Key = "OCCUPANCY";
                                            d.Value = newValue.ToString();
                                            break;
                                        // The continue applies to the foreach, so such a row adds
                                        // no datum. The Measure created for its timestamp stays in
                                        // the result, possibly with an empty Data list.
                                        default:
                                            continue;
                                    }
                                    measure.Data.Add(d);
                                }
                            }
                        }
                    }

                    // Every grouped timestamp becomes one entry of the single profile.
                    foreach (var measure in dictResult.Values)
                    {
                        profile.Measures.Add(measure);
                    }
                }
            }

            // The profile is added even when no prediction rows or no station parameters were
            // found.
            result.Add(profile);

            return result;
        }

        /// <summary>
        /// Used to get measurement stations associated to collected data
        /// </summary>
        /// <param name="guid">Call the Equipment Service (Station) with the guid .</param>
        /// <param name="token">The token is required.</param>
        /// <param name="fromDate">optional, from valid date</param>
        /// <param name="toDate">optional, valid to date</param>
        [SwaggerOperation(Tags = new[] { "MeasurementStations" })]
        [ActionName("measures")]
        [HttpGet]
        [Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public Measurement GetMeasurement(Guid guid, string token, DateTime fromDate, DateTime toDate)
        {
            // Uses the same empty-guid and id checks as GetEquipment. fromDate and toDate are
            // passed to Common.GetMeasurement unchanged.
            if (Guid.Empty != guid)
            {
                var id = Common.GetEquipmentID(guid, "measurementstation");
                if (id != -1)
                {
                    return Common.GetMeasurement(guid, "measurementstation", fromDate, toDate, id);
                }
            }
            // Reached for an empty guid or an unknown station.
            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// Used to get a collection of supported measure types
        /// </summary>
        /// <param name="token">The token is required.</param>
        [SwaggerOperation(Tags = new[] { "MeasurementStations" })] [ActionName("SupportedMeasures")]
        [HttpGet] [Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public SupportedMeasuresContainer SupportedMeasures(string token)
        {
            try
            {
                // Returns a fixed list of five types, whatever the token and whatever is in the
                // database.
                var result = new SupportedMeasuresContainer();
                var db = new OmniaDatabaseLink
                {
                    CommandType = CommandType.Text
                };

                // Every entry reports an aggregation period of 60, unlike the per-station
                // overload, which reads TimeResolution.
                int timeResolution = 60;

                result.Add(new SupportedMeasure
                {
                    AggregationPeriod = timeResolution,
                    MeasureType = "VOLUME",
                    UnitOfMeasure = "Veh/h"
                });

                result.Add(new SupportedMeasure
                {
                    AggregationPeriod = timeResolution,
                    MeasureType = "SPEED",
                    UnitOfMeasure = "Km/h"
                });

                result.Add(new SupportedMeasure
                {
                    AggregationPeriod = timeResolution,
                    MeasureType = "OCCUPANCY",
                    UnitOfMeasure = "Per"
                });

                result.Add(new SupportedMeasure
                {
                    AggregationPeriod = timeResolution,
                    MeasureType = "GAP",
                    UnitOfMeasure = "Sec"
                });

                result.Add(new SupportedMeasure
                {
                    AggregationPeriod = timeResolution,
                    MeasureType = "HEADWAY",
                    UnitOfMeasure = "Sec"
                });

                return result;
            }
            catch (Exception)
            {
                // Any exception while building the list is swallowed and turned into an empty
                // container.
                return new SupportedMeasuresContainer();
            }
        }

        /// <summary>
        /// Retrieves the profile measurements of a station within a time interval.
        /// </summary>
        [SwaggerOperation(Tags = new[] { "MeasurementStations" })]
        [ActionName("profiles")]
        [HttpGet]
        public ProfilesContainer GetProfiles(Guid guid, TimeSpan fromTime, TimeSpan toTime, string profileCode = null)
        {
            // Holds exactly one Profile on return; the only error path throws.
            var result = new ProfilesContainer();

            var db = new OmniaDatabaseLink
            {
                CommandType = CommandType.Text
            };

            // Without a profile code, the day type is computed for today's date at fromTime's time
            // of day.
            if (string.IsNullOrEmpty(profileCode))
            {
                int dayTypeId;
                string dayTypeTag;
                // Only the Hours, Minutes and Seconds parts of fromTime are used, so 1.02:00:00
                // counts as 02:00 today. A negative fromTime makes the DateTime constructor throw
                // ArgumentOutOfRangeException.
                NewProfiler.ComputeDayTypeId(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, fromTime.Hours, fromTime.Minutes, fromTime.Seconds), out dayTypeId, out dayTypeTag);
                profileCode = dayTypeTag;
            }

            // Covers both a code passed in as empty and a day type that NewProfiler could not
            // resolve.
            if(string.IsNullOrEmpty(profileCode))
            {
                var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(resp);
            }

            var profile = new Profile();
            profile.ProfileCode = profileCode;
            profile.ProfileDescription = NewProfiler.GetProfileDescription(profileCode);

            int timeResolution = 0;
            // Without a parameter row, the profile is still returned, with no measures.
            var query = string.Format("select TimeResolution from MeasurementStations MS inner join TM_StationParameters MSP on MS.MeasurementStationID = MSP.MeasurementStationID  Where Guid = '{0}'", guid );

            using (var dt = db.ExecuteQuery(query))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    timeResolution = (int)dt.Rows[0]["TimeResolution"];

                    // Both bounds are turned into step codes with the station's resolution, and
                    // the query includes both ends of the range.
                    var stepCodeFrom = NewProfiler.GetStepCode(fromTime, timeResolution);
                    var stepCodeTo = NewProfiler.GetStepCode(toTime, timeResolution);
                    // Doubles each single quote, so a code such as O'X is written as O''X and
                    // stays one SQL string literal.
                    var safeProfileCode = profileCode.Replace("'", "''");

                    // Vehicles is renamed to Count, so the volume datum below reads the "Count"
                    // column. Rows come back in ascending step order.
                    query = $@"select Timestamp, Vehicles As Count, Speed, Occupancy, step_code from MeasurementStations MS 
						inner join TM_StationProfiles MSP on MSP.MeasurementStationID = MS.MeasurementStationID
						inner join TM_DayTypes DT on DT.DayTypeID = MSP.DayTypeID
						where MS.Guid = '{guid}' and DT.DayTag = '{safeProfileCode}' and step_code>={stepCodeFrom} and step_code<={stepCodeTo} order by step_code asc";
                    using (var dtProfile = db.ExecuteQuery(query))
                    {
                        if (dtProfile != null)
                        {
                            foreach (DataRow dr in dtProfile.Rows)
                            {
                                // Each row becomes its own Measure, and rows are not merged by
                                // time.
                                var measure = new Measure();

                                // A NULL step_code leaves MeasureTimeUTC unset, while the row's
                                // values are still added.
                                if (dr["step_code"] != System.DBNull.Value)
                                {
                                    var measureTs = NewProfiler.GetTimeSpan(Convert.ToInt32(dr["step_code"]));
                                    // The step code is turned back into a time of day, which is
                                    // then treated as local time for the UTC string.
                                    measure.MeasureTimeUTC = Common.ConvertTimeSpanToUTCString(measureTs, DateTimeKind.Local);
                                }

                                measure.Data = new List<Datum>();

                                // Each value is added only when it is non-NULL, so a measure may
                                // carry fewer than three datums or none. Convert.ToInt32 rounds
                                // any fractional value.
                                if(dr["Count"] != System.DBNull.Value)
                                {
                                    var d = new Datum() { Key = "VOLUME", Value = Convert.ToInt32(dr["Count"]).ToString() };
                                    measure.Data.Add(d);
                                }

                                if (dr["Speed"] != System.DBNull.Value)
                                {
                                    var d = new Datum() { Key = "SPEED", Value = Convert.ToInt32(dr["Speed"]).ToString() };
                                    measure.Data.Add(d);
                                }

                                if (dr["Occupancy"] != System.DBNull.Value)
                                {
                                    var d = new Datum() { Key = "OCCUPANCY", Value = Convert.ToInt32(dr["Occupancy"]).ToString() };
                                    measure.Data.Add(d);
                                }

                                profile.Measures.Add(measure);
                            }
                        }
                    }
                }
            }

			// The profile is added even when the station or the step range matched no rows.
			result.Add(profile);

			return result;
		}

        #endregion
    }
}
