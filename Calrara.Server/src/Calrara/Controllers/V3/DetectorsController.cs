/*
 * Serves the detector endpoints of the v3 web API: listing detectors, reading and posting status,
 * measurements, alarms and diagnostics, and describing which measures, day-type profiles and
 * forecasts a detector has. Equipment, status and measurement reads turn the detector GUID into an
 * internal id with Common.GetEquipmentID and hand the work to the shared Common helpers, answering
 * 404 when the GUID is empty or unknown. The measure, profile and forecast descriptions instead
 * query the database directly. Each of them first reads the detector's TimeResolution, which
 * becomes the AggregationPeriod or window step of what it reports, and a missing row yields an
 * empty result rather than an error. Posting actions pass the request and the injected service
 * straight to Common.
 */
using Calrara.Server.Controllers;
using Calrara.Server.Controllers.V3;
using Calrara.Server.Controllers.V1;
using Status = Calrara.Server.Controllers.V3.Status;
using Common = Calrara.Server.Controllers.V3.Common;
using AlarmCollection = OmniaServer.DataLayer.V4.Alarms.AlarmCollection;
using Calrara.Server.Services;
using Calrara.Server.Services.Performance;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.ServiceProcess;
using System.Web.Http;


namespace Calrara.Controllers.V3
{
    /// <summary>
    /// Every call into the shared Common helpers passes the literal equipment type "detector",
    /// which is what ties these generic helpers to detectors. The GUID-based reads repeat the same
    /// guard: a non-empty GUID must map to an id other than -1.
    /// </summary>
    public class DetectorsController : ApiController
    {
        /// <summary>
        /// Host service supplied by the constructor. It is forwarded to Common.PostStatus,
        /// PostMeasurement and PostAlarms, and GetForecasts asks it for the running performance
        /// service.
        /// </summary>
        private OmniaWebAPIService _service = null;

        public DetectorsController(OmniaWebAPIService service)
        {
            _service = service;
        }


        #region Private members




        #endregion

        #region Public members


        /// <summary>
        /// GET:omnia/v3/detectors?token=...
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Detectors" })]
        [ActionName("index"), HttpGet, HttpHeader("Access-Control-Allow-Origin", "*")]
        public DetectorContainer GetData(string token)
        {
            // Uses the same generic helper as GetEquipment, but with the flag set to true, no id
            // argument and DetectorContainer as the result type, making it the list counterpart of
            // the single-detector read.
            return Calrara.Server.Controllers.V3.Common.GetEquipments<DetectorContainer>("detector", token, this.Url, true);
        }

        /// <summary>
        /// GET:omnia/v3/detectors/param1=value1&...&param3=value3?token=...
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Detectors" })]
        [ActionName("index"), HttpGet, HttpHeader("Access-Control-Allow-Origin", "*")]
        public Detector GetEquipment(System.Guid guid, string token)
        {
            // An empty GUID skips the lookup and falls through to the 404 below.
            if (System.Guid.Empty != guid)
            {
                // GetEquipmentID returns -1 when the GUID is not a known detector. Any other value
                // is passed on as the id that narrows the read to one equipment.
                int id = Calrara.Server.Controllers.V3.Common.GetEquipmentID(guid, "detector");
                if (id != -1)
                {
                    return Calrara.Server.Controllers.V3.Common.GetEquipments<Detector>("detector", token, this.Url, false, id);
                }
            }
            // Reached for an empty or unknown GUID. Throwing HttpResponseException makes Web API
            // answer 404 with no body, instead of serializing a null Detector.
            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// GET: omnia/v3/detectors/status?token=...
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Detectors" })]
        [ActionName("status"), HttpGet, HttpHeader("Access-Control-Allow-Origin", "*")]
        public List<Status> Status(string token)
        {
            // Status list for the detector type, built by Common from the type name alone.
            return Calrara.Server.Controllers.V3.Common.GetStatus("detector");
        }

        /// <summary>
        /// GET: omnia/v3/detectors/status?param1=value1&...&param3=value3&token=...
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Detectors" })]
        [ActionName("status"), HttpGet, HttpHeader("Access-Control-Allow-Origin", "*")]
        public Status Status(System.Guid guid, string token)
        {
            // Same guard as GetEquipment: an empty or unknown GUID ends in 404, and otherwise the
            // resolved id selects the single status returned.
            if (System.Guid.Empty != guid)
            {
                int id = Calrara.Server.Controllers.V3.Common.GetEquipmentID(guid, "detector");
                if (id != -1)
                {
                    return Calrara.Server.Controllers.V3.Common.GetStatus(id, "detector");
                }
            }
            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// POST: omnia/v3/detectors/status?token=...
        /// </summary>
        /// <param name="token"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Detectors" })]
        [ActionName("status"), HttpPost, HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostStatus(System.Guid guid, string token, [FromBody] Status status)
        {
            // Forwards to the shared status writer with the final flag true. PostDiagnosticStatus
            // calls the same method with false, so the two endpoints differ only in that argument.
            // Unlike the GET actions, no GUID check happens here before the call.
            return Calrara.Server.Controllers.V3.Common.PostStatus(status, guid, "detector", this.Request, _service, true);
        }

        /// <summary>
        /// GET: omnia/v3/detectors/supportedmeasures?guid=...&token=...
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Detectors" })]
        [HttpGet]
        public SupportedMeasuresContainer SupportedMeasures(System.Guid guid, string token)
        {
            // Measures are added in a fixed order: VOLUME, SPEED, OCCUPANCY, GAP, HEADWAY. Each is
            // added only when at least one stored row holds a non-NULL value above -1, and an
            // unknown GUID leaves the container empty.
            var supportedMeasuresContainer = new SupportedMeasuresContainer();
            var dbLink = new OmniaDatabaseLink();
            // Every query below is composed with string.Format, so the link runs them as plain
            // text commands.
            dbLink.CommandType = CommandType.Text;

            string sql = "";
            int timeResolution = 0;

            sql = string.Format("select TimeResolution from DETECTORS D inner join TM_DetectorParameters DP on D.DetectorID = DP.DetectorID  Where Guid = '{0}'", guid);
            using (DataTable dt = dbLink.ExecuteQuery(sql))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The cast requires an int column. The value is copied into AggregationPeriod
                    // on every measure this call adds, for example 300 on all five if the detector
                    // stores 300.
                    timeResolution = (int)dt.Rows[0]["TimeResolution"];
                    // first, check if we have volumes
                    sql = string.Format("select isnull(count(1), 0) as Counts from Detectors D inner join TM_DetectorMeasures DM on D.DetectorID = DM.DetectorID Where Guid = '{0}' and Vehicles is not null and Vehicles >-1", guid);
                    using (DataTable vdt = dbLink.ExecuteQuery(sql))
                    {
                        // An aggregate COUNT always yields exactly one row, so Rows[0] is read
                        // without a row-count check. Example: stored Vehicles values 12, NULL and
                        // -1 give Counts 1, so VOLUME is added.
                        if (vdt != null && (int)vdt.Rows[0]["Counts"] > 0)
                        {
                            supportedMeasuresContainer.Add(new SupportedMeasure()
                            {
                                AggregationPeriod = timeResolution,
                                MeasureType = "VOLUME",
                                UnitOfMeasure = "Veh/h"
                            });
                        }
                    }

                    // than check if we have speeds
                    sql = string.Format("select isnull(count(1), 0) as Speeds from Detectors D inner join TM_DetectorMeasures DM on D.DetectorID = DM.DetectorID Where Guid = '{0}' and Speed is not null and Speed >-1", guid);
                    // Same test as the volume check, on the Speed column of the same table. Speed
                    // is reported in Km/h.
                    using (DataTable sdt = dbLink.ExecuteQuery(sql))
                    {
                        if (sdt != null && (int)sdt.Rows[0]["Speeds"] > 0)
                        {
                            supportedMeasuresContainer.Add(new SupportedMeasure()
                            {
                                AggregationPeriod = timeResolution,
                                MeasureType = "SPEED",
                                UnitOfMeasure = "Km/h"
                            });
                        }
                    }

                    // then, check if measures occupancies
                    sql = string.Format("select isnull(count(1), 0) as Occupancies from Detectors D inner join TM_DetectorMeasures DM on D.DetectorID = DM.DetectorID Where Guid = '{0}' and Occupancy is not null and Occupancy >-1", guid);
                    // Same test as above, on the Occupancy column. Occupancy is reported in the
                    // "Per" unit.
                    using (DataTable odt = dbLink.ExecuteQuery(sql))
                    {
                        if (odt != null && (int)odt.Rows[0]["Occupancies"] > 0)
                        {
                            supportedMeasuresContainer.Add(new SupportedMeasure()
                            {
                                AggregationPeriod = timeResolution,
                                MeasureType = "OCCUPANCY",
                                UnitOfMeasure = "Per"
                            });
                        }
                    }

                    // last, check if measures gaps
                    sql = string.Format("select isnull(count(1), 0) as Gaps from Detectors D inner join TM_DetectorAVCMeasures DM on D.DetectorID = DM.DetectorID Where Guid = '{0}' and Gap is not null and Gap >-1", guid);
                    // Gap and headway are counted in the AVC measures table rather than
                    // TM_DetectorMeasures, so a detector can report them without any of the three
                    // basic measures.
                    using (DataTable gdt = dbLink.ExecuteQuery(sql))
                    {
                        if (gdt != null && (int)gdt.Rows[0]["Gaps"] > 0)
                        {
                            supportedMeasuresContainer.Add(new SupportedMeasure()
                            {
                                AggregationPeriod = timeResolution,
                                MeasureType = "GAP",
                                UnitOfMeasure = "Sec"
                            });
                        }
                    }

                    // Headway check with the same shape as the gap check, on the same AVC table.
                    sql = string.Format("select isnull(count(1), 0) as Headways from Detectors D inner join TM_DetectorAVCMeasures DM on D.DetectorID = DM.DetectorID Where Guid = '{0}' and Headway is not null and Headway >-1", guid);
                    using (DataTable hdt = dbLink.ExecuteQuery(sql))
                    {
                        if (hdt != null && (int)hdt.Rows[0]["Headways"] > 0)
                        {
                            supportedMeasuresContainer.Add(new SupportedMeasure()
                            {
                                AggregationPeriod = timeResolution,
                                MeasureType = "HEADWAY",
                                UnitOfMeasure = "Sec"
                            });
                        }
                    }
                }
            }



            return supportedMeasuresContainer;
        }

        /// <summary>
        /// GET: omnia/v3/detectors/availableprofiles?guid=...
        /// </summary>
        /// <param name="guid"></param>        
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Detectors" })]
        [HttpGet]
        public AvailableProfilesContainer AvailableProfiles(System.Guid guid)
        {
            // Returns one AvailableProfile per day tag that has stored profile rows with a usable
            // value for volume, speed or occupancy. Each profile lists just the measures found for
            // that tag.
            var container = new AvailableProfilesContainer();
            var dbLink = new OmniaDatabaseLink();
            dbLink.CommandType = CommandType.Text;

            int timeResolution = 0;

            // Without a TimeResolution row, the container is returned empty and none of the
            // profile queries run.
            string sql = string.Format("select TimeResolution from DETECTORS D inner join TM_DetectorParameters DP on D.DetectorID = DP.DetectorID  Where Guid = '{0}'", guid);
            DataTable dt = dbLink.ExecuteQuery(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                timeResolution = (int)dt.Rows[0]["TimeResolution"];

                // first check the volumes
                sql = string.Format(@"
				select distinct DT.DayTypeID, DT.DayTag from Detectors D 
					inner join TM_DetectorProfiles DP on DP.DetectorID = D.DetectorID
					inner join TM_DayTypes DT on DT.DayTypeID = DP.DayTypeID
					where D.Guid = '{0}' and Vehicles is not null and Vehicles > -1", guid);
                // Used as a set of DayTag codes. The indexer assignment overwrites an existing
                // key, so a tag returned for several DayTypeIDs is kept once.
                Dictionary<string, string> volumeProfiles = new Dictionary<string, string>();
                DataTable voldt = dbLink.ExecuteQuery(sql);
                if (voldt != null)
                {
                    for (int rowIndex = 0; rowIndex < voldt.Rows.Count; rowIndex++)
                    {
                        DataRow dr = voldt.Rows[rowIndex];
                        // The cast requires DayTag to be a non-null string. A DBNull value would
                        // throw InvalidCastException.
                        string profileCode = (string)dr["DayTag"];
                        volumeProfiles[profileCode] = profileCode;
                    }
                }

                // than check the speed
                sql = string.Format(@"
				select distinct DT.DayTypeID, DT.DayTag from Detectors D 
					inner join TM_DetectorProfiles DP on DP.DetectorID = D.DetectorID
					inner join TM_DayTypes DT on DT.DayTypeID = DP.DayTypeID
					where D.Guid = '{0}' and Speed is not null and Speed > -1", guid);
                Dictionary<string, string> speedProfiles = new Dictionary<string, string>();
                DataTable spdt = dbLink.ExecuteQuery(sql);
                if (spdt != null)
                {
                    for (int rowIndex = 0; rowIndex < spdt.Rows.Count; rowIndex++)
                    {
                        DataRow dr = spdt.Rows[rowIndex];
                        string profileCode = (string)dr["DayTag"];
                        speedProfiles[profileCode] = profileCode;
                    }
                }
                
                // finally, check the occupancies
                sql = string.Format(@"
				select distinct DT.DayTypeID, DT.DayTag from Detectors D 
					inner join TM_DetectorProfiles DP on DP.DetectorID = D.DetectorID
					inner join TM_DayTypes DT on DT.DayTypeID = DP.DayTypeID
					where D.Guid = '{0}' and Occupancy is not null and Occupancy > -1", guid);
                Dictionary<string, string> occProfiles = new Dictionary<string, string>();
                DataTable ocdt = dbLink.ExecuteQuery(sql);
                if (ocdt != null)
                {
                    for (int rowIndex = 0; rowIndex < ocdt.Rows.Count; rowIndex++)
                    {
                        DataRow dr = ocdt.Rows[rowIndex];
                        string profileCode = (string)dr["DayTag"];
                        occProfiles[profileCode] = profileCode;
                    }
                }

                // Concat followed by GroupBy on Key and First keeps one entry per tag, giving the
                // union of the three sets. Key and value are identical, so which duplicate
                // survives does not matter. Example: volume {WD, SA}, speed {WD} and occupancy
                // {HO} give {WD, SA, HO}.
                Dictionary<string, string> allProfiles = volumeProfiles.Concat(speedProfiles).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                allProfiles = allProfiles.Concat(occProfiles).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);

                foreach (string code in allProfiles.Keys)
                {
                    // Every returned profile carries the description NewProfiler gives for its
                    // code.
                    string desc = NewProfiler.GetProfileDescription(code);
                    var avlProfile = new AvailableProfile()
                    {
                        ProfileCode = code,
                        ProfileDescription = desc
                    };

                    // Membership in each per-measure set decides which measures a profile lists.
                    // Continuing the example, WD gets VOLUME and SPEED, SA only VOLUME, and HO
                    // only OCCUPANCY, all with the same TimeResolution.
                    if (volumeProfiles.ContainsKey(code))
                    {
                        avlProfile.SupportedMeasures.Add(new SupportedMeasure()
                        {
                            MeasureType = "VOLUME",
                            UnitOfMeasure = "Veh/h",
                            AggregationPeriod = timeResolution
                        });
                    }

                    if (speedProfiles.ContainsKey(code))
                    {
                        avlProfile.SupportedMeasures.Add(new SupportedMeasure()
                        {
                            MeasureType = "SPEED",
                            UnitOfMeasure = "Km/h",
                            AggregationPeriod = timeResolution
                        });
                    }

                    if (occProfiles.ContainsKey(code))
                    {
                        avlProfile.SupportedMeasures.Add(new SupportedMeasure()
                        {
                            MeasureType = "OCCUPANCY",
                            UnitOfMeasure = "Per",
                            AggregationPeriod = timeResolution
                        });
                    }

                    container.Add(avlProfile);
                }
            }

            return container;
        }

        /// <summary>
        /// GET:omnia/v3/detectors/measures?guid=...&fromDate=...&toDate=...&token=...
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="token"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Detectors" })]
        [ActionName("measures"), HttpGet, HttpHeader("Access-Control-Allow-Origin", "*")]
        public Measurement GetMeasurement(System.Guid guid, string token, System.DateTime fromDate, System.DateTime toDate)
        {
            if (System.Guid.Empty != guid)
            {
                int id = Calrara.Server.Controllers.V3.Common.GetEquipmentID(guid, "detector");
                if (id != -1)
                {
                    // Both the GUID and the resolved id are handed to Common, together with the
                    // caller's date range unchanged.
                    return Calrara.Server.Controllers.V3.Common.GetMeasurement(guid, "detector", fromDate, toDate, id);
                }
            }

            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// GET: omnia/v3/detectors/profiles?guid=...&fromTime=...&toTime=...&profileCode=..
        /// </summary>        
        /// <param name="guid"></param>
        /// <param name="fromTime"></param>
        /// <param name="toTime"></param>
        /// <param name="profileCode"></param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Detectors" })]
        [ActionName("profiles"), HttpGet]
        public ProfilesContainer GetProfiles(System.Guid guid, System.TimeSpan fromTime, System.TimeSpan toTime, string profileCode = null)
        {
            // Returns a container holding exactly one profile. It carries the stored measures for
            // the requested or computed day tag whose step codes fall between fromTime and toTime.
            var container = new ProfilesContainer();
            var dbLink = new OmniaDatabaseLink();
            dbLink.CommandType = CommandType.Text;

            // With no profile code, the day type is computed for today's date at fromTime's hours,
            // minutes and seconds. Any day part of fromTime is dropped, so 1.02:30:00 queries
            // today at 02:30:00.
            if (string.IsNullOrEmpty(profileCode))
            {
                int dayTypeId = 0;
                string dayTypeTag = string.Empty;
                DateTime queryDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, fromTime.Hours, fromTime.Minutes, fromTime.Seconds);
                NewProfiler.ComputeDayTypeId(queryDate, out dayTypeId, out dayTypeTag);
                profileCode = dayTypeTag;
            }

            // Reached when the caller gave no code and ComputeDayTypeId produced no tag either.
            if (string.IsNullOrEmpty(profileCode))
            {
                var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(resp);
            }

            // The profile is built and described before the database is read. A detector without a
            // TimeResolution row therefore still yields one profile with no measures.
            var profile = new Profile();
            profile.ProfileCode = profileCode;
            profile.ProfileDescription = NewProfiler.GetProfileDescription(profileCode);

            int timeResolution = 0;            
            string sql = string.Format("select TimeResolution from DETECTORS D inner join TM_DetectorParameters DP on D.DetectorID = DP.DetectorID  Where Guid = '{0}'", guid);
            using (DataTable dt = dbLink.ExecuteQuery(sql))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    timeResolution = (int)dt.Rows[0]["TimeResolution"];
                    // Both bounds are turned into step codes at the detector's own resolution, and
                    // the SQL range below includes both ends.
                    int stepFrom = NewProfiler.GetStepCode(fromTime, timeResolution);
                    int stepTo = NewProfiler.GetStepCode(toTime, timeResolution);

                    // Single quotes in the tag are doubled so the tag stays inside its SQL string
                    // literal. Rows come back by ascending step_code, so measures follow
                    // time-of-day order.
                    sql = string.Format(@"select Timestamp, Vehicles As Count, Speed, Occupancy, step_code from Detectors D 
						inner join TM_DetectorProfiles DP on DP.DetectorID = D.DetectorID
						inner join TM_DayTypes DT on DT.DayTypeID = DP.DayTypeID
						where D.Guid = '{0}' and DT.DayTag = '{1}' and step_code>={2} and step_code<={3} order by step_code asc", guid, profileCode.Replace("'", "''"), stepFrom, stepTo);

                    using (DataTable pdt = dbLink.ExecuteQuery(sql))
                    {
                        if (pdt != null)
                        {
                            foreach (DataRow dr in pdt.Rows)
                            {
                                var measure = new Measure();
                                if (dr["step_code"] != DBNull.Value)
                                {
                                    // The step code is turned back into a time of day and rendered
                                    // as a UTC string from local time. A NULL step_code leaves
                                    // MeasureTimeUTC unset.
                                    TimeSpan ts = NewProfiler.GetTimeSpan(Convert.ToInt32(dr["step_code"]));
                                    measure.MeasureTimeUTC = Common.ConvertTimeSpanToUTCString(ts, DateTimeKind.Local);
                                }

                                measure.Data = new List<Datum>();
                                // Each of the three columns adds a Datum only when it is not NULL,
                                // so a measure may carry zero to three entries. Convert.ToInt32
                                // rounds fractional values to the nearest integer, ties to even:
                                // 47.5 becomes 48 and 46.5 becomes 46.
                                if (dr["Count"] != DBNull.Value)
                                {
                                    Datum d = new Datum();
                                    d.Key = "VOLUME";
                                    d.Value = Convert.ToInt32(dr["Count"]).ToString();
                                    measure.Data.Add(d);
                                }
                                if (dr["Speed"] != DBNull.Value)
                                {
                                    Datum d = new Datum();
                                    d.Key = "SPEED";
                                    d.Value = Convert.ToInt32(dr["Speed"]).ToString();
                                    measure.Data.Add(d);
                                }
                                if (dr["Occupancy"] != DBNull.Value)
                                {
                                    Datum d = new Datum();
                                    d.Key = "OCCUPANCY";
                                    d.Value = Convert.ToInt32(dr["Occupancy"]).ToString();
                                    measure.Data.Add(d);
                                }

                                profile.Measures.Add(measure);
                            }
                        }
                    }
                }
            }

            container.Add(profile);
            return container;
        }

        /// <summary>
        /// GET: omnia/v3/detectors/forecasts?guid=...&numForecasts=...
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="numForecasts"></param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Detectors" })]
        [ActionName("forecasts"), HttpGet]
        public ProfilesContainer GetForecasts(System.Guid guid, int numForecasts)
        {
            // Returns one profile for the current day type, holding stored predictions from now up
            // to numForecasts steps ahead. There is one Measure per predicted timestamp.
            var container = new ProfilesContainer();
            var dbLink = new OmniaDatabaseLink();
            dbLink.CommandType = CommandType.Text;

            // A negative count is refused with 404. Zero passes and makes from equal to to, so the
            // time window is empty and the profile has no measures.
            if (numForecasts < 0)
            {
                var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(resp);
            }

            // The code starts empty, so the branch below always runs and the profile is the day
            // type of the current moment.
            string profileCode = string.Empty;
            if (string.IsNullOrEmpty(profileCode))
            {
                int dayTypeId = 0;
                string dayTypeTag = string.Empty;
                NewProfiler.ComputeDayTypeId(DateTime.Now, out dayTypeId, out dayTypeTag);
                profileCode = dayTypeTag;
            }

            // Reached only when ComputeDayTypeId yields no tag for the current moment.
            if (string.IsNullOrEmpty(profileCode))
            {
                var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(resp);
            }

            var profile = new Profile();
            profile.ProfileCode = profileCode;
            profile.ProfileDescription = NewProfiler.GetProfileDescription(profileCode);

            int timeResolution = 0;           

            string sql = string.Format("select TimeResolution from DETECTORS D inner join TM_DetectorParameters DP on D.DetectorID = DP.DetectorID  Where Guid = '{0}'", guid);
            using (DataTable dt = dbLink.ExecuteQuery(sql))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    timeResolution = (int)dt.Rows[0]["TimeResolution"];

                    // The window step becomes the larger of TimeResolution and the Profiler job
                    // interval. This happens only when the performance service is found, is
                    // running and has that job; otherwise TimeResolution alone is used.
                    OmniaPerformanceService perfsrv = _service.FindKnownService(typeof(OmniaPerformanceService)) as OmniaPerformanceService;
                    if (perfsrv != null && perfsrv.Status == ServiceControllerStatus.Running)
                    {
                        OmniaPerformanceJob job = perfsrv.FindJob("Profiler");
                        if (job != null)
                        {
                            timeResolution = Math.Max(timeResolution, job.Interval);
                        }
                    }

                    DateTime from = DateTime.Now;
                    // Example: TimeResolution 300, job interval 900 and numForecasts 4 give 900 ×
                    // 4 = 3600 seconds, so predictions for the next hour are read.
                    DateTime to = from.AddSeconds(timeResolution * numForecasts);

                    Dictionary<DateTime, Measure> forecastMap = new Dictionary<DateTime, Measure>();
                    // The "s" format writes both bounds as yyyy-MM-ddTHH:mm:ss without an offset.
                    // The lower bound is exclusive and the upper inclusive, so a prediction
                    // stamped exactly now is left out.
                    sql = string.Format(@"SELECT Timestamp, Measure, ProfileId
						FROM TM_DetectorProfilePredictions P
						inner join Detectors D on D.DetectorID = P.DetectorID
						WHERE D.GUID = '{0}' AND P.Measure IS NOT NULL AND P.Timestamp > '{1}' AND P.Timestamp <= '{2}'
						ORDER BY P.ProfileId, P.Timestamp", guid, from.ToString("s"), to.ToString("s"));

                    using (DataTable pdt = dbLink.ExecuteQuery(sql))
                    {
                        if (pdt != null)
                        {
                            foreach (DataRow dr in pdt.Rows)
                            {
                                DateTime ts = DateTime.MinValue;
                                if (dr["Timestamp"] != DBNull.Value)
                                {
                                    ts = Convert.ToDateTime(dr["Timestamp"]);
                                }

                                // A row with a NULL Timestamp keeps MinValue and is skipped before
                                // any Measure is created for it.
                                if (ts == DateTime.MinValue)
                                {
                                    continue;
                                }

                                // Predictions for different measures share one Measure per
                                // timestamp. Volume, speed and occupancy rows at the same instant
                                // end up as Data entries of a single Measure.
                                if (!forecastMap.ContainsKey(ts))
                                {
                                    Measure measure = new Measure();
                                    measure.MeasureTimeUTC = Common.ConvertDateTimeToUTCString(ts);
                                    measure.Data = new List<Datum>();
                                    forecastMap.Add(ts, measure);
                                }

                                Measure msr = forecastMap[ts];

                                // ProfileId holds the measure kind as a ParameterTypes value.
                                // Measure is converted with Convert.ToInt32, so a fractional
                                // prediction is rounded the same way as in GetProfiles.
                                ProfilerParameters.ParameterTypes pt = (ProfilerParameters.ParameterTypes)Convert.ToInt32(dr["ProfileId"]);
                                int meas = Convert.ToInt32(dr["Measure"]);

                                Datum d = new Datum();
                                switch (pt)
                                {
                                    case ProfilerParameters.ParameterTypes.Vehicles:
                                        d.Key = "VOLUME";
                                        d.Value = meas.ToString();
                                        break;
                                    case ProfilerParameters.ParameterTypes.Speed:
                                        d.Key = "SPEED";
                                        d.Value = meas.ToString();
                                        break;
                                    case ProfilerParameters.ParameterTypes.Occupancy:
                                        d.Key = "OCCUPANCY";
                                        d.Value = meas.ToString();
                                        break;
                                    // Other kinds skip only the Datum, because continue resumes
                                    // the foreach. The Measure for that timestamp was already
                                    // created, so it may be returned with empty Data.
                                    default:
                                        continue;
                                }

                                msr.Data.Add(d);
                            }
                        }
                    }

                    // Measures are taken from the map's values; their order is whatever the
                    // dictionary enumeration yields.
                    foreach (Measure m in forecastMap.Values)
                    {
                        profile.Measures.Add(m);
                    }
                }
            }

            container.Add(profile);
            return container;
        }

        /// <summary>
        /// POST:omnia/v3/detectors/measures?token=...
        /// </summary>
        /// <param name="token"></param>
        /// <param name="guid"></param>        
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Detectors" })]
        [ActionName("measures"), HttpPost, HttpHeader("Access-Control-Allow-Origin", "*")]
        public System.Net.Http.HttpResponseMessage PostMeasurement(string token, System.Guid guid, [FromBody] Measurement tdata)
        {
            // The body, GUID and request go to the shared measurement writer. No GUID check
            // happens here before the call.
            return Calrara.Server.Controllers.V3.Common.PostMeasurement(tdata, guid, "detector", this.Request, _service);
        }


        #endregion

        #region Obsolete calls

        /// <summary>
        /// GET: omnia/v3/detectors/supportedmeasures?token=...
        /// </summary>        
        /// <param name="token"></param>        
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Detectors" })]
        [ActionName("SupportedMeasures"), HttpGet]
        public SupportedMeasuresContainer SupportedMeasures(string token)
        {
            // Returns a fixed list for any caller: the three basic measures, each with aggregation
            // period 60. No query is executed and no detector is consulted.
            try
            {
                var supportedMeasuresContainer = new SupportedMeasuresContainer();
                var dbLink = new OmniaDatabaseLink();
                dbLink.CommandType = CommandType.Text;

                int aggregationPeriod = 60;
                supportedMeasuresContainer.Add(new SupportedMeasure()
                {
                    AggregationPeriod = aggregationPeriod,
                    MeasureType = "VOLUME",
                    UnitOfMeasure = "Veh/h"
                });
                supportedMeasuresContainer.Add(new SupportedMeasure()
                {
                    AggregationPeriod = aggregationPeriod,
                    MeasureType = "SPEED",
                    UnitOfMeasure = "Km/h"
                });
                supportedMeasuresContainer.Add(new SupportedMeasure()
                {
                    AggregationPeriod = aggregationPeriod,
                    MeasureType = "OCCUPANCY",
                    UnitOfMeasure = "Per"
                });

                return supportedMeasuresContainer;
            }
            catch (Exception)
            {
                // generic error
            }

            // Reached only if building the fixed list throws. The caller then gets an empty
            // container instead of an error response.
            return new SupportedMeasuresContainer();
        }
        
        /// <summary>
        /// POST: omnia/v3/detectors/alarms?token=...
        /// </summary>
        /// <param name="token"></param>
        /// <param name="alarms"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Detectors" })]
        [ActionName("alarms"), HttpPost, HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostAlarms(string token, System.Guid guid, [FromBody] AlarmCollection alarms)
        {
            // Alarms are forwarded with the GUID and request to the shared alarm writer. No GUID
            // check happens here.
            return Calrara.Server.Controllers.V3.Common.PostAlarms(alarms, guid, "detector", this.Request, _service);
        }
        
        #endregion


        /// <summary>
        /// POST: omnia/v3/detectors/diagnostic?guid=...
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Detectors" })]
        [ActionName("diagnostic"), HttpPost, HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostDiagnosticStatus(System.Guid guid, string token, [FromBody] Status status)
        {
            // Same shared writer as PostStatus, but with the final flag false. That argument is
            // the only difference between the diagnostic and status posts.
            return Calrara.Server.Controllers.V3.Common.PostStatus(status, guid, "detector", this.Request, _service, false);
        }
    }
}
