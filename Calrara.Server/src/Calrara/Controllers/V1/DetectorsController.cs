using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Calrara.Server.Services;
using Calrara.Server.Services.Performance;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Calrara.Server.Controllers;
using Calrara.Server.Controllers.V1;
using Swashbuckle.Swagger.Annotations;

namespace Calrara.Controllers.V1 {
    /// <summary>
    /// Sample controller handling detector equipments
    /// </summary>
    public class DetectorsController : ApiController
    {
        /// <summary>
        /// Used for the performance service lookup in forecasts and passed on when measurements and
        /// status are posted.
        /// </summary>
        private OmniaWebAPIService m_service;

        /// <summary>
        /// Create controller and obtain reference to Omnia WebAPI service info
        /// </summary>
        /// <param name="service"><see cref="OmniaWebAPIService"/> reference</param>
        public DetectorsController(OmniaWebAPIService service)
        {
			m_service = service;
		}

        /// <summary>
        /// Returns collection of all available detector equipments for the session specified by given token
        /// </summary>
        [ActionName("index"), HttpHeader("Access-Control-Allow-Origin", "*"), HttpGet]
        public DetectorContainer GetData(string token)
        {
            return Common.GetEquipments<DetectorContainer>("detector", token, Url);
        }

		/// <summary>
		/// Returns indexed detector equipment for session specified by given token
		/// </summary>
		[ActionName("index"), HttpHeader("Access-Control-Allow-Origin", "*"), HttpGet]
        public Detector GetEquipment(Guid guid, string token)
        {            
            // An empty guid is rejected with 404 before any lookup.
            if (System.Guid.Empty != guid)
            {
                int index = Common.GetEquipmentID(guid, "detector");
                // An id of -1 is treated as an unknown detector and ends in 404.
                if (index != -1)
                {
                    return Common.GetEquipments<Detector>("detector", token, Url, false, index);
                }                
            }
            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);

        }


        [ActionName("status"), HttpPost, HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostStatus(Guid guid, string token, Status status)
        {                  
             return Common.PostStatus(status, guid, "detector", Request, m_service, true);                
        }

        /// <summary>
        /// Returns set of measures supported by given detector
        /// </summary>
        /// <param name="guid">GUID of detector</param>
        [HttpGet]
        public SupportedMeasuresContainer SupportedMeasures(Guid guid, string token)
        {
            SupportedMeasuresContainer s = new SupportedMeasuresContainer();
            OmniaDatabaseLink OmniaDb = new OmniaDatabaseLink();
            OmniaDb.CommandType = System.Data.CommandType.Text;
            string cmd = "";
            int ag = 0;
            cmd = string.Format("select TimeResolution from DETECTORS D inner join TM_DetectorParameters DP on D.DetectorID = DP.DetectorID  Where Guid = '{0}'", guid);
            using (DataTable table = OmniaDb.ExecuteQuery(cmd))
            {
                // A guid with no parameters row yields an empty container rather than a 404.
                if (table != null && table.Rows.Count > 0)
                {
                    // The cast requires TimeResolution to be a non-null int; a DBNull value throws
                    // InvalidCastException. Every measure listed below shares this one period.
                    ag = (int)table.Rows[0]["TimeResolution"];
                    cmd = string.Format("select isnull(count(1), 0) as Counts from Detectors D inner join TM_DetectorMeasures DM on D.DetectorID = DM.DetectorID Where Guid = '{0}' and Vehicles is not null and Vehicles >-1", guid);
                    using (DataTable table1 = OmniaDb.ExecuteQuery(cmd))
                    {
                        // count(1) without GROUP BY always returns exactly one row, so Rows[0]
                        // exists whenever the query succeeds. A measure is listed only if at least
                        // one stored value is non-null and above -1; negative values count as
                        // absent.
                        if (table1 != null && (int)(table1.Rows[0]["Counts"]) > 0)
                            s.Add(new SupportedMeasure { AggregationPeriod = ag, MeasureType = "VOLUME", UnitOfMeasure = "Veh/h" });
                    }
                    cmd = string.Format("select isnull(count(1), 0) as Speeds from Detectors D inner join TM_DetectorMeasures DM on D.DetectorID = DM.DetectorID Where Guid = '{0}' and Speed is not null and Speed >-1", guid);
                    using (DataTable table2 = OmniaDb.ExecuteQuery(cmd))
                    {
                        if (table2 != null && (int)(table2.Rows[0]["Speeds"]) > 0)
                            s.Add(new SupportedMeasure { AggregationPeriod = ag, MeasureType = "SPEED", UnitOfMeasure = "Km/h" });
                    }
                    cmd = string.Format("select isnull(count(1), 0) as Occupancies from Detectors D inner join TM_DetectorMeasures DM on D.DetectorID = DM.DetectorID Where Guid = '{0}' and Occupancy is not null and Occupancy >-1", guid);
                    using (DataTable table3 = OmniaDb.ExecuteQuery(cmd))
                    {
                        if (table3 != null && (int)(table3.Rows[0]["Occupancies"]) > 0)
                            s.Add(new SupportedMeasure { AggregationPeriod = ag, MeasureType = "OCCUPANCY", UnitOfMeasure = "Per" });
                    }

                    // now add avc measures, if available
                    cmd = string.Format("select isnull(count(1), 0) as Gaps from Detectors D inner join TM_DetectorAVCMeasures DM on D.DetectorID = DM.DetectorID Where Guid = '{0}' and Gap is not null and Gap >-1", guid);
                    // Gap and headway are read from the AVC table but still report the period
                    // taken from TM_DetectorParameters.
                    using (DataTable table4 = OmniaDb.ExecuteQuery(cmd))
                    {
                        if (table4 != null && (int)(table4.Rows[0]["Gaps"]) > 0)
                            s.Add(new SupportedMeasure { AggregationPeriod = ag, MeasureType = "GAP", UnitOfMeasure = "Sec" });
                    }
                    cmd = string.Format("select isnull(count(1), 0) as Headways from Detectors D inner join TM_DetectorAVCMeasures DM on D.DetectorID = DM.DetectorID Where Guid = '{0}' and Headway is not null and Headway >-1", guid);
                    using (DataTable table5 = OmniaDb.ExecuteQuery(cmd))
                    {
                        if (table5 != null && (int)(table5.Rows[0]["Headways"]) > 0)
                            s.Add(new SupportedMeasure { AggregationPeriod = ag, MeasureType = "HEADWAY", UnitOfMeasure = "Sec" });
                    }
                }
            }

            return s;
        }

        /// <summary>
        /// Returns set of profiles for detector along with supported data from each profile
        /// </summary>
        /// <param name="guid">GUID of detector</param>
        [HttpGet]
        public AvailableProfilesContainer AvailableProfiles(Guid guid)
        {
            // start with empty set of profiles
            AvailableProfilesContainer p = new AvailableProfilesContainer();
            OmniaDatabaseLink OmniaDb = new OmniaDatabaseLink();
            OmniaDb.CommandType = System.Data.CommandType.Text;
            string cmd = "";
            // get time resolution
            int ag = 0;
            cmd = string.Format("select TimeResolution from DETECTORS D inner join TM_DetectorParameters DP on D.DetectorID = DP.DetectorID  Where Guid = '{0}'", guid);
            DataTable table = OmniaDb.ExecuteQuery(cmd);
            // A detector without a parameters row yields an empty set of profiles.
            if (table != null && table.Rows.Count > 0)
            {
                ag = (int)table.Rows[0]["TimeResolution"];
                // now find out how many profiles are supported
                // step 1 - get all volumes
                cmd = string.Format(@"
				select distinct DT.DayTypeID, DT.DayTag from Detectors D 
					inner join TM_DetectorProfiles DP on DP.DetectorID = D.DetectorID
					inner join TM_DayTypes DT on DT.DayTypeID = DP.DayTypeID
					where D.Guid = '{0}' and Vehicles is not null and Vehicles > -1", guid);
                // Each dictionary maps a day tag to itself and acts as the set of tags that have
                // at least one valid value for that measure.
                Dictionary<string, string> d1 = new Dictionary<string, string>();
                DataTable tab1 = OmniaDb.ExecuteQuery(cmd);
                if (tab1 != null)
                {
                    for (int i = 0; i < tab1.Rows.Count; i++)
                    {
                        DataRow r = tab1.Rows[i];
                        // DayTag is cast directly, so a null tag throws InvalidCastException.
                        // Several DayTypeIDs sharing one tag collapse into a single entry.
                        string s = (string)r["DayTag"];
                        d1[s] = s;
                    }
                }
                // step 2 - get all speeds
                cmd = string.Format(@"
				select distinct DT.DayTypeID, DT.DayTag from Detectors D 
					inner join TM_DetectorProfiles DP on DP.DetectorID = D.DetectorID
					inner join TM_DayTypes DT on DT.DayTypeID = DP.DayTypeID
					where D.Guid = '{0}' and Speed is not null and Speed > -1", guid);
                Dictionary<string, string> d2 = new Dictionary<string, string>();
                DataTable tab2 = OmniaDb.ExecuteQuery(cmd);
                if (tab2 != null)
                {
                    for (int i = 0; i < tab2.Rows.Count; i++)
                    {
                        DataRow r = tab2.Rows[i];
                        string s = (string)r["DayTag"];
                        d2[s] = s;
                    }
                }
                // step 3 - get all occupancies
                cmd = string.Format(@"
				select distinct DT.DayTypeID, DT.DayTag from Detectors D 
					inner join TM_DetectorProfiles DP on DP.DetectorID = D.DetectorID
					inner join TM_DayTypes DT on DT.DayTypeID = DP.DayTypeID
					where D.Guid = '{0}' and Occupancy is not null and Occupancy > -1", guid);
                Dictionary<string, string> d3 = new Dictionary<string, string>();
                DataTable tab3 = OmniaDb.ExecuteQuery(cmd);
                if (tab3 != null)
                {
                    for (int i = 0; i < tab3.Rows.Count; i++)
                    {
                        DataRow r = tab3.Rows[i];
                        string s = (string)r["DayTag"];
                        d3[s] = s;
                    }
                }
                // These two steps form the union of tags over all three measures. Because each key
                // equals its value, First() only drops duplicates; {WD, SAT}, {WD} and {SUN} give
                // WD, SAT, SUN.
                Dictionary<string, string> all = d1.Concat(d2).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                all = all.Concat(d3).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                // now compose set of profiles
                foreach (string c in all.Keys)
                {
                    // start profile and obtain information about it
                    string profile_descr = NewProfiler.GetProfileDescription(c);
                    AvailableProfile ap = new AvailableProfile { ProfileCode = c, ProfileDescription = profile_descr };
                    // A profile lists only the measures that have a valid value for its tag, so
                    // profiles for the same detector can differ in what they support.
                    if (d1.ContainsKey(c))
                        ap.SupportedMeasures.Add(new SupportedMeasure { MeasureType = "VOLUME", UnitOfMeasure="Veh/h", AggregationPeriod = ag });
                    if (d2.ContainsKey(c))
                        ap.SupportedMeasures.Add(new SupportedMeasure { MeasureType = "SPEED", UnitOfMeasure = "Km/h", AggregationPeriod = ag });
                    if (d3.ContainsKey(c))
                        ap.SupportedMeasures.Add(new SupportedMeasure { MeasureType = "OCCUPANCY", UnitOfMeasure = "Per", AggregationPeriod = ag });
                    // add it to set of profiles
                    p.Add(ap);
                }
            }
            return p;

        }

        /// <summary>
        /// Returns data from detector(s) based on supplied GUID of given equipment, and
        /// and also with time period specified in arguments by UTC dates
        /// </summary>
        /// <param name="guid">GUID of equipment of which you want to obtain readings from</param>
        /// <param name="fromDate">Lower time boundary for filtering request in UTC format</param>
        /// <param name="toDate">Upper time boundary for filtering request in UTC format</param>
        [ActionName("measures"), HttpGet, HttpHeader("Access-Control-Allow-Origin", "*")]
        public Measurement GetMeasurement(Guid guid, string token, DateTime fromDate, DateTime toDate)
        {
            // Same guid check and 404 path as in GetEquipment.
            if (System.Guid.Empty != guid)
            {
                int index = Common.GetEquipmentID(guid, "detector");
                if (index != -1)
                {
                    return Common.GetMeasurement(guid, "detector", fromDate, toDate, index);                    
                }
            }
            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// Returns historical profile data from detector(s) of given equipment
        /// </summary>
        /// <param name="guid">GUID of equipment of which you want to obtain readings from</param>
        /// <param name="fromTime">Lower time boundary for filtering request</param>
        /// <param name="toTime">Upper time boundary for filtering request</param>
        [ActionName("profiles"), HttpGet]
        public ProfilesContainer GetProfiles(Guid guid, TimeSpan fromTime, TimeSpan toTime, string profileCode = null)
        {
            // Ready our object of measures to report out
            var measureContainer = new ProfilesContainer();
            OmniaDatabaseLink OmniaDb = new OmniaDatabaseLink();
            OmniaDb.CommandType = System.Data.CommandType.Text;
          
            // check if provided day type is empty, if so initialize it now from current time
            if (string.IsNullOrEmpty(profileCode))
            {
                int di = 0;
                string ds = string.Empty;
                // The day type comes from today's date combined with the clock time of fromTime,
                // not from a caller-supplied date. The same request can therefore resolve to
                // different profiles on different days.
                DateTime queryDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                              fromTime.Hours, fromTime.Minutes, fromTime.Seconds);
                NewProfiler.ComputeDayTypeId(queryDate, out di, out ds);
                profileCode = ds;
            }
           // No measurements found under given params
            if (string.IsNullOrEmpty(profileCode))
            {
                // Reached only when neither the caller nor ComputeDayTypeId supplied a day tag.
                var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(resp);
            }
            // now obtain profile information
            Profile profile = new Profile();
            profile.ProfileCode = profileCode;
            profile.ProfileDescription = NewProfiler.GetProfileDescription(profileCode);

            // now obtain values stored for detector
            int agperiod = 0;
            string resolutionQuery = string.Format("select TimeResolution from DETECTORS D inner join TM_DetectorParameters DP on D.DetectorID = DP.DetectorID  Where Guid = '{0}'", guid);
            using (DataTable table = OmniaDb.ExecuteQuery(resolutionQuery))
            {
                // Without a TimeResolution row the profile is still returned, holding a code and
                // description but no measures. An unknown detector does not produce a 404 here.
                if (table != null && table.Rows.Count > 0)
                {
                    agperiod = (int)table.Rows[0]["TimeResolution"];

                    // now convert time from and time to into profile steps
                    int step_from = NewProfiler.GetStepCode(fromTime, agperiod);
                    // Both step bounds are inclusive in the query. If fromTime maps to a later
                    // step than toTime, nothing matches and the profile has no measures.
                    int step_to = NewProfiler.GetStepCode(toTime, agperiod);

                    // now create command to read data based on supplied index
                    string pro_readreq = string.Format(@"select Timestamp, Vehicles As Count, Speed, Occupancy, step_code from Detectors D 
						inner join TM_DetectorProfiles DP on DP.DetectorID = D.DetectorID
						inner join TM_DayTypes DT on DT.DayTypeID = DP.DayTypeID
						where D.Guid = '{0}' and DT.DayTag = '{1}' and step_code>={2} and step_code<={3} order by step_code asc",
                        guid, profileCode.Replace("'", "''"), step_from, step_to);

                    // create DB reader and read data    
                    using (DataTable table2 = OmniaDb.ExecuteQuery(pro_readreq))
                    {
                        if (table2 != null)
                        {
                            foreach (DataRow row in table2.Rows)
                            {
                                // create measure
                                var measure = new Measure();

                                // set measure time to stored steps ts
                                if (row["step_code"] != DBNull.Value)
                                {
                                    // get timespan corresponding to step code
                                    TimeSpan ts = NewProfiler.GetTimeSpan(Convert.ToInt32(row["step_code"]));
                                    // The step code is turned back into a time of day, treated as
                                    // local, and reported as a UTC string. A row with a null
                                    // step_code gets no time at all.
                                    measure.MeasureTimeUTC = Common.ConvertTimeSpanToUTCString(ts, DateTimeKind.Local);
                                }

                                // init data
                                measure.Data = new List<Datum>();
                                // Each of the three values is added only when it is not null, so a
                                // measure can carry fewer than three data.
                                if (row["Count"] != DBNull.Value)
                                {
                                    var datum = new Datum();
                                    datum.Key = "VOLUME";
                                    datum.Value = Convert.ToInt32(row["Count"]).ToString();
                                    measure.Data.Add(datum);
                                }
                                if (row["Speed"] != DBNull.Value)
                                {
                                    var datum = new Datum();
                                    datum.Key = "SPEED";
                                    datum.Value = Convert.ToInt32(row["Speed"]).ToString();
                                    measure.Data.Add(datum);
                                }
                                if (row["Occupancy"] != DBNull.Value)
                                {
                                    var datum = new Datum();
                                    datum.Key = "OCCUPANCY";
                                    datum.Value = Convert.ToInt32(row["Occupancy"]).ToString();
                                    measure.Data.Add(datum);
                                }
                                // add measure to container
                                profile.Measures.Add(measure);
                            }
                        }
                    }

                }
            }            
            // The container always holds exactly one profile.
            measureContainer.Add(profile);
            return measureContainer;           
        }

        /// <summary>
        /// Returns forecast profile data from detector(s) of given equipment
        /// </summary>
        /// <param name="guid">GUID of equipment of which you want to obtain readings from</param>
        /// <param name="numForecasts">Number of forecast steps to return</param>
        [ActionName("forecasts"), HttpGet]
        public ProfilesContainer GetForecasts(Guid guid, int numForecasts)
        {
            // Ready our object of measures to report out
            var measureContainer = new ProfilesContainer();

            // verify number of forecasts is not negative
            if (numForecasts < 0)
            {
                // A negative count is answered with 404.
                var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(resp);
            }

            // Find out current day type id and set profile
            string currentProfileCode = string.Empty;

            // determine type of day
            if (string.IsNullOrEmpty(currentProfileCode))
            {
                int di = 0;
                string ds = string.Empty;
                NewProfiler.ComputeDayTypeId(DateTime.Now, out di, out ds);
                currentProfileCode = ds;
            }

            // No measurements found under given params
            if (string.IsNullOrEmpty(currentProfileCode))
            {
                // When no day tag can be derived for the current time, answer 404 rather than
                // return a profile without a code.
                var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(resp);
            }

            // create profile for current day type
            Profile profile = new Profile();
            profile.ProfileCode = currentProfileCode;
            profile.ProfileDescription = NewProfiler.GetProfileDescription(currentProfileCode);

            // get time resolution
            OmniaDatabaseLink OmniaDb = new OmniaDatabaseLink();
            OmniaDb.CommandType = System.Data.CommandType.Text;
            // now obtain values stored for detector
            int agperiod = 0;
            string resolutionQuery = string.Format("select TimeResolution from DETECTORS D inner join TM_DetectorParameters DP on D.DetectorID = DP.DetectorID  Where Guid = '{0}'", guid);
            using (DataTable table = OmniaDb.ExecuteQuery(resolutionQuery))
            {
                if (table != null && table.Rows.Count > 0)
                {
                    // Without a TimeResolution row no predictions are read, and the profile goes
                    // out with only its code and description.
                    agperiod = (int)table.Rows[0]["TimeResolution"];

                    // find out on which service job of profiler service are we dependant
                    OmniaPerformanceService service = m_service.FindKnownService(typeof(OmniaPerformanceService)) as OmniaPerformanceService;
                    if (service != null && service.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                    {
                        OmniaPerformanceJob job = service.FindJob("Profiler");
                        if (job != null)
                        {
                            // The step is the coarser of the detector's own resolution and the
                            // Profiler job interval. For example, a 60 s resolution with a 300 s
                            // job gives 300 s per forecast step. The job is only consulted while
                            // the performance service is found and running; otherwise the detector
                            // resolution alone sets the step.
                            agperiod = Math.Max(agperiod, job.Interval);
                        }
                    }
                    // determine start and end dates
                    DateTime tsbegin = DateTime.Now;
                    // The window spans numForecasts steps of agperiod seconds from now. For
                    // example, agperiod 300 and numForecasts 4 give now plus 1200 s, which is
                    // twenty minutes. With numForecasts 0 the begin and end are equal, so the
                    // strict lower bound in the query matches no rows and the profile comes back
                    // with no measures.
                    DateTime tsend = tsbegin.AddSeconds(agperiod * numForecasts);

                    // collect all predictions stored for this period, grouped by timestamp
                    Dictionary<DateTime, Measure> huge = new Dictionary<DateTime, Measure>();

                    // now create command to read data based on supplied index
                    string pro_readreq = string.Format(@"SELECT Timestamp, Measure, ProfileId
						FROM TM_DetectorProfilePredictions P
						inner join Detectors D on D.DetectorID = P.DetectorID
						WHERE D.GUID = '{0}' AND P.Measure IS NOT NULL AND P.Timestamp > '{1}' AND P.Timestamp <= '{2}'
						ORDER BY P.ProfileId, P.Timestamp", guid, tsbegin.ToString("s"), tsend.ToString("s"));


                    // create DB reader and read data    
                    using (DataTable table2 = OmniaDb.ExecuteQuery(pro_readreq))
                    {
                        // Both bounds are local wall-clock times from DateTime.Now, written in the
                        // sortable "s" format without an offset. Rows come back ordered by
                        // ProfileId, then Timestamp.
                        if (table2 != null)
                        {                            
                            // Each row holds one kind of value for one timestamp. Rows sharing a
                            // timestamp are merged into a single Measure in huge, so volume, speed
                            // and occupancy rows at the same time yield one Measure with three
                            // data.
                            foreach (DataRow row in table2.Rows)
                            {
                                // get time stamp
                                DateTime utc_measure = DateTime.MinValue;
                                if (row["Timestamp"] != DBNull.Value)
                                {
                                    utc_measure = Convert.ToDateTime(row["Timestamp"]);
                                }
                                // A null timestamp leaves the MinValue sentinel, and the row is
                                // dropped rather than grouped under MinValue.
                                if (utc_measure == DateTime.MinValue)
                                    continue;
                                // get or create huge measure
                                if (!huge.ContainsKey(utc_measure))
                                {
                                    // Only the first row for a timestamp creates its Measure;
                                    // later rows for that timestamp just append data.
                                    Measure m = new Measure();
                                    m.MeasureTimeUTC = Common.ConvertDateTimeToUTCString(utc_measure);
                                    m.Data = new List<Datum>();
                                    huge.Add(utc_measure, m);
                                }

                                // now obtain smaller measure for it...
                                Measure measure = huge[utc_measure];

                                // now extract type of profiler, timestamp and data out of it
                                ProfilerParameters.ParameterTypes ptype = (ProfilerParameters.ParameterTypes)Convert.ToInt32(row["ProfileId"]);
                                // The query excludes null measures. Convert.ToInt32 rounds a
                                // fractional value to the nearest integer, with ties going to the
                                // even one.
                                int val = Convert.ToInt32(row["Measure"]);

                                Datum datum = new Datum();
                                switch (ptype)
                                {
                                    case ProfilerParameters.ParameterTypes.Vehicles:
                                        datum.Key = "VOLUME";
                                        datum.Value = val.ToString();
                                        break;
                                    case ProfilerParameters.ParameterTypes.Speed:
                                        datum.Key = "SPEED";
                                        datum.Value = val.ToString();
                                        break;
                                    case ProfilerParameters.ParameterTypes.Occupancy:
                                        datum.Key = "OCCUPANCY";
                                        datum.Value = val.ToString();
                                        break;
                                    default:
                                        // An unknown ProfileId skips the row before the datum is
                                        // added, so no entry without a key reaches the output. The
                                        // Measure for that timestamp has already been created,
                                        // though, and may stay with no data.
                                        continue;

                                }
                                measure.Data.Add(datum);
                            }
                        }
                    }
                    // now add all data
                    foreach (Measure hm in huge.Values)
                    {
                        profile.Measures.Add(hm);
                    }

                }
            }                
                        
            // The container always holds exactly one profile, even when no prediction rows
            // matched.
            measureContainer.Add(profile);
            return measureContainer;            
        }



		/// <summary>
		/// Adds available measure(s) to given detector in <b>Request Uri</b>
		/// </summary>        
        [ActionName("measures"), HttpPost, HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostMeasurement(string token, Guid guid, Measurement tdata)
        {            
            return Common.PostMeasurement(tdata, guid, "detector", Request, m_service);
        }


        /// <summary>
        /// Returns set of measures supported by given Detectors (containing a list of detectors)
        /// </summary>
        [SwaggerOperation(null, Tags = new string[] { "Detectors" })]
        [ActionName("SupportedMeasures")]
        [HttpGet]
        public SupportedMeasuresContainer SupportedMeasures(string token)
        {
            try
            {                
                SupportedMeasuresContainer s = new SupportedMeasuresContainer();
                OmniaDatabaseLink OmniaDb = new OmniaDatabaseLink();
                OmniaDb.CommandType = System.Data.CommandType.Text;

                // This overload queries nothing. Every call reports the same three measures at a
                // fixed 60-second period, whatever detectors exist, and the catch returns an empty
                // container instead of an error.
                int ag = 60; // 60 seconds
                
                    s.Add(new SupportedMeasure { AggregationPeriod = ag, MeasureType = "VOLUME", UnitOfMeasure = "Veh/h" });
                    s.Add(new SupportedMeasure { AggregationPeriod = ag, MeasureType = "SPEED", UnitOfMeasure = "Km/h" });
                    s.Add(new SupportedMeasure { AggregationPeriod = ag, MeasureType = "OCCUPANCY", UnitOfMeasure = "Per" });
              

                return s;
            }
            catch (System.Exception)
            {
                // something died... :( Return empty set
                return new SupportedMeasuresContainer();
            }
        }         
    }
}
