/*
 * Serves road arcs over HTTP: a record count and a paged, filtered and sorted list, geometry
 * lookups by bounding box or GUID, the detail of one arc, recent measurements, historical profiles
 * and forecasts. Each action builds its SQL text itself, runs it through a new MisticDatabaseLink
 * and turns the returned DataTable rows into Arc, Measure or profile containers. The list actions
 * share GetWhereClause and GetSortConditions. The geometry actions turn WKT text into
 * longitude/latitude pairs with ConvertCoordinatesToArray. The profile and forecast actions add
 * each numeric column through AddProfileValue, which drops missing and below-threshold values.
 */
using AutoMapper;
using Newtonsoft.Json;
using Calrara.Server.Controllers;
using Calrara.Server.Controllers.V1;
using Calrara.Server.Models;
using Calrara.Server.Services;
using Calrara.Server.Services.Performance;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Web.Http;
using Measure = Calrara.Server.Controllers.V1.Measure;
using Measurement = Calrara.Server.Controllers.V1.Measurement;
using Datum = Calrara.Server.Controllers.V1.Datum;
using GeoInfo = Calrara.Server.Controllers.V1.GeoInfo;
using Profile = Calrara.Server.Controllers.V1.Profile;

namespace Calrara.Controllers.V1
{
    public class ArcsController : ApiController
    {
        #region "Variables"
        private OmniaWebAPIService m_service = null;
        #endregion

        #region "Constructor"

        public ArcsController(OmniaWebAPIService service)
        {
            m_service = service;
        }
        #endregion

        /// <summary>
        /// Get total number of available arcs
        /// </summary>
        [System.Web.Http.ActionName("TotalRecord"), HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet()]
        public int GetTotalRecord(string token, string filters)
        {
            int totalRecord = 0;
            MisticDatabaseLink databaseLink = new MisticDatabaseLink();
            databaseLink.CommandType = System.Data.CommandType.Text;
            // The extra condition is appended only when filters is non-blank and GetWhereClause
            // turns it into a non-empty clause. For example, "type:X" adds nothing because that
            // key is skipped, while "code:12" adds " and (A.ID_ARC LIKE '%12%')".
            string querySql = @"SELECT COUNT(*) AS TotalRecord
                    FROM S_ARC A
                    JOIN S_TOPONOM_AUX_ARC_NAMES N ON(N.id_arc = A.ID_ARC)
                    WHERE(disabled = 0) " + (!string.IsNullOrWhiteSpace(filters) && !string.IsNullOrWhiteSpace(GetWhereClause(filters)) ? " and (" + GetWhereClause(filters) + ")" : "");
            using (DataTable result = databaseLink.ExecuteQuery(querySql))
            {
                // COUNT(*) always yields exactly one row, so Rows[0] is read directly and its
                // value is unboxed as an int.
                totalRecord = (int)result?.Rows[0]["TotalRecord"];
            }

            return totalRecord;
        }

        /// <summary>
        /// Get all available arcs
        /// </summary>
        [System.Web.Http.ActionName("index"), HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet()]
        public ArcContainer GetData(string token, string filters, string sortingOrder, int startIndex = 0, int pageSize = 10)
        {
            ArcContainer container = new ArcContainer();
            MisticDatabaseLink databaseLink = new MisticDatabaseLink();
            databaseLink.CommandType = System.Data.CommandType.Text;
            // The placeholders are {0} for the optional filter clause, {1} for the ORDER BY list,
            // {2} for the rows to skip and {3} for the page size. With startIndex 20 and pageSize
            // 10, rows 21 to 30 of the sorted set come back. OFFSET/FETCH needs an ORDER BY, and
            // GetSortConditions never returns an empty string.
            string querySql = string.Format(@"SELECT
							A.GUID,
							A.ID_ARC AS Code,				
							N.road_name AS Description
						FROM S_ARC A
						JOIN S_TOPONOM_AUX_ARC_NAMES N ON (N.id_arc = A.ID_ARC)
						WHERE (disabled = 0) {0}
						ORDER BY {1}
						OFFSET {2} ROWS FETCH NEXT {3} ROWS ONLY"
                        , (!string.IsNullOrWhiteSpace(filters) && !string.IsNullOrWhiteSpace(GetWhereClause(filters)) ? " and (" + GetWhereClause(filters) + ")" : "")
                        , GetSortConditions(sortingOrder)
                        , startIndex
                        , pageSize);
            using (DataTable result = databaseLink.ExecuteQuery(querySql))
            {
                if ((result != null))
                {
                    foreach (DataRow row in result.Rows)
                    {
                        // Type is fixed to "ARC", and LastUpdateTimeUTC is the time of this
                        // request rather than a value stored in the database.
                        Arc element = new Arc();

                        element.Code = row["Code"].ToString().Trim();
                        element.Description = row["Description"].ToString().Trim();
                        element.GUID = row["GUID"].ToString().Trim();
                        element.Type = "ARC";
                        element.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString(DateTime.UtcNow);
                        container.Add(element);
                    }
                }
            }

            return container;
        }

        /// <summary>
        /// Get all avaiable arcs within a bounding box
        /// </summary>
        [System.Web.Http.ActionName("index"), HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet()]
        public ArcContainer GetData(string token, Guid? guid = null, float? minLon = null, float? minLat = null, float? maxLon = null, float? maxLat = null)
        {
            ArcContainer container = new ArcContainer();
            MisticDatabaseLink databaseLink = new MisticDatabaseLink();
            databaseLink.CommandType = System.Data.CommandType.Text;
            // A LEFT JOIN is used here, so an arc without a name row still appears, and its
            // Description becomes an empty string because DBNull.ToString() returns "". The
            // geometry comes back as WKT text so that ConvertCoordinatesToArray can parse it.
            string querySql = @"SELECT 
									A.GUID,
									A.id_arc AS Code,				
									N.road_name AS Description,
												ST.AsText(the_geom) AS the_geom
											FROM S_ARC A
											LEFT JOIN S_TOPONOM_AUX_ARC_NAMES N ON (N.id_arc = A.id_arc)
											WHERE (disabled = 0)";
            // A bounding-box search needs all four bounds. Otherwise the GUID filter applies, and
            // with neither, every arc that is not disabled is returned. When both a box and a GUID
            // are given, the box wins and the GUID is ignored.
            if (minLon != null && minLat != null && maxLon != null && maxLat != null)
            {
                // The thread culture is cloned rather than changed in place, and the decimal
                // separator is forced to ".", so that 12.5 is written into the SQL as "12.5" even
                // on a server whose culture would write "12,5".
                CultureInfo culture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                culture.NumberFormat.NumberDecimalSeparator = ".";

                // The base SELECT goes in at {0}, so the STIntersects test becomes one more AND on
                // its WHERE clause. The five corners close the rectangle ring. For minLon 12,
                // minLat 41, maxLon 13 and maxLat 42, the ring is POLYGON((12 41, 13 41, 13 42, 12
                // 42, 12 41)) in SRID 4326.
                querySql = string.Format(@"
				    DECLARE @h geometry; 
			        DECLARE @x1 AS float;
			        SET @x1 = " + ((float)minLon).ToString(culture) + @";
			        DECLARE @y1 AS float;
			        SET @y1 = " + ((float)minLat).ToString(culture) + @";
			        DECLARE @x2 AS float;
			        SET @x2 = " + ((float)maxLon).ToString(culture) + @";
			        DECLARE @y2 AS float;
			        SET @y2 = " + ((float)maxLat).ToString(culture) + @";
			        DECLARE @sAreaDefinition AS VARCHAR(MAX);
			        SET @sAreaDefinition = 'POLYGON((' + CAST(@x1 AS VARCHAR(MAX)) + ' ' + CAST(@y1 AS VARCHAR(MAX)) + ', ' + CAST(@x2 AS VARCHAR(MAX)) + ' ' + CAST(@y1 AS VARCHAR(MAX)) + ', ' + CAST(@x2 AS VARCHAR(MAX)) + ' ' + CAST(@y2 AS VARCHAR(MAX)) + ', ' + CAST(@x1 AS VARCHAR(MAX)) + ' ' + CAST(@y2 AS VARCHAR(MAX)) + ', ' + CAST(@x1 AS VARCHAR(MAX)) + ' ' + CAST(@y1 AS VARCHAR(MAX)) + '))';
			        SET @h = geometry::STGeomFromText(@sAreaDefinition, 4326); 

			        DECLARE @center_x AS float;
			        DECLARE @center_y AS float;
			        SET @center_x = (@x1 + @x2) / 2;
			        SET @center_y = (@y1 + @y2) / 2;
			        DECLARE @center geography = 'POINT(' + CAST(@center_x AS VARCHAR(MAX)) + ' ' + CAST(@center_y AS VARCHAR(MAX)) + ')'

			        {0}           
				        AND (the_geom_native.STIntersects(@h) = 1)
			    ", querySql);
            }
            else if (guid != null)
            {
                // The nullable Guid is turned into its default hyphenated text form and compared
                // with the stored GUID as a string literal.
                querySql = querySql + " AND A.GUID = '" + guid + "' ";
            }

            using (DataTable result = databaseLink.ExecuteQuery(querySql))
            {
                if ((result != null))
                {
                    foreach (DataRow row in result.Rows)
                    {
                        Arc arc = new Arc();
                        arc.Code = row["Code"].ToString().Trim();
                        arc.Description = row["Description"].ToString().Trim();
                        arc.GUID = row["GUID"].ToString().Trim();
                        arc.Type = "ARC";
                        arc.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString(DateTime.UtcNow);

                        // Each pair from ConvertCoordinatesToArray holds longitude at index 0 and
                        // latitude at index 1, which is why the indices are swapped when the
                        // GeoInfo is filled.
                        double[][] coordinates = ConvertCoordinatesToArray(row["the_geom"].ToString());
                        List<GeoInfo> geoInfo = new List<GeoInfo>();
                        foreach (double[] coordinate in coordinates)
                        {
                            geoInfo.Add(new GeoInfo() { Latitude = coordinate[1], Longitude = coordinate[0], Projection = "EPSG:4326 / WGS 84", Direction = null });
                        }
                        arc.Geometries = geoInfo;

                        container.Add(arc);
                    }
                }
            }

            return container;
        }

        /// <summary>
        /// Returns informations about a selected arc
        /// </summary>
        /// <returns>the informations</returns>
        [System.Web.Http.ActionName("index"), HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet()]
        public Arc GetEquipment(Guid guid, string token)
        {
            // An empty GUID skips the query and falls through to the 404 below.
            if (Guid.Empty != guid)
            {
                Arc arc = new Arc();

                MisticDatabaseLink databaseLink = new MisticDatabaseLink();
                databaseLink.CommandType = System.Data.CommandType.Text;
                string querySql = string.Format(@"SELECT 
															A.GUID,
															A.id_arc AS Code,				
															N.road_name AS Description,
															ST.AsText(the_geom) AS the_geom
														FROM S_ARC A
														LEFT JOIN S_TOPONOM_AUX_ARC_NAMES N ON (N.id_arc = A.id_arc)
														WHERE (disabled = 0) 
														AND A.GUID = '{0}'", guid.ToString());
                using (DataTable result = databaseLink.ExecuteQuery(querySql))
                {
                    if (result != null && result.Rows.Count > 0)
                    {
                        // Every row writes into the same Arc instance, so if several rows match,
                        // the values of the last row are the ones returned.
                        foreach (DataRow row in result.Rows)
                        {
                            arc.Code = row["Code"].ToString().Trim();
                            arc.Description = row["Description"].ToString().Trim();
                            arc.GUID = row["GUID"].ToString().Trim();
                            arc.Type = "ARC";
                            arc.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString(DateTime.UtcNow);

                            double[][] coordinates = ConvertCoordinatesToArray(row["the_geom"].ToString());
                            List<GeoInfo> geoInfo = new List<GeoInfo>();
                            foreach (double[] coordinate in coordinates)
                            {
                                geoInfo.Add(new GeoInfo() { Latitude = coordinate[1], Longitude = coordinate[0], Projection = "EPSG:4326 / WGS 84", Direction = null });
                            }
                            arc.Geometries = geoInfo;
                        }

                        return arc;
                    }
                }

            }

            // This point is reached for an empty GUID, a null result or a query that matched no
            // row.
            HttpResponseMessage message = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(message);
        }

        /// <summary>
        /// Returns the list of supported measures for selected arc
        /// </summary>
        [HttpGet()]
        public SupportedMeasuresContainer SupportedMeasures(Guid guid, string token)
        {
            // The list is fixed. The guid and token parameters are not consulted, so any arc,
            // existing or not, gets these four measures with a period of 300.
            SupportedMeasuresContainer container = new SupportedMeasuresContainer();
            int AggregationPeriod = 300;
            container.Add(new SupportedMeasure() { AggregationPeriod = AggregationPeriod, MeasureType = "FLOW", UnitOfMeasure = "Veh/h" });
            container.Add(new SupportedMeasure() { AggregationPeriod = AggregationPeriod, MeasureType = "TRAVEL_TIME", UnitOfMeasure = "Seconds" });
            container.Add(new SupportedMeasure() { AggregationPeriod = AggregationPeriod, MeasureType = "SPEED", UnitOfMeasure = "Km/h" });
            container.Add(new SupportedMeasure() { AggregationPeriod = AggregationPeriod, MeasureType = "DENSITY", UnitOfMeasure = "Veh/km" });
            return container;
        }

        /// <summary>
        /// Returns the actual measurements for selected arc
        /// </summary>
        [System.Web.Http.ActionName("measures"), HttpGet(), HttpHeader("Access-Control-Allow-Origin", "*")]
        public Measurement GetMeasurement(Guid guid, string token, System.DateTime fromDate, System.DateTime toDate)
        {
            // The window is taken from local server time. Any fromDate earlier than 24 hours
            // before now is refused.
            System.DateTime minCurrentDate = DateTime.Now.AddHours(-24);

            // With now at 10:00, a fromDate of 09:00 yesterday is rejected, and so is any fromDate
            // later than toDate. toDate itself has no upper limit. The rejection is a 400 whose
            // body carries the Error object.
            if (fromDate < minCurrentDate || fromDate > toDate)
            {
                Error error = new Error("Error in input date parameters. Supported only last 24 h");
                HttpResponseMessage message = Request.CreateResponse(HttpStatusCode.BadRequest, error);
                throw new HttpResponseException(message);
            }

            // The dates are checked first, so a request with bad dates and an empty GUID gets the
            // 400, not the 404.
            if (Guid.Empty != guid)
            {
                Measurement measures = new Measurement();

                MisticDatabaseLink databaseLink = new MisticDatabaseLink();
                databaseLink.CommandType = System.Data.CommandType.Text;
                // Each row's timestamp is rebuilt as midnight of its date plus STEP_CODE minutes.
                // Both minCurrentDate and fromDate act as lower bounds, and after the check above
                // fromDate is never earlier, so in effect fromDate decides. The "s" format writes
                // dates as yyyy-MM-ddTHH:mm:ss.
                string querySql = string.Format(@"SELECT OBS.STEP_CODE, OBS.date,
									OBS.ID_ARC,
									OBS.flow,
									OBS.t_time,
									OBS.speed,
									OBS.dens,
									OBS.accuracy,
									OBS.flow_accuracy,
									OBS.t_time_accuracy
								FROM D_OBS_ARC_5 OBS
								INNER JOIN S_ARC A ON OBS.ID_ARC = A.ID_ARC
								WHERE A.GUID = '{0}'
								AND DATEADD(minute, OBS.STEP_CODE, CAST(CAST(OBS.date AS Date) AS datetime)) >= '{1}'
								AND DATEADD(minute, OBS.STEP_CODE, CAST(CAST(OBS.date AS Date) AS datetime)) >= '{2}'
								AND DATEADD(minute, OBS.STEP_CODE, CAST(CAST(OBS.date AS Date) AS datetime)) <= '{3}'
								ORDER BY DATEADD(minute, OBS.STEP_CODE, CAST(CAST(OBS.date AS Date) AS datetime))
								", guid.ToString(), minCurrentDate.ToString("s"), fromDate.ToString("s"), toDate.ToString("s"));
                DataTable result = databaseLink.ExecuteQuery(querySql);
                if ((result != null))
                {
                    // These three arrays run in parallel by index, so column i is reported under
                    // keys[i] and judged against firstValidvalue[i]. Travel time has to reach 1 to
                    // count, and the other measures only 0.
                    string[] fieldsName = { "flow", "t_time", "speed", "dens" };
                    string[] keys = { "FLOW", "TRAVEL_TIME", "SPEED", "DENSITY" };
                    double[] firstValidvalue = { 0, 1, 0, 0 };
                    measures.Measures = new List<Measure>();
                    foreach (DataRow row in result.Rows)
                    {
                        Measure measure = new Measure();
                        DateTime date = DateTime.MinValue;
                        // A null STEP_CODE becomes -1, and a null date becomes MinValue. Either
                        // one leaves date at MinValue, and the row is skipped below.
                        int stepCode = row["STEP_CODE"] != DBNull.Value ? Convert.ToInt32(row["STEP_CODE"]) : -1;
                        if (stepCode >= 0)
                        {
                            TimeSpan time = NewProfiler.GetTimeSpan(stepCode);
                            DateTime d = row["date"] != DBNull.Value ? Convert.ToDateTime(row["date"]) : DateTime.MinValue;
                            if (d > DateTime.MinValue)
                            {
                                // Only the calendar day of the stored date is kept. The time of
                                // day comes from NewProfiler.GetTimeSpan for the step code.
                                date = new DateTime(d.Year, d.Month, d.Day, time.Hours, time.Minutes, time.Seconds);
                            }
                        }

                        if (date == DateTime.MinValue)
                        {
                            continue;
                        }

                        measure.MeasureTimeUTC = Common.ConvertDateTimeToUTCString(date);
                        measure.Data = new List<Datum>();
                        for (int i = 0; i < fieldsName.Length; i++)
                        {
                            Datum d = new Datum();
                            d.Key = keys[i];
                            // A null column becomes -1. Any value below its threshold is then
                            // reported as the string "-1", so travel time 0.5 gives "-1" while
                            // flow 0 gives "0". Unlike the profile actions, every key is always
                            // present.
                            double value = row[fieldsName[i]] == DBNull.Value ? -1 : Convert.ToDouble(row[fieldsName[i]].ToString());
                            d.Value = value < firstValidvalue[i] ? "-1" : value + "";
                            measure.Data.Add(d);
                        }

                        measures.Measures.Add(measure);
                    }
                }

                return measures;
            }

            HttpResponseMessage message2 = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(message2);
        }

        /// <summary>
        /// Returns the profile list
        /// </summary>
        /// <returns><see cref="AvailableProfilesContainer"/></returns>
        [HttpGet()]
        public AvailableProfilesContainer AvailableProfiles(Guid guid)
        {
            AvailableProfilesContainer container = new AvailableProfilesContainer();
            int AggregationPeriod = 300;
            MisticDatabaseLink databaseLink = new MisticDatabaseLink();
            databaseLink.CommandType = System.Data.CommandType.Text;
            List<DayType> daysList = MisticProfiler.AvailableDayTypes();
            foreach (DayType d in daysList)
            {
                // Each day type has its own history table named from its code. A day type with
                // code X is looked up in D_HIS_ARC_X_5.
                string profileName = string.Format("D_HIS_ARC_{0}_5", d.Code);
                object profileChecker = null;
                // The day type is skipped when this lookup of the table name in sys.objects leaves
                // a null or empty result, meaning no such table exists.
                databaseLink.ExecuteScalarObj(string.Format("select name from sys.objects where name='{0}'", profileName), ref profileChecker);
                if (profileChecker == null || string.IsNullOrEmpty(profileChecker.ToString()))
                {
                    continue;
                }

                // One aggregate row counts all of the arc's rows in the table, along with how many
                // rows hold a non-negative value for each measure. Here travel time counts from 0,
                // whereas AddProfileValue is given 1 for it.
                string querySql = string.Format(@"SELECT COUNT(*) AS nRec,
								SUM(CASE WHEN PRO.flow >= 0 THEN 1 ELSE 0 END) AS nFlow,
								SUM(CASE WHEN PRO.t_time >= 0 THEN 1 ELSE 0 END) AS nT_time,
								SUM(CASE WHEN PRO.speed >= 0 THEN 1 ELSE 0 END) AS nSpeed,
								SUM(CASE WHEN PRO.dens >= 0 THEN 1 ELSE 0 END) AS nDens
								FROM {0} PRO
								INNER JOIN S_ARC A ON PRO.ID_ARC = A.ID_ARC
								WHERE A.GUID = '{1}'
					", profileName, guid);
                using (DataTable result = databaseLink.ExecuteQuery(querySql))
                {
                    if ((result != null))
                    {
                        // COUNT and SUM without GROUP BY always return one row. The SUM columns
                        // cannot be NULL once nRec is above zero, because the CASE expressions
                        // yield 0 or 1.
                        DataRow row = result.Rows[0];
                        // A profile is listed only if the arc has at least one row in its table,
                        // and each measure is listed only if at least one row holds a non-negative
                        // value for it. With nRec 5, nFlow 0 and nSpeed 5, the profile appears
                        // with SPEED but without FLOW.
                        if (int.Parse(row["nRec"].ToString().Trim()) > 0)
                        {
                            List<SupportedMeasure> measures = new List<SupportedMeasure>();
                            AvailableProfile o = new AvailableProfile();
                            o.ProfileCode = d.Code;
                            o.ProfileDescription = d.Description;

                            if (int.Parse(row["nFlow"].ToString().Trim()) > 0)
                            {
                                measures.Add(new SupportedMeasure()
                                {
                                    AggregationPeriod = AggregationPeriod,
                                    MeasureType = "FLOW",
                                    UnitOfMeasure = "Veh/h"
                                });
                            }

                            if (int.Parse(row["nT_time"].ToString().Trim()) > 0)
                            {
                                measures.Add(new SupportedMeasure()
                                {
                                    AggregationPeriod = AggregationPeriod,
                                    MeasureType = "TRAVEL_TIME",
                                    UnitOfMeasure = "Seconds"
                                });
                            }

                            if (int.Parse(row["nSpeed"].ToString().Trim()) > 0)
                            {
                                measures.Add(new SupportedMeasure()
                                {
                                    AggregationPeriod = AggregationPeriod,
                                    MeasureType = "SPEED",
                                    UnitOfMeasure = "Km/h"
                                });
                            }

                            if (int.Parse(row["nDens"].ToString().Trim()) > 0)
                            {
                                measures.Add(new SupportedMeasure()
                                {
                                    AggregationPeriod = AggregationPeriod,
                                    MeasureType = "DENSITY",
                                    UnitOfMeasure = "Veh/km"
                                });
                            }

                            o.SupportedMeasures = measures;
                            container.Add(o);
                        }
                    }
                }
            }

            return container;
        }

        [System.Web.Http.ActionName("profiles"), HttpGet()]
        public ProfilesContainer GetProfiles(Guid guid, TimeSpan fromTime, TimeSpan toTime, string profileCode = null)
        {
            ProfilesContainer container = new ProfilesContainer();

            MisticDatabaseLink databaseLink = new MisticDatabaseLink();
            databaseLink.CommandType = System.Data.CommandType.Text;

            // Without a profile code, the day type is taken for today's date at the time of day in
            // fromTime.
            if (string.IsNullOrEmpty(profileCode))
            {
                DateTime queryDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, fromTime.Hours, fromTime.Minutes, fromTime.Seconds);
                DayType d = MisticProfiler.CurrentDayType(queryDate);
                profileCode = d.Code;
            }
            
            // A day type lookup that produces no code ends in a 404.
            if (string.IsNullOrEmpty(profileCode))
            {
                HttpResponseMessage message = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(message);
            }

            Profile profile = new Profile();
            profile.ProfileCode = profileCode;
            profile.ProfileDescription = MisticProfiler.GetProfileDescription(profileCode);

            int AggregationPeriod = 300;
            // Both ends of the requested time range are turned into step codes with a 300 period,
            // so that they match the STEP_CODE column.
            int fromStepCode = NewProfiler.GetStepCode(fromTime, AggregationPeriod);
            int toStepCode = NewProfiler.GetStepCode(toTime, AggregationPeriod);

            string profileName = string.Format("D_HIS_ARC_{0}_5", profileCode);
            object profileChecker = null;
            // The single quotes in the name are doubled for this existence check. A missing table
            // gives a 404 before the data query runs.
            databaseLink.ExecuteScalarObj(string.Format("select name from sys.objects where name='{0}'", profileName.Replace("'", "''")), ref profileChecker);
            if (profileChecker == null || string.IsNullOrEmpty(profileChecker.ToString()))
            {
                HttpResponseMessage message = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(message);
            }

            // The table name is put into the query text directly because it varies by profile
            // code. Rows come back newest date first, limited to the inclusive step-code range.
            string querySql = string.Format(@"
					SELECT PRO.STEP_CODE, PRO.date,
								PRO.ID_ARC,
								PRO.flow,
								PRO.t_time,
								PRO.speed,
								PRO.dens
					FROM {0} PRO
					INNER JOIN S_ARC A ON PRO.ID_ARC = A.ID_ARC
					WHERE A.GUID = '{1}' AND
							PRO.STEP_CODE >= {2}
					AND PRO.STEP_CODE <= {3}
					ORDER BY PRO.date desc", profileName, guid.ToString().Trim(), fromStepCode, toStepCode);
            using (DataTable result = databaseLink.ExecuteQuery(querySql))
            {
                if ((result != null))
                {
                    foreach (DataRow row in result.Rows)
                    {
                        Measure measure = new Measure();
                        DateTime date = DateTime.MinValue;
                        int stepCode = row["STEP_CODE"] != DBNull.Value ? Convert.ToInt32(row["STEP_CODE"]) : -1;
                        if (stepCode >= 0)
                        {
                            TimeSpan time = NewProfiler.GetTimeSpan(stepCode);
                            DateTime d = row["date"] != DBNull.Value ? Convert.ToDateTime(row["date"]) : DateTime.MinValue;
                            if (d > DateTime.MinValue)
                            {
                                date = new DateTime(d.Year, d.Month, d.Day, time.Hours, time.Minutes, time.Seconds);
                            }
                        }

                        if (date == DateTime.MinValue)
                        {
                            continue;
                        }

                        measure.MeasureTimeUTC = Common.ConvertDateTimeToUTCString(date);
                        measure.Data = new List<Datum>();
                        // Travel time is kept only from 1 upward, and the other measures from 0. A
                        // row whose every value is missing or below its threshold adds no Measure
                        // at all.
                        AddProfileValue(row, "flow", "FLOW", 0, ref measure);
                        AddProfileValue(row, "t_time", "TRAVEL_TIME", 1, ref measure);
                        AddProfileValue(row, "speed", "SPEED", 0, ref measure);
                        AddProfileValue(row, "dens", "DENSITY", 0, ref measure);
                        if (measure.Data.Count > 0)
                        {
                            profile.Measures.Add(measure);
                        }
                    }
                }
            }

            // The container always holds exactly one profile, and that profile may have no
            // measures.
            container.Add(profile);
            return container;
        }

        [System.Web.Http.ActionName("forecasts"), HttpGet()]
        public ProfilesContainer GetForecasts(Guid guid, int numForecasts)
        {
            ProfilesContainer container = new ProfilesContainer();

            MisticDatabaseLink databaseLink = new MisticDatabaseLink();
            databaseLink.CommandType = System.Data.CommandType.Text;

            // A negative count gives a 404. Zero passes, and TOP 0 then returns no rows.
            if (numForecasts < 0)
            {
                HttpResponseMessage message = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(message);
            }

            // profileCode starts empty, so the current day type is always looked up from the
            // present time.
            string profileCode = string.Empty;
            if (string.IsNullOrEmpty(profileCode))
            {
                DayType d = MisticProfiler.CurrentDayType(DateTime.Now);
                profileCode = d.Code;
            }

            if (string.IsNullOrEmpty(profileCode))
            {
                HttpResponseMessage message = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(message);
            }

            Profile profile = new Profile();
            profile.ProfileCode = profileCode;
            profile.ProfileDescription = MisticProfiler.GetProfileDescription(profileCode);

            int AggregationPeriod = 300;
            DateTime queryDate = DateTime.Now;
            // Both TimeSpans are built from the full tick counts of now and of now plus
            // numForecasts periods before they are turned into step codes. With numForecasts 3,
            // the end lies 900 seconds after now.
            TimeSpan fromTime = new TimeSpan(queryDate.Ticks);
            TimeSpan toTime = new TimeSpan(queryDate.AddSeconds(AggregationPeriod * numForecasts).Ticks);
            int fromStepCode = NewProfiler.GetStepCode(fromTime, AggregationPeriod);
            int toStepCode = NewProfiler.GetStepCode(toTime, AggregationPeriod);

            Dictionary<DateTime, Measure> dictMeasures = new Dictionary<DateTime, Measure>();
            // TOP caps the rows at numForecasts. Only rows dated from midnight today onward and
            // within the step-code range are read, in step-code order.
            string querySql = string.Format(@"SELECT TOP {0} PRE.STEP_CODE, PRE.date, PRE.flow, PRE.t_time, PRE.speed, PRE.dens
									FROM D_PRE_ARC_5 PRE
									INNER JOIN S_ARC A ON PRE.ID_ARC = A.ID_ARC
									WHERE A.GUID = '{1}' AND PRE.date >= '{2}' AND PRE.STEP_CODE >= {3} AND PRE.STEP_CODE <= {4}
									ORDER BY STEP_CODE", numForecasts, guid, queryDate.Date.ToString("s"), fromStepCode, toStepCode);
            using (DataTable result = databaseLink.ExecuteQuery(querySql))
            {
                if ((result != null))
                {
                    foreach (DataRow row in result.Rows)
                    {
                        DateTime date = DateTime.MinValue;
                        int stepCode = row["STEP_CODE"] != DBNull.Value ? Convert.ToInt32(row["STEP_CODE"]) : -1;
                        if (stepCode >= 0)
                        {
                            TimeSpan time = NewProfiler.GetTimeSpan(stepCode);
                            DateTime d = row["date"] != DBNull.Value ? Convert.ToDateTime(row["date"]) : DateTime.MinValue;
                            if (d > DateTime.MinValue)
                            {
                                date = new DateTime(d.Year, d.Month, d.Day, time.Hours, time.Minutes, time.Seconds);
                            }
                        }

                        if (date == DateTime.MinValue)
                        {
                            continue;
                        }

                        // Rows that rebuild to the same timestamp share one Measure, and their
                        // values are appended to it. A shared Measure can therefore hold the same
                        // key more than once.
                        if (!dictMeasures.ContainsKey(date))
                        {
                            Measure m = new Measure();
                            m.MeasureTimeUTC = Common.ConvertDateTimeToUTCString(date);
                            m.Data = new List<Datum>();
                            dictMeasures.Add(date, m);
                        }

                        Measure measure = dictMeasures[date];
                        AddProfileValue(row, "flow", "FLOW", 0, ref measure);
                        AddProfileValue(row, "t_time", "TRAVEL_TIME", 1, ref measure);
                        AddProfileValue(row, "speed", "SPEED", 0, ref measure);
                        AddProfileValue(row, "dens", "DENSITY", 0, ref measure);
                    }
                }
            }

            // The dictionary exists only to merge rows, and its Measure objects are what gets
            // returned.
            foreach (Measure measure in dictMeasures.Values)
            {
                profile.Measures.Add(measure);
            }

            container.Add(profile);
            return container;
        }

        /// <summary>
        /// Returns the list of supported measures for arcs
        /// </summary>
        [SwaggerOperation(Tags = new[] { "Arcs" })]
        [HttpGet(), System.Web.Http.ActionName("SupportedMeasures"), HttpHeader("Access-Control-Allow-Origin", "*")]
        public SupportedMeasuresContainer SupportedMeasures(string token)
        {
            // Any exception yields an empty container instead of an error response. The period
            // here is 60, and the unit labels are "Sec" and "Veh/Km" rather than the "Seconds" and
            // "Veh/km" of the per-arc list.
            try
            {
                SupportedMeasuresContainer container = new SupportedMeasuresContainer();
                OmniaDatabaseLink databaseLink = new OmniaDatabaseLink();
                databaseLink.CommandType = System.Data.CommandType.Text;

                int AggregationPeriod = 60;
                container.Add(new SupportedMeasure() { AggregationPeriod = AggregationPeriod, MeasureType = "FLOW", UnitOfMeasure = "Veh/h" });
                container.Add(new SupportedMeasure() { AggregationPeriod = AggregationPeriod, MeasureType = "TRAVEL_TIME", UnitOfMeasure = "Sec" });
                container.Add(new SupportedMeasure() { AggregationPeriod = AggregationPeriod, MeasureType = "SPEED", UnitOfMeasure = "Km/h" });
                container.Add(new SupportedMeasure() { AggregationPeriod = AggregationPeriod, MeasureType = "DENSITY", UnitOfMeasure = "Veh/Km" });
                return container;
            }
            catch (Exception)
            {
                return new SupportedMeasuresContainer();
            }
        }

        /// <summary>
        /// Turns WKT LINESTRING or POINT text into an array of [longitude, latitude] pairs, in the
        /// order the points appear in the text.
        /// </summary>
        public static double[][] ConvertCoordinatesToArray(string wkt)
        {
            if (!string.IsNullOrEmpty(wkt))
            {
                // Both prefixes and every closing parenthesis are stripped, leaving a
                // comma-separated list of "x y" pairs. "LINESTRING(12.5 41.9,12.6 42.0)" gives
                // [[12.5, 41.9], [12.6, 42.0]], and "POINT(12.5 41.9)" gives a single pair.
                string temp = wkt.Replace("LINESTRING(", "").Replace(")", "");
                temp = temp.Replace("POINT(", "").Replace(")", "");
                string[] points = temp.Split(',');

                double[][] coordinates = new double[points.Length][];

                for (int j = 0; j < points.Length; j++)
                {
                    double[] subArray = new double[2];
                    string[] coords = points[j].Split(' ');
                    // The invariant culture makes "." the decimal separator whatever the server
                    // culture is.
                    subArray[0] = double.Parse(coords[0], CultureInfo.InvariantCulture);
                    subArray[1] = double.Parse(coords[1], CultureInfo.InvariantCulture);
                    coordinates[j] = subArray;
                }

                return coordinates;
            }

            // Null or empty text gives a zero-length array, so callers produce an empty geometry
            // list.
            return new double[0][];
        }

        /// <summary>
        /// Turns a filter string of key:value entries separated by semicolons into SQL conditions
        /// joined with AND. "code:12;description:Main" gives "A.ID_ARC LIKE '%12%' AND N.road_name
        /// LIKE '%Main%'".
        /// </summary>
        private string GetWhereClause(string filters)
        {
            List<string> conditions = new List<string>();
            string[] splitFilters = filters.Split(';');
            foreach (var filter in splitFilters)
            {
                string[] condition = filter.Split(':');
                switch (condition[0])
                {
                    case "subSystemDescription":
                        {
                            continue;
                        }
                    case "type":
                        {
                            continue;
                        }
                    case "code":
                        {
                            // Single quotes in the value are doubled so that they stay inside the
                            // LIKE literal, and the value is wrapped in % so it matches anywhere
                            // in the code.
                            conditions.Add("A.ID_ARC LIKE '%" + condition[1].Replace("'", "''") + "%'");
                            continue;
                        }

                    case "description":
                        {
                            conditions.Add("N.road_name LIKE '%" + condition[1].Replace("'", "''") + "%'");
                            continue;
                        }
                    default:
                        {
                            continue;
                        }
                }
            }

            // Returns an empty string when no recognised key is present. Both callers test for
            // this and then add no "and" clause.
            return string.Join(" AND ", conditions);
        }

        /// <summary>
        /// Reads a JSON array of sort objects and uses only the first one's "property" and
        /// "direction" fields. [{"property":"description","direction":"desc"}] gives "N.road_name
        /// DESC". A null or empty input, or an unknown property, falls back to "A.ID_ARC ASC".
        /// </summary>
        private string GetSortConditions(string stringSort)
        {
            string sortConditions = "A.ID_ARC ASC";
            if (!string.IsNullOrEmpty(stringSort))
            {
                List<dynamic> sort = JsonConvert.DeserializeObject<List<dynamic>>(stringSort);
                string[] strSortingOption = new string[2];
                strSortingOption[0] = sort[0]["property"].Value;
                strSortingOption[1] = sort[0]["direction"].Value;
                switch (strSortingOption[0].ToLowerInvariant())
                {
                    case "code":
                        {
                            sortConditions = "A.ID_ARC " + GetSortDirection(strSortingOption[1]);
                            break;
                        }

                    case "description":
                        {
                            sortConditions = "N.road_name " + GetSortDirection(strSortingOption[1]);
                            break;
                        }
                    default:
                        {
                            sortConditions = "A.ID_ARC ASC";
                            break;
                        }
                }
            }

            return sortConditions;
        }

        private string GetSortDirection(string direction)
        {
            // Only "DESC", compared after trimming and ignoring case, gives DESC. Anything else,
            // including null or blank, gives ASC.
            return !string.IsNullOrWhiteSpace(direction) && direction.Trim().Equals("DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
        }

        /// <summary>
        /// Appends one Datum to the measure when the column is not null and its value reaches
        /// firstValidvalue. Otherwise nothing is added, so a key can be absent from a Measure
        /// rather than carrying a marker value.
        /// </summary>
        private void AddProfileValue(DataRow row, string ColumnName, string key, double firstValidvalue, ref Measure measure)
        {
            // Any conversion error is swallowed, so an unparseable value only leaves that key out
            // and the rest of the row is still processed.
            try
            {
                if (row[ColumnName] != DBNull.Value)
                {
                    double value = Convert.ToDouble(row[ColumnName].ToString());
                    if (value >= firstValidvalue)
                    {
                        Datum d = new Datum();
                        d.Key = key;
                        d.Value = value.ToString();
                        measure.Data.Add(d);
                    }
                }
            }
            catch { }
        }
    }
}
