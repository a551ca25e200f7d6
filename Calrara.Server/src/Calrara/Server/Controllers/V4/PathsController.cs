/*
 * Serves path data over HTTP: each action opens its own database link, runs a text query or stored
 * procedure, and maps the returned rows into path, measurement or profile model objects. GetData
 * builds a three-level tree (path, logical nodes, physical nodes) from one flat result set, and
 * the filtered endpoint applies dynamic LINQ filtering, sorting and paging to that tree in memory.
 * The measurement and profile reads build each timestamp from the row's date plus the time of day
 * given by its step code. SetMeasurement writes into a history table named after the current day,
 * inserting or updating the row for the current five-minute step.
 */
using Calrara.Server.Controllers;
using Calrara.Server.Models;
using Calrara.Server.Services;
using Calrara.Server.Services.Performance;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Web;
using System.Web.Http;

namespace Calrara.Server.Controllers.V4
{
    public class PathsController : ApiController
    {
        OmniaWebAPIService m_service;

        public PathsController(OmniaWebAPIService service)
        {
            m_service = service;
        }

        [SwaggerOperation(Tags = new[] { "Paths" })]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public PathContainer GetData(string token, Guid? guid = null, int? page = null, int? limit = null)
        {
            PathContainer container = new PathContainer();

            // The query runs as plain text against this link, while the server name passed as the
            // last procedure argument comes from a separate OmniaDatabaseLink.
            MisticDatabaseLink link = new MisticDatabaseLink();
            string serverName = new OmniaDatabaseLink().ServerName;
            link.CommandType = CommandType.Text;
            CultureInfo culture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = ".";

            // Each absent optional argument becomes the SQL literal NULL and a present GUID is
            // wrapped in single quotes, so guid=null, page=2, limit=10 produces "EXEC
            // GetNetworkPathData NULL,2,10, " followed by the server name.
            string guidValue = guid == null ? "NULL" : "'" + guid.ToString() + "'";
            string pageValue = page == null ? "NULL" : page.ToString();
            string limitValue = limit == null ? "NULL" : limit.ToString();
            string query = "EXEC GetNetworkPathData " + guidValue + "," + pageValue + "," + limitValue + ", " + serverName;
            using (DataTable dataTable = link.ExecuteQuery(query))
            {
                if (dataTable != null)
                {
                    // The inner loops advance i themselves, so each pass of this loop starts on
                    // the first row of a new path code; rows must come back grouped by Code and,
                    // within a code, by LogicalNodeGUID.
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow row = dataTable.Rows[i];

                        Path path = new Path();
                        path.Code = row["Code"].ToString().Trim();
                        path.Description = row["Description"].ToString().Trim();
                        path.GUID = row["GUID"].ToString().Trim();
                        path.Type = "PATH";
                        // The timestamp is the time of this request, not a value read from the
                        // row.
                        path.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString(DateTime.UtcNow);

                        LogicalNodeContainer logicalNodeContainer = new LogicalNodeContainer();
                        // Consumes every consecutive row with the same Code. If rows for one code
                        // are split by another code, the same path appears twice in the result.
                        for (string code = path.Code; i < dataTable.Rows.Count && code == dataTable.Rows[i]["Code"].ToString().Trim(); i++)
                        {
                            row = dataTable.Rows[i];

                            LogicalNode logicalNode = new LogicalNode();
                            logicalNode.Type = row["LogicalNodeType"].ToString().Trim();
                            logicalNode.GUID = row["LogicalNodeGUID"].ToString().Trim();
                            logicalNode.Description = row["LogicalNodeDescription"].ToString().Trim();

                            // Both coordinates default to 0. Commas become dots before an
                            // invariant-culture parse, so "45,12" gives 45.12. If the latitude
                            // parses and the longitude fails, the latitude keeps its value and the
                            // longitude stays 0.
                            double latitudeInfo = 0;
                            double longitudeInfo = 0;
                            try
                            {
                                latitudeInfo = double.Parse(row["LogicalNodeLatitude"].ToString().Trim().Replace(",", "."), CultureInfo.InvariantCulture);
                                longitudeInfo = double.Parse(row["LogicalNodeLongitude"].ToString().Trim().Replace(",", "."), CultureInfo.InvariantCulture);
                            }
                            catch { }
                            logicalNode.GeoInfo = new GeoInfo();
                            logicalNode.GeoInfo.Latitude = latitudeInfo;
                            logicalNode.GeoInfo.Longitude = longitudeInfo;

                            PhisicalNodeContainer phisicalNodeContainer = new PhisicalNodeContainer();
                            // Consumes consecutive rows that share both the path code and the
                            // logical node GUID, and adds one physical node per row from the Du
                            // columns.
                            for (string logicalNodeGuid = logicalNode.GUID; i < dataTable.Rows.Count && code == dataTable.Rows[i]["Code"].ToString().Trim() && logicalNodeGuid == dataTable.Rows[i]["LogicalNodeGUID"].ToString().Trim();  i++)
                            {
                                row = dataTable.Rows[i];

                                PhisicalNode phisicalNode = new PhisicalNode();
                                phisicalNode.GUID = row["DuGUID"].ToString().Trim();
                                phisicalNode.Description = row["DuDescription"].ToString().Trim();

                                phisicalNodeContainer.Add(phisicalNode);
                            }
                            // The loop stops one row past its last match, and the enclosing loop's
                            // i++ would skip that row. Stepping back prevents this. Example with
                            // rows A/L1, A/L1, A/L2, B/L4: L1 takes rows 0 and 1 and stops at 2, i
                            // drops to 1, and the logical loop moves to 2 for L2.
                            i--;
                            logicalNode.PhisicalNodes = phisicalNodeContainer;

                            logicalNodeContainer.Add(logicalNode);
                        }
                        // Steps back for the same reason, so the outer loop's i++ lands on the
                        // first row of the next path code.
                        i--;
                        path.LogicalNodes = logicalNodeContainer;
                        container.Add(path);
                    }
                }
            }
            return container;
        }

        [SwaggerOperation(Tags = new[] { "Paths" })]
        [ActionName("datafilterordercount")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public PathContainerAndCount GetDataFilterOrederCount(string token, Guid? guid = null, int? page = null, 
            int? limit = null, string filter = null, string sorter = null)
        {
            var misticLink = new MisticDatabaseLink();
            var container = new PathContainerAndCount();

            // GetData is called without page or limit, so every path is loaded. Paging happens
            // only below, after filtering and sorting.
            container.PathList = GetData(token, guid);
            IQueryable<Path> tmp = null;
            if (filter != null)
            {
                IQueryable<Path> query = container.PathList.AsQueryable();
                // The filter is a System.Linq.Dynamic.Core expression over Path properties, such
                // as Code == "P1"; a malformed expression throws from Where.
                tmp = query.Where(filter);
                container.PathList = tmp.ToList();
            }

            if (sorter != null)
            {
                IQueryable<Path> query = container.PathList.AsQueryable();
                // The sorter is a dynamic ordering string such as "Description desc".
                container.PathList = query.OrderBy(sorter).ToList();
            }

            // Page defaults to 1 and limit to the whole filtered list, so a call without them
            // returns every match on one page.
            int pg = page ?? 1;
            int lim = limit ?? container.PathList.Count;

            // Count is taken after filtering but before paging, so it is the total number of
            // matches, not the size of the returned page.
            container.Count = container.PathList.Count;
            // Page 3 with limit 10 skips 20 and takes 10. Page 0 gives a negative skip, which LINQ
            // treats as skipping nothing. Limit 0 returns an empty page.
            container.PathList = container.PathList.Skip((pg - 1) * lim).Take(lim).ToList();

            return container;
        }

        [SwaggerOperation(Tags = new[] { "Paths" })]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Path GetEquipment(Guid guid, string token)
        {
            // An empty GUID, or a GUID with no D_PATH row, falls through to the 404 below.
            if (Guid.Empty != guid)
            {
                Path path = new Path();

                MisticDatabaseLink link = new MisticDatabaseLink();
                link.CommandType = CommandType.Text;
                var query = $@"
                    SELECT 
					P.GUID,
					P.ID_PATH AS Code,				
					P.name AS Description
					FROM D_PATH P
					WHERE P.GUID = '{guid.ToString()}'";
                using (DataTable dataTable = link.ExecuteQuery(query))
                {
                    if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        // If several rows match, each one overwrites the same Path, so the last
                        // row wins.
                        foreach (DataRow row in dataTable.Rows)
                        {
                            path.Code = row["Code"].ToString().Trim();
                            path.Description = row["Description"].ToString().Trim();
                            path.GUID = row["GUID"].ToString().Trim();
                            path.Type = "PATH";
                            path.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString(DateTime.UtcNow);
                        }

                        return path;
                    }
                }
            }
            var response = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(response);
        }

        [SwaggerOperation(Tags = new[] { "Paths" })]
        [HttpGet]
        public SupportedMeasuresContainer SupportedMeasures(Guid guid, string token)
        {
            // Both overloads ignore their arguments and return the same fixed list.
            return GetSupportedMeasurements();
        }

        [SwaggerOperation(Tags = new[] { "Paths" })]
        [ActionName("SupportedMeasures")]
        [HttpGet]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public SupportedMeasuresContainer SupportedMeasures(string token)
        {
            return GetSupportedMeasurements();
        }

        /// <summary>
        /// Returns travel time in seconds and speed in km/h, both using supportedResolution as the
        /// aggregation period; the callers here always use the default of 300.
        /// </summary>
        private SupportedMeasuresContainer GetSupportedMeasurements(int supportedResolution = 300)
        {
            SupportedMeasuresContainer container = new SupportedMeasuresContainer();

            container.Add(new SupportedMeasure() { AggregationPeriod = supportedResolution, MeasureType = "TRAVEL_TIME", UnitOfMeasure = "Seconds" });
            container.Add(new SupportedMeasure() { AggregationPeriod = supportedResolution, MeasureType = "SPEED", UnitOfMeasure = "Km/h" });

            return container;
        }

        [SwaggerOperation(Tags = new[] { "Paths" })]
        [ActionName("measures")]
        [HttpGet]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public Measurement GetMeasurement(Guid guid, string token, DateTime fromDate, DateTime toDate)
        {
            // Checks the window against local time: a fromDate older than 24 hours or later than
            // toDate returns 400 with an Error body. toDate has no upper bound here.
            DateTime limitDateTime = DateTime.Now.AddHours(-24);
            if (fromDate < limitDateTime || fromDate > toDate)
            {
                Error error = new Error("Error in input date parameters. Supported only last 24 h");
                var errresponse = Request.CreateResponse(HttpStatusCode.BadRequest, error);
                throw new HttpResponseException(errresponse);
            }

            if (Guid.Empty != guid)
            {
                Measurement measurement = new Measurement();

                MisticDatabaseLink link = new MisticDatabaseLink();
                link.CommandType = CommandType.Text;

                int idPath = -1;
                // The path's numeric ID is looked up with a bound parameter and then written as
                // text into the procedure call below.
                link.AddParameter("pathGuid", guid);
                link.ExecuteScalar("SELECT ID_PATH FROM D_PATH WHERE GUID = @pathGuid", ref idPath, 0);

                // recupero dati misurati (5 mins aggregation)
                string query = $@"
					EXEC [dbo].[GetPathObservedMeasures]
					@pathList = N'{idPath}',
					@startDate = N'{fromDate:s}',
					@endDate = N'{toDate:s}',
					@interval = 5
				";
                using (DataTable dataTable = link.ExecuteQuery(query))
                {
                    if (dataTable != null)
                    {
                        string[] columnNameList = new string[] { "Travel_Time", "Speed" };
                        string[] measureList = new string[] { "TRAVEL_TIME", "SPEED" };

                        double[] thresholdList = new double[] { 0, 1, 0, 0 };
                        measurement.Measures = new System.Collections.Generic.List<Measure>();

                        foreach (DataRow row in dataTable.Rows)
                        {
                            Measure measure = new Measure();

                            DateTime measureTime = DateTime.MinValue;
                            // A null STEP_CODE becomes -1, and that row is dropped by the
                            // measureTime check further down.
                            int iStepCode = row["STEP_CODE"] != DBNull.Value ? Convert.ToInt32(row["STEP_CODE"]) : -1;
                            if (iStepCode >= 0)
                            {
                                TimeSpan measureTimeSpan = NewProfiler.GetTimeSpan(iStepCode);
                                DateTime measureDate = row["date"] != DBNull.Value ? Convert.ToDateTime(row["date"]) : DateTime.MinValue;
                                if (measureDate > DateTime.MinValue)
                                {
                                    // The date comes from the row's date column and the time of
                                    // day from the step code's TimeSpan; any days component of
                                    // that span is discarded.
                                    measureTime = new DateTime(
                                        measureDate.Year, measureDate.Month, measureDate.Day,
                                        measureTimeSpan.Hours, measureTimeSpan.Minutes, measureTimeSpan.Seconds);
                                }
                            }

                            if (measureTime != DateTime.MinValue)
                            {
                                measure.MeasureTimeUTC = Common.ConvertDateTimeToUTCString(measureTime);

                                measure.Data = new System.Collections.Generic.List<Datum>();

                                for (int i = 0; i < columnNameList.Length; i++)
                                {
                                    Datum datum = new Datum();
                                    datum.Key = measureList[i];
                                    double value = row[columnNameList[i]] == DBNull.Value ? -1 : Convert.ToDouble(row[columnNameList[i]].ToString());
                                    datum.Value = value.ToString();
                                    measure.Data.Add(datum);
                                }

                                measurement.Measures.Add(measure);
                            }
                        }
                    }
                }
                return measurement;
            }
            var response = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(response);
        }

        [SwaggerOperation(Tags = new[] { "Paths" })]
        [ActionName("measures")]
        [HttpPost]
        public void SetMeasurement(Guid guid, string token, int travelTime, double speed = -5)
        {
            PathContainer container = new PathContainer();

            MisticDatabaseLink link = new MisticDatabaseLink();
            link.CommandType = CommandType.Text;

            // History rows go to a database named after this link's server with "_HIS" appended.
            string serverName = link.ServerName + "_HIS";

            // A copy of the thread culture with '.' as decimal separator, so speed is written into
            // the SQL as 42.5 whatever the thread culture is.
            CultureInfo culture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = ".";

            string query = string.Format("SELECT ID_PATH FROM D_PATH WHERE GUID = '{0}'", guid);
            DataTable dataTable = link.ExecuteQuery(query);
            // An unknown GUID throws a plain Exception instead of returning a 404 response.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                throw new Exception("Path not exists");
            }

            DataRow row = dataTable.Rows[0];
            string pathId = row["ID_PATH"].ToString();
            // The date column receives the full local timestamp, while the step code holds only
            // the rounded minute of the day.
            string dateValue = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            DateTime today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            TimeSpan ts = DateTime.Now - today;
            // Minutes since local midnight, rounded down to a multiple of 5 by integer division:
            // at 14:37 that is 877 minutes, 877 / 5 = 175, and 175 * 5 = 875.
            int passedMinutes = (ts.Hours * 60) + ts.Minutes;
            int stepCode = Convert.ToInt32(passedMinutes / 5) * 5; // 5 min step

            // Each local day has its own table, named DAY_ followed by yyyyMMdd and _D_OBS_PATH_5
            // and qualified with the history database.
            string detHistory = serverName + ".dbo." + "DAY_" + DateTime.Now.ToString("yyyyMMdd") + "_D_OBS_PATH_5";

            string query2 = $@"SELECT STEP_CODE FROM {detHistory} WHERE STEP_CODE = {stepCode} AND ID_PATH = {pathId}";
            DataTable dataTable2 = link.ExecuteQuery(query2);
            string sqlStatement = "";

            // With no row yet for this step and path, a new row is inserted. Otherwise the
            // existing row is updated, so repeated posts within one five-minute step overwrite
            // each other. Speed is stored as -5 when omitted.
            if (dataTable2 == null || dataTable2.Rows.Count == 0) {
                sqlStatement = string.Format(culture, @"INSERT INTO {0} (date,STEP_CODE,ID_PATH,obs_t_time, obs_speed) VALUES ('{1}', {2},{3},{4},{5})",
                    detHistory, dateValue, stepCode, pathId, travelTime, speed);
            }

            if (dataTable2 != null && dataTable2.Rows.Count > 0)
            {
                sqlStatement = string.Format(culture, @"UPDATE {0} SET  obs_t_time= {1}, obs_speed = {2} WHERE STEP_CODE = {3} AND ID_PATH = {4}",
                    detHistory, travelTime, speed, stepCode, pathId);
            }

            // A false result from ExecuteNonQuery becomes a generic Exception.
            if (!link.ExecuteNonQuery(sqlStatement, true))
            {
                throw new Exception("Something went wrong inserting into database history");
            }
        }

        [SwaggerOperation(Tags = new[] { "Paths" })]
        [HttpGet]
        public AvailableProfilesContainer AvailableProfiles(Guid guid)
        {
            // Returns an empty container whatever the GUID.
            return new AvailableProfilesContainer();
        }

        [SwaggerOperation(Tags = new[] { "Paths" })]
        [ActionName("profiles")]
        [HttpGet]
        public ProfilesContainer GetProfiles(Guid guid, DateTime fromTime, DateTime toTime, string profileCode = null)
        {
            ProfilesContainer container = new ProfilesContainer();

            MisticDatabaseLink link = new MisticDatabaseLink();
            link.CommandType = CommandType.Text;

            // The profile code is resolved in up to three steps: the caller's value, then the day
            // type MisticProfiler gives for fromTime, then the first DayType row
            // ProfilerDayTypeSelect returns for fromTime's date. If it is still empty, the result
            // is a 404.
            if (string.IsNullOrEmpty(profileCode))
            {
                DayType dayType = MisticProfiler.CurrentDayType(fromTime);
                profileCode = dayType?.Code;
            }

            if (string.IsNullOrEmpty(profileCode))
            {
                using (DataTable dataTable = link.ExecuteQuery($"EXEC ProfilerDayTypeSelect @startDate = N'{fromTime.ToString("yyyy-MM-dd")}', @endDate = N'{fromTime.ToString("yyyy-MM-dd")}'"))
                {
                    if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        profileCode = dataTable.Rows[0].Field<string>("DayType");
                    }
                }
            }

            if (string.IsNullOrEmpty(profileCode))
            {
                var response = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(response);
            }

            Profile profile = new Profile();
            profile.ProfileCode = profileCode;
            profile.ProfileDescription = MisticProfiler.GetProfileDescription(profileCode);

            // The @daytype filter is looked up separately from the profile code, so a
            // caller-supplied profileCode does not change which day type the procedure receives.
            // With no row, the SQL literal null is passed.
            string exactDwString = null;
            string query = $"EXEC ProfilerDayTypeSelect @startDate = N'{fromTime.ToString("yyyy-MM-dd")}', @endDate = N'{fromTime.ToString("yyyy-MM-dd")}'";
            using (DataTable dataTable = link.ExecuteQuery(query))
            {
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    exactDwString = dataTable.Rows[0].Field<string>("DayType");
                }
            }

            int idPath = -1;
            link.AddParameter("pathGuid", guid);
            link.ExecuteScalar("SELECT ID_PATH FROM D_PATH WHERE GUID = @pathGuid", ref idPath, 0);

            query = $@"
					EXEC [dbo].[GetPathMeasuresProfiler]
					@pathList = N'{idPath}',
					@startDate = N'{fromTime:s}',
					@endDate = N'{toTime:s}',
					@interval = 5,
					@daytype = {(string.IsNullOrEmpty(exactDwString) ? "null" : "N'" + exactDwString + "'")}
				";

            using (DataTable dataTable = link.ExecuteQuery(query))
            {
                if (dataTable != null)
                {
                    foreach (DataRow row in dataTable.Rows)
                    {
                        Measure measure = new Measure();

                        DateTime measureTime = DateTime.MinValue;
                        int iStepCode = row["STEP_CODE"] != DBNull.Value ? Convert.ToInt32(row["STEP_CODE"]) : -1;
                        if (iStepCode >= 0)
                        {
                            TimeSpan measureTimeSpan = NewProfiler.GetTimeSpan(iStepCode);
                            DateTime measureDate = row["date"] != DBNull.Value ? Convert.ToDateTime(row["date"]) : DateTime.MinValue;
                            if (measureDate > DateTime.MinValue)
                            {
                                measureTime = new DateTime(
                                    measureDate.Year, measureDate.Month, measureDate.Day,
                                    measureTimeSpan.Hours, measureTimeSpan.Minutes, measureTimeSpan.Seconds);
                            }
                        }

                        if (measureTime != DateTime.MinValue)
                        {
                            measure.MeasureTimeUTC = Common.ConvertDateTimeToUTCString(measureTime);

                            measure.Data = new System.Collections.Generic.List<Datum>();
                            // Travel time is kept only at 1 or above and speed at 0 or above. A
                            // measure with neither value is left out of the profile.
                            AddProfileValue(row, "t_time", "TRAVEL_TIME", 1, ref measure);
                            AddProfileValue(row, "speed", "SPEED", 0, ref measure);

                            if (measure.Data.Count > 0)
                            {
                                profile.Measures.Add(measure);
                            }
                        }
                    }
                }
            }
            container.Add(profile);

            return container;
        }

        [SwaggerOperation(Tags = new[] { "Paths" })]
        [ActionName("forecasts")]
        [HttpGet]
        public ProfilesContainer GetForecasts(Guid guid, int numForecasts)
        {
            // Returns an empty container whatever the arguments.
            return new ProfilesContainer();
        }

        /// <summary>
        /// Adds one Datum when the column is non-null, converts to a double and is at least
        /// firstValidvalue. Any conversion error is swallowed and the value is skipped. The ref
        /// argument is used only to append to measure.Data.
        /// </summary>
        private void AddProfileValue(DataRow row, string ColumnName, string key, double firstValidvalue, ref Measure measure)
        {
            try
            {
                if (row[ColumnName] != DBNull.Value)
                {
                    double value = Convert.ToDouble(row[ColumnName].ToString());
                    if (value >= firstValidvalue)
                    {
                        Datum measureValue = new Datum();
                        measureValue.Key = key;
                        measureValue.Value = value.ToString();
                        measure.Data.Add(measureValue);
                    }
                }
            }
            catch { }
        }
    }
}
