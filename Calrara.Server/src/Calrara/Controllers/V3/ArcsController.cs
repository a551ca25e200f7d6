/*
 * Serves road arcs, rows of S_ARC that are not disabled, joined to their road names, together with
 * their geometry, traffic measures, day-type profiles, forecasts and static properties, through
 * ASP.NET Web API actions. Each action creates its own MisticDatabaseLink, sets it to text
 * commands, composes SQL, runs it and maps the resulting DataTable rows to response objects such
 * as Arc, Measurement and Profile. Listing actions narrow and order rows through GetWhereClause
 * and GetSortConditions, and geometry actions turn line text into coordinate pairs through
 * ConvertCoordinatesToArray. Measure, profile and forecast actions rebuild each row's timestamp
 * from its date and STEP_CODE via NewProfiler.GetTimeSpan and drop values below per-measure lower
 * bounds.
 */
using Newtonsoft.Json;
using Calrara.Server.Controllers.V3;
using Calrara.Server.Controllers.V1;
using Common = Calrara.Server.Controllers.V3.Common;
using Measure = Calrara.Server.Controllers.V1.Measure;
using Measurement = Calrara.Server.Controllers.V1.Measurement;
using Datum = Calrara.Server.Controllers.V1.Datum;
using GeoInfo = Calrara.Server.Controllers.V1.GeoInfo;
using Calrara.Server.Models;
using Calrara.Server.Services;
using Calrara.Server.Services.Performance;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Web.Http;
using Calrara.Server.Controllers;

namespace Calrara.Controllers.V3
{
    /// <summary>
    /// Web controller contains all API, data object interfaces, for Arc entities, 
    /// such as data requests, commands controller handling.
    /// </summary>
    public class ArcsController : ApiController
    {
        private OmniaWebAPIService m_service;
        /// <summary>   
        /// class construction 
        /// </summary>
        public ArcsController(OmniaWebAPIService service)
        {
            m_service = service;
        }
        /// <summary>
        /// Get count of Arc entities with defined filters and search key
        /// </summary>
        /// <param name="token">Authentication token in String</param>
        /// <param name="filters">Filters in Json format</param>
        /// <returns>Total record in Integer</returns>
        [ActionName("TotalRecord")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public int GetTotalRecord(string token, string filters)
        {
            int totalRecord = 0;
            // A fresh link per request; GetWhereClause registers its LIKE parameters on this same
            // instance, so the count query and its parameters travel together.
            var query = new MisticDatabaseLink();
            query.CommandType = CommandType.Text;

            // GetWhereClause runs while the string is interpolated, so its parameters are on query
            // before ExecuteQuery runs. For filters "code:12" the tail becomes " and (A.ID_ARC
            // LIKE @filter0)"; for blank filters only disabled = 0 applies. The inner join leaves
            // out arcs without a row in S_TOPONOM_AUX_ARC_NAMES, matching the paged GetData so
            // totals and pages agree.
            string sqlCommand = $@"SELECT COUNT(*) AS TotalRecord
                    FROM S_ARC A
                    JOIN S_TOPONOM_AUX_ARC_NAMES N ON(N.id_arc = A.ID_ARC)
                    WHERE(disabled = 0) {(!string.IsNullOrWhiteSpace(filters) ? $" and ({GetWhereClause(filters, query)})" : "")}";

            using (DataTable table = query.ExecuteQuery(sqlCommand))
            {
                // COUNT(*) returns a single row, so Rows[0] carries the total, unboxed directly to
                // int.
                totalRecord = (int)table?.Rows[0]["TotalRecord"];
            }

            return totalRecord;

        }
        /// <summary>
        /// Get Arc entities with defined filters and search key
        /// </summary>
        /// <param name="startIndex">Start index number in Interger (default value = 0)</param>
        /// <param name="pageSize">Page size number in Interger (default value = 10)</param>
        /// <param name="token">Authentication token in String</param>
        /// <param name="filters">Filters in Json format</param>
        ///  <param name="sortingOrder">Sorting Order in Json format</param>
        /// <returns>list of Arc entities <see cref="Arc"/> objects </returns>
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public ArcContainer GetData(string token, string filters, string sortingOrder, int startIndex = 0, int pageSize = 10)
        {
            ArcContainer container = new ArcContainer();

            // Parameters added by GetWhereClause belong to this link and are only used by the
            // query it runs below.
            var query = new MisticDatabaseLink();
            query.CommandType = CommandType.Text;

            // Uses the same joins and filter handling as GetTotalRecord, so the count there
            // matches the rows paged here. SQL Server needs the ORDER BY for OFFSET/FETCH, and
            // startIndex is a row offset, not a page number: startIndex 20 with pageSize 10
            // returns rows 21 to 30 of the sorted set. The ORDER BY text is always one of the
            // fixed column and direction strings returned by GetSortConditions.
            string sqlQuery = $@"SELECT
								A.GUID,
								A.ID_ARC AS Code,				
								N.road_name AS Description
						FROM S_ARC A
						JOIN S_TOPONOM_AUX_ARC_NAMES N ON (N.id_arc = A.ID_ARC)
						WHERE (disabled = 0) {(!string.IsNullOrWhiteSpace(filters) ? $" and ({GetWhereClause(filters, query)})" : "")}
						ORDER BY {GetSortConditions(sortingOrder)}
						OFFSET {startIndex} ROWS FETCH NEXT {pageSize} ROWS ONLY";

            using (DataTable table = query.ExecuteQuery(sqlQuery))
            {
                // A null table yields an empty container rather than an error.
                if (table != null)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        Arc arc = new Arc();

                        // ToString on DBNull gives an empty string, so a missing code or name
                        // becomes "" after Trim.
                        arc.Code = row["Code"].ToString().Trim();
                        arc.Description = row["Description"].ToString().Trim();
                        arc.GUID = row["GUID"].ToString().Trim();
                        arc.Type = "ARC";
                        // The timestamp is the moment the response is built, not a value from the
                        // database, so it changes on every call.
                        arc.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString(DateTime.UtcNow);

                        container.Add(arc);
                    }
                }
            }

            return container;

        }
        /// <summary>
        /// Gets list of <see cref="Arc"/> instances.
        /// </summary>
        /// <returns>list of Arc entities <see cref="Arc"/> objects </returns>
        [SwaggerOperation(Tags = new[] { "Arcs" })]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public ArcContainer GetData(string token, Guid? guid = null, float? minLon = null, float? minLat = null, float? maxLon = null, float? maxLat = null)
        {
            ArcContainer container = new ArcContainer();
            var query = new MisticDatabaseLink();

            query.CommandType = CommandType.Text;
            // The culture is cloned because the current culture may be read-only, and its decimal
            // separator is forced to "." so the float bounds written into the SQL text read as
            // numbers; under a culture with a comma separator, 9.5 would otherwise render as
            // "9,5".
            var culture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = ".";
            // The LEFT JOIN keeps arcs that have no road name, unlike the listing query. Geometry
            // text is produced only for LineString shapes; any other type, or no shape at all,
            // yields NULL and so an arc with an empty Geometries list.
            string sqlQuery = $@"SELECT
										A.GUID,
										A.id_arc AS Code,				
										N.road_name AS Description,
										CASE
												WHEN the_geom_native IS NOT NULL AND the_geom_native.STGeometryType() = 'LineString'
														THEN ST.AsText(the_geom)
												ELSE NULL
										END AS the_geom
										FROM S_ARC A
										LEFT JOIN S_TOPONOM_AUX_ARC_NAMES N ON (N.id_arc = A.id_arc)
										WHERE (disabled = 0)";
            //If we are looking based on selected square cordinates, this cordinates must be valid!
            if (minLon != null && minLat != null && maxLon != null && maxLat != null)
            {
                // Reached only when all four bounds are given, and guid is then ignored. The box
                // becomes a closed five-point polygon in SRID 4326 and the base query is appended
                // with an STIntersects filter. Example: minLon 9, minLat 45, maxLon 10, maxLat 46
                // gives POLYGON((9 45, 10 45, 10 46, 9 46, 9 45)), and only arcs touching that
                // square are returned.
                sqlQuery = $@"
				    DECLARE @h geometry; 
			        DECLARE @x1 AS float;
			        SET @x1 = {minLon.Value.ToString(culture)};
			        DECLARE @y1 AS float;
			        SET @y1 = {minLat.Value.ToString(culture)};
			        DECLARE @x2 AS float;
			        SET @x2 = {maxLon.Value.ToString(culture)};
			        DECLARE @y2 AS float;
			        SET @y2 = {maxLat.Value.ToString(culture)};
			        DECLARE @sAreaDefinition AS VARCHAR(MAX);
			        SET @sAreaDefinition = 'POLYGON((' + CAST(@x1 AS VARCHAR(MAX)) + ' ' + CAST(@y1 AS VARCHAR(MAX)) + ', ' + CAST(@x2 AS VARCHAR(MAX)) + ' ' + CAST(@y1 AS VARCHAR(MAX)) + ', ' + CAST(@x2 AS VARCHAR(MAX)) + ' ' + CAST(@y2 AS VARCHAR(MAX)) + ', ' + CAST(@x1 AS VARCHAR(MAX)) + ' ' + CAST(@y2 AS VARCHAR(MAX)) + ', ' + CAST(@x1 AS VARCHAR(MAX)) + ' ' + CAST(@y1 AS VARCHAR(MAX)) + '))';
			        SET @h = geometry::STGeomFromText(@sAreaDefinition, 4326); 

			        DECLARE @center_x AS float;
			        DECLARE @center_y AS float;
			        SET @center_x = (@x1 + @x2) / 2;
			        SET @center_y = (@y1 + @y2) / 2;
			        DECLARE @center geography = 'POINT(' + CAST(@center_x AS VARCHAR(MAX)) + ' ' + CAST(@center_y AS VARCHAR(MAX)) + ')'

			        {sqlQuery}           
					        AND (the_geom_native.STIntersects(@h) = 1)
			    ";
            }
            //Otherwise return all arcs in table
            else
            {
                if (guid != null)
                {
                    // Only applied when the box is incomplete; with neither a full box nor a guid
                    // every enabled arc is returned.
                    sqlQuery = $"{sqlQuery} AND A.GUID = \'{guid.ToString()}\' ";
                }
            }


            using (DataTable table = query.ExecuteQuery(sqlQuery))
            {
                if (table != null)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        Arc arc = new Arc();
                        arc.Code = row["Code"].ToString().Trim();
                        arc.Description = row["Description"].ToString().Trim();
                        arc.GUID = row["GUID"].ToString().Trim();
                        arc.Type = "ARC";
                        arc.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString(DateTime.UtcNow);
                        List<GeoInfo> geoInfos = new List<GeoInfo>();

                        // NULL here means no LineString, so Geometries stays an empty list rather
                        // than null.
                        if (row["the_geom"] != DBNull.Value)
                        {
                            // Convert wkt to Lat. and long.
                            double[][] latlonwkt = ConvertCoordinatesToArray(row["the_geom"].ToString());
                            // Each element is one vertex in text order; a line with three vertices
                            // yields three GeoInfo entries in the same order.
                            foreach (double[] latlon in latlonwkt)
                            {
                                GeoInfo newGeoInfo = new GeoInfo();
                                // The first ordinate of each pair goes to Longitude and the second
                                // to Latitude.
                                newGeoInfo.Latitude = latlon[1];
                                newGeoInfo.Longitude = latlon[0];
                                // The label is fixed; the parsed numbers are passed through as
                                // they come from the database.
                                newGeoInfo.Projection = "EPSG:4326 / WGS 84";
                                newGeoInfo.Direction = null;
                                geoInfos.Add(newGeoInfo);
                            }
                        }
                        arc.Geometries = geoInfos;
                        container.Add(arc);
                    }
                }
            }
            return container;
        }
        /// <summary>
        /// Gets an <see cref="Arc"/> equipment.
        /// </summary>
        /// <param name="guid">Arc equipment guid</param>
        /// <returns>An <see cref="Arc"/> object</returns>
        [SwaggerOperation(Tags = new[] { "Arcs" })]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Arc GetEquipment(Guid guid, string token)
        {
            // An empty guid skips the lookup and falls through to the 404 at the end.
            if (!Guid.Empty.Equals(guid))
            {
                Arc arc = new Arc();
                var query = new MisticDatabaseLink();
                query.CommandType = CommandType.Text;

                // The guid is written in its standard hyphenated form into the quoted comparison.
                string sqlQuery = $@"SELECT 
										A.GUID,
										A.id_arc AS Code,				
										N.road_name AS Description,
										CASE
												WHEN the_geom_native IS NOT NULL AND the_geom_native.STGeometryType() = 'LineString'
														THEN ST.AsText(the_geom)
												ELSE NULL
										END AS the_geom
										FROM S_ARC A
										LEFT JOIN S_TOPONOM_AUX_ARC_NAMES N ON (N.id_arc = A.id_arc)
										WHERE (disabled = 0) 
										AND A.GUID = '{guid.ToString()}'";

                using (DataTable table = query.ExecuteQuery(sqlQuery))
                {
                    // Zero rows, like a null table, leave the block without returning and reach
                    // the 404.
                    if (table != null && table.Rows.Count > 0)
                    {
                        // Every row writes into the same Arc, so if the LEFT JOIN yields several
                        // name rows for one arc, the last row's values are the ones returned.
                        foreach (DataRow row in table.Rows)
                        {
                            arc.Code = row["Code"].ToString().Trim();
                            arc.Description = row["Description"].ToString().Trim();
                            arc.GUID = row["GUID"].ToString().Trim();
                            arc.Type = "ARC";
                            arc.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString(DateTime.UtcNow);
                            List<GeoInfo> geoInfos = new List<GeoInfo>();

                            if (row["the_geom"] != DBNull.Value)
                            {
                                // Convert wkt to Lat. and long.
                                double[][] latlonwkt = ConvertCoordinatesToArray(row["the_geom"].ToString());
                                foreach (double[] latlon in latlonwkt)
                                {
                                    GeoInfo newGeoInfo = new GeoInfo();
                                    newGeoInfo.Latitude = latlon[1];
                                    newGeoInfo.Longitude = latlon[0];
                                    newGeoInfo.Projection = "EPSG:4326 / WGS 84";
                                    newGeoInfo.Direction = null;
                                    geoInfos.Add(newGeoInfo);
                                }
                            }
                            arc.Geometries = geoInfos;

                        }

                        return arc;
                    }
                }
            }
            // A null or empty result table and an empty guid all end here with 404.
            HttpResponseMessage message = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(message);
        }
        /// <summary>
        /// Gets supported measures by an <see cref="Arc"/>.
        /// </summary>
        /// <returns>An <see cref="SupportedMeasuresContainer"/> instances.</returns>
        [SwaggerOperation(Tags = new[] { "Arcs" })]
        [HttpGet]
        public SupportedMeasuresContainer SupportedMeasures(Guid guid, string token)
        {
            // The list does not depend on guid: both overloads return the same eight entries built
            // by GetSupportedMeasurements with its default 300-second period.
            return GetSupportedMeasurements();
        }
        /// <summary>
        /// Gets supported measures by an <see cref="Arc"/>.
        /// </summary>
        /// <returns>An <see cref="SupportedMeasuresContainer"/> instances.</returns>
        [SwaggerOperation(Tags = new[] { "Arcs" })]
        [ActionName("SupportedMeasures")]
        [HttpGet]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public SupportedMeasuresContainer SupportedMeasures(string token)
        {
            // Same fixed list as the guid overload, for callers that name no arc.
            return GetSupportedMeasurements();
        }
        /// <summary>
        /// Gets measurements.
        /// </summary>
        /// 
        /// <param name="guid">Arc guid</param>
        /// <param name="fromDate">From Date</param>
        /// <param name="toDate">To Date</param>
        /// <returns>An <see cref="Measurement"/> instances</returns>
        [SwaggerOperation(Tags = new[] { "Arcs" })]
        [ActionName("measures")]
        [HttpGet]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public Measurement GetMeasurement(Guid guid, string token, DateTime fromDate, DateTime toDate)
        {
            // only last 24 hours
            var from24Hours = DateTime.Now.AddHours(-24);
            // The window is measured from local DateTime.Now and only fromDate is bounded; toDate
            // may lie in the future. With now at 10:00, a fromDate of 09:59 the day before is
            // rejected, as is any fromDate later than toDate. This check runs before the guid
            // check, so bad dates with an empty guid give 400, not 404.
            if (fromDate < from24Hours || fromDate > toDate)
            {
                var bodyError = new Error("Error in input date parameters. Supported only last 24 h");
                var resp = Request.CreateResponse(HttpStatusCode.BadRequest, bodyError);

                throw new HttpResponseException(resp);
            }

            if (!Guid.Empty.Equals(guid))
            {
                Measurement measurement = new Measurement();
                var query = new MisticDatabaseLink();
                query.CommandType = CommandType.Text;

                // The id starts at -1 and is filled by ExecuteScalar through the ref argument from
                // the @arcGuid lookup.
                int arcId = -1;
                query.AddParameter("arcGuid", guid);
                // Unlike the queries built as text, this lookup binds the guid as the @arcGuid
                // parameter.
                query.ExecuteScalar("select ID_ARC from S_ARC where GUID = @arcGuid", ref arcId);

                // The single id is passed as the whole arc list, the dates in the sortable "s"
                // format (yyyy-MM-ddTHH:mm:ss), with contest ASN and the D_ASN_ARC_15 table; class
                // and day type are left null.
                string sqlQuery = $@"
					EXEC [dbo].[GetArcMeasures]
					@arcList = N'{arcId}',
					@startDate = N'{fromDate:s}',
					@endDate = N'{toDate:s}',
					@contest = N'ASN',
					@class = null,
					@asnTableName = N'D_ASN_ARC_15',
					@daytype = null
				";

                DataTable table = query.ExecuteQuery(sqlQuery);

                if (table != null)
                {
                    // The three arrays are index-aligned: the column read, the key sent, and the
                    // lowest accepted value. Travel time must be at least 1, the other three at
                    // least 0.
                    string[] measurecodes = { "flow", "t_time", "speed", "dens" };
                    string[] measureTypes = { "FLOW", "TRAVEL_TIME", "SPEED", "DENSITY" };
                    double[] lowFilters = { 0, 1, 0, 0 };

                    measurement.Measures = new List<Measure>();

                    foreach (DataRow row in table.Rows)
                    {
                        var measure = new Measure();

                        //Step code
                        DateTime retMeasureTime = DateTime.MinValue;
                        // A NULL STEP_CODE becomes -1, which leaves the time at MinValue and drops
                        // the row below.
                        int stepcode = row["STEP_CODE"] != DBNull.Value ? Convert.ToInt32(row["STEP_CODE"]) : -1;
                        if (stepcode >= 0)
                        {
                            TimeSpan ts = NewProfiler.GetTimeSpan(stepcode);
                            DateTime date = row["date"] != DBNull.Value ? Convert.ToDateTime(row["date"]) : DateTime.MinValue;

                            if (date > DateTime.MinValue)
                            {
                                // Only the hours, minutes and seconds of the step's TimeSpan are
                                // used, on the row's calendar date. If the step maps to 08:15:00,
                                // the measure time is that date at 08:15:00; any day component of
                                // the span is ignored.
                                retMeasureTime = new DateTime(date.Year, date.Month, date.Day, ts.Hours, ts.Minutes, ts.Seconds);
                            }
                        }

                        if (retMeasureTime != DateTime.MinValue)
                        {
                            // ToUniversalTime treats the built value, which has no kind, as local
                            // time; GetProfiles and GetForecasts send their times without this
                            // conversion.
                            measure.MeasureTimeUTC = Common.ConvertDateTimeToUTCString(retMeasureTime.ToUniversalTime());
                            measure.Data = new List<Datum>();

                            for (int i = 0; i < measurecodes.Length; i++)
                            {
                                Datum datum = new Datum();
                                datum.Key = measureTypes[i];
                                var th = lowFilters[i];
                                double val = row[measurecodes[i]] == DBNull.Value ? -1 : Convert.ToDouble(row[measurecodes[i]].ToString());

                                // Values under the bound, and NULLs, are both sent as "-1", so
                                // every measure carries all four keys. Example: t_time 0.5 gives
                                // "-1", while flow 0 passes as "0".
                                datum.Value = val < th ? "-1" : $"{val}";
                                measure.Data.Add(datum);
                            }

                            // Rows without a valid time are skipped, so Measures may be shorter
                            // than the result table, or empty.
                            measurement.Measures.Add(measure);
                        }
                    }
                }

                return measurement;
            }

            // Reached only when guid is empty.
            HttpResponseMessage message = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(message);
        }
        /// <summary>
        /// Gets available profiles supported by an <see cref="Arc"/>.
        /// </summary>
        /// <returns>An <see cref="AvailableProfilesContainer"/> instances.</returns>
        [SwaggerOperation(Tags = new[] { "Arcs" })]
        [HttpGet]
        public AvailableProfilesContainer AvailableProfiles(Guid guid)
        {
            AvailableProfilesContainer Container = new AvailableProfilesContainer();
            // Every measure reported here is labelled with a 300-second period.
            const int supportedAggregationPeriod = 300;

            var query = new MisticDatabaseLink();
            query.CommandType = CommandType.Text;

            // One candidate profile per day type known to MisticProfiler; the result lists only
            // those that have rows for this arc.
            List<DayType> dayTypes = MisticProfiler.AvailableDayTypes();
            foreach (DayType dayType in dayTypes)
            {
                // Each day type has its own history table named from its code; a code X maps to
                // D_HIS_ARC_X_5.
                string tableProfile = $"D_HIS_ARC_{dayType.Code}_5";

                object res1 = null;
                // Looking the name up in sys.objects first lets a day type without a table be
                // skipped rather than making the count query fail.
                query.ExecuteScalarObj($"select name from sys.objects where name='{tableProfile}'", ref res1);

                if (res1 != null && !string.IsNullOrEmpty(res1.ToString()))
                {
                    // Counts this arc's rows and, per measure, the rows with a non-negative value.
                    // The bound here is 0 for travel time as well, unlike the 1 used when measures
                    // are read.
                    string queryForProfile = $@"SELECT COUNT(*) AS nRec,
											SUM(CASE WHEN PRO.flow >= 0 THEN 1 ELSE 0 END) AS nFlow,
											SUM(CASE WHEN PRO.t_time >= 0 THEN 1 ELSE 0 END) AS nT_time,
											SUM(CASE WHEN PRO.speed >= 0 THEN 1 ELSE 0 END) AS nSpeed,
											SUM(CASE WHEN PRO.dens >= 0 THEN 1 ELSE 0 END) AS nDens
											FROM {tableProfile} PRO
											INNER JOIN S_ARC A ON PRO.ID_ARC = A.ID_ARC
											WHERE A.GUID = '{guid}'
					";
                    using (DataTable table = query.ExecuteQuery(queryForProfile))
                    {
                        if (table != null)
                        {
                            // An aggregate query without GROUP BY returns one row even when
                            // nothing matches, so Rows[0] exists.
                            var row = table.Rows[0];
                            // nRec is checked first because SUM over no rows is NULL; its text is
                            // then empty and Int32.Parse on the other columns would throw. With
                            // nRec 0 the day type is simply left out.
                            if (Int32.Parse(row["nRec"].ToString().Trim()) > 0)
                            {
                                List<SupportedMeasure> supportedMeasuresForProfile = new List<SupportedMeasure>();
                                AvailableProfile availableProfileForDay = new AvailableProfile();
                                availableProfileForDay.ProfileCode = dayType.Code;
                                availableProfileForDay.ProfileDescription = dayType.Description;

                                // Each measure is listed only if at least one row holds a
                                // non-negative value, so a listed profile may carry anywhere from
                                // zero to four measures.
                                if (Int32.Parse(row["nFlow"].ToString().Trim()) > 0)
                                {
                                    supportedMeasuresForProfile.Add(new SupportedMeasure() { AggregationPeriod = supportedAggregationPeriod, MeasureType = "FLOW", UnitOfMeasure = "Veh/h" });
                                }
                                if (Int32.Parse(row["nT_time"].ToString().Trim()) > 0)
                                {
                                    supportedMeasuresForProfile.Add(new SupportedMeasure() { AggregationPeriod = supportedAggregationPeriod, MeasureType = "TRAVEL_TIME", UnitOfMeasure = "Seconds" });
                                }
                                if (Int32.Parse(row["nSpeed"].ToString().Trim()) > 0)
                                {
                                    supportedMeasuresForProfile.Add(new SupportedMeasure() { AggregationPeriod = supportedAggregationPeriod, MeasureType = "SPEED", UnitOfMeasure = "Km/h" });
                                }
                                if (Int32.Parse(row["nDens"].ToString().Trim()) > 0)
                                {
                                    supportedMeasuresForProfile.Add(new SupportedMeasure() { AggregationPeriod = supportedAggregationPeriod, MeasureType = "DENSITY", UnitOfMeasure = "Veh/km" });
                                }

                                availableProfileForDay.SupportedMeasures = supportedMeasuresForProfile;
                                Container.Add(availableProfileForDay);
                            }
                        }
                    }
                }
            }

            // An empty guid is not rejected; an arc with no rows in any table gives an empty
            // container.
            return Container;
        }
        /// <summary>
        /// Gets profiles.
        /// </summary>
        /// 
        /// <param name="guid">Arc guid</param>
        /// <param name="fromTime">From time</param>
        /// <param name="toTime">To time</param>
        /// <param name="profileCode">The profile code, returned by <see cref="CrossingsController.AvailableProfiles"/> operation. This param is optional.</param>
        /// <returns>An <see cref="ProfilesContainer"/> instances.</returns>
        [SwaggerOperation(Tags = new[] { "Arcs" })]
        [ActionName("profiles")]
        [HttpGet]
        public ProfilesContainer GetProfiles(Guid guid, DateTime fromTime, DateTime toTime, string profileCode = null)
        {
            ProfilesContainer container = new ProfilesContainer();

            MisticDatabaseLink query = new MisticDatabaseLink();
            query.CommandType = CommandType.Text;

            //If profileCode is not present, it should be taken the active profile
            if (string.IsNullOrEmpty(profileCode))
            {
                DayType dayType = MisticProfiler.CurrentDayType(fromTime);
                // The null-conditional leaves profileCode null when no day type is active for that
                // time, sending it to the procedure fallback below.
                profileCode = dayType?.Code;
            }

            //When the active profile is not well defined should call to ProfilerDayTypeSelect
            if (string.IsNullOrEmpty(profileCode))
            {
                // Both bounds are the date of fromTime alone, so the procedure is asked about that
                // single day.
                string queryStr1 = "EXEC ProfilerDayTypeSelect @startDate = N'" + fromTime.ToString("yyyy-MM-dd") + "', @endDate = N'" + fromTime.ToString("yyyy-MM-dd") + "'";
                using (DataTable table = query.ExecuteQuery(queryStr1))
                {
                    //Take the first
                    if (table != null && table.Rows.Count > 0)
                    {
                        profileCode = table.Rows[0].Field<string>("DayType");
                    }
                }
            }

            // Neither source produced a code, so there is nothing to profile.
            if (string.IsNullOrEmpty(profileCode))
            {
                HttpResponseMessage message = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(message);
            }

            // Fill up response object
            Profile profile = new Profile();
            profile.ProfileCode = profileCode;
            profile.ProfileDescription = MisticProfiler.GetProfileDescription(profileCode);

            string dayTypeCode = null;
            // This day type is fetched for fromTime's date whatever profileCode was chosen above.
            // The procedure's rows are filtered by profileCode, which also labels the response.
            using (DataTable table = query.ExecuteQuery("EXEC ProfilerDayTypeSelect @startDate = N'" + fromTime.ToString("yyyy-MM-dd") + "', @endDate = N'" + fromTime.ToString("yyyy-MM-dd") + "'"))
            {
                //Take the first
                if (table != null && table.Rows.Count > 0)
                {
                    dayTypeCode = table.Rows[0].Field<string>("DayType");
                }
            }

            // Same parameterized id lookup as GetMeasurement; the id starts at -1 and is filled
            // through ref.
            int arcId = -1;
            query.AddParameter("arcGuid", guid);
            query.ExecuteScalar("select ID_ARC from S_ARC where GUID = @arcGuid", ref arcId);

            // profileCode is non-empty by this point, so @daytype always receives the quoted code.
            // Only fromTime and toTime bound the procedure's rows; no check here limits the span.
            string sqlQuery = $@"
					EXEC [dbo].[GetArcMeasuresProfiler]
					@arcList = N'{arcId}',
					@startDate = N'{fromTime:s}',
					@endDate = N'{toTime:s}',
					@contest = N'Profile',
					@class = null,
					@daytype = {(string.IsNullOrEmpty(profileCode) ? "null" : "N'" + profileCode + "'")}
				";

            using (DataTable table = query.ExecuteQuery(sqlQuery))
            {
                if (table != null)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        Measure measure = new Measure();

                        //Step code
                        DateTime retMeasureTime = DateTime.MinValue;
                        int stepcode = row["STEP_CODE"] != DBNull.Value ? Convert.ToInt32(row["STEP_CODE"]) : -1;
                        if (stepcode >= 0)
                        {
                            TimeSpan ts = NewProfiler.GetTimeSpan(stepcode);
                            DateTime date = row["date"] != DBNull.Value ? Convert.ToDateTime(row["date"]) : DateTime.MinValue;

                            if (date > DateTime.MinValue)
                            {
                                retMeasureTime = new DateTime(date.Year, date.Month, date.Day, ts.Hours, ts.Minutes, ts.Seconds);
                            }
                        }

                        if (retMeasureTime != DateTime.MinValue)
                        {
                            // Unlike GetMeasurement, the built time is sent without
                            // ToUniversalTime.
                            measure.MeasureTimeUTC = Common.ConvertDateTimeToUTCString(retMeasureTime);
                            measure.Data = new List<Datum>();

                            // The lower bounds match GetMeasurement's, but a value under its
                            // bound, NULL or unparsable is left out rather than sent as "-1".
                            // Example: t_time 0.4 adds no TRAVEL_TIME datum for that step.
                            AddProfileValue(row, "flow", "FLOW", 0, ref measure);
                            AddProfileValue(row, "t_time", "TRAVEL_TIME", 1, ref measure);
                            AddProfileValue(row, "speed", "SPEED", 0, ref measure);
                            AddProfileValue(row, "dens", "DENSITY", 0, ref measure);

                            // A step whose four values were all missing or filtered out is
                            // dropped.
                            if (measure.Data.Count > 0)
                            {
                                profile.Measures.Add(measure);
                            }
                        }
                    }
                }
            }

            // One profile is always returned once a profile code was found, even with no measures.
            container.Add(profile);

            return container;
        }
        /// <summary>
        /// Gets Forecasts.
        /// </summary>
        /// 
        /// <param name="guid">Arc guid</param>
        /// <param name="numForecasts">Number of forecasts</param>
        /// <returns>An <see cref="ProfilesContainer"/> instances.</returns>
        [SwaggerOperation(Tags = new[] { "Arcs" })]
        [ActionName("forecasts")]
        [HttpGet]
        public ProfilesContainer GetForecasts(Guid guid, int numForecasts)
        {
            ProfilesContainer container = new ProfilesContainer();

            // A negative count is rejected with 404; zero passes, gives TOP 0 and so an empty
            // profile.
            if (numForecasts < 0)
            {
                HttpResponseMessage message0 = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(message0);
            }

            MisticDatabaseLink query = new MisticDatabaseLink();
            query.CommandType = CommandType.Text;

            //If profileCode is not present, it should be taken the active profile
            string profileCode = string.Empty;
            // profileCode starts empty, so the day type current at DateTime.Now is always looked
            // up.
            if (string.IsNullOrEmpty(profileCode))
            {
                DayType dayType = MisticProfiler.CurrentDayType(DateTime.Now);
                profileCode = dayType?.Code;
            }

            if (string.IsNullOrEmpty(profileCode))
            {
                HttpResponseMessage message1 = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(message1);
            }

            // Fill up response object
            Profile profile = new Profile();
            profile.ProfileCode = profileCode;
            profile.ProfileDescription = MisticProfiler.GetProfileDescription(profileCode);

            // The window is numForecasts steps of 300 seconds from now: numForecasts 6 spans 1800
            // seconds, half an hour.
            int supportedResolution = 300;
            var fromTime1 = DateTime.Now;
            // Both TimeSpans are built from the full tick counts of the two instants, date
            // included, and GetStepCode converts each to a step code at the 300-second resolution.
            var fromTimeTs = new TimeSpan(fromTime1.Ticks);
            var toTimeTs = new TimeSpan(fromTime1.AddSeconds(supportedResolution * numForecasts).Ticks);
            int fromStepCode = NewProfiler.GetStepCode(fromTimeTs, supportedResolution);
            int toStepCode = NewProfiler.GetStepCode(toTimeTs, supportedResolution);
            // Keyed by rebuilt timestamp, so rows for the same date and step share one Measure.
            Dictionary<DateTime, Measure> measureMap = new Dictionary<DateTime, Measure>();

            // Rows come from the forecast table for this arc, dated today or later, with step
            // codes inside the window, ordered by step and limited to numForecasts rows.
            string sqlQuery = $@"SELECT TOP {numForecasts} PRE.STEP_CODE, PRE.date, PRE.flow, PRE.t_time, PRE.speed, PRE.dens
									FROM D_PRE_ARC_5 PRE
									INNER JOIN S_ARC A ON PRE.ID_ARC = A.ID_ARC
									WHERE A.GUID = '{guid.ToString()}' AND PRE.date >= '{fromTime1.Date.ToString("s")}' AND PRE.STEP_CODE >= {fromStepCode} AND PRE.STEP_CODE <= {toStepCode}
									ORDER BY STEP_CODE";

            using (DataTable table = query.ExecuteQuery(sqlQuery))
            {
                if (table != null)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        DateTime retMeasureTime = DateTime.MinValue;
                        int stepcode = row["STEP_CODE"] != DBNull.Value ? Convert.ToInt32(row["STEP_CODE"]) : -1;

                        //Step code
                        if (stepcode >= 0)
                        {
                            TimeSpan ts = NewProfiler.GetTimeSpan(stepcode);
                            DateTime date = row["date"] != DBNull.Value ? Convert.ToDateTime(row["date"]) : DateTime.MinValue;

                            if (date > DateTime.MinValue)
                            {
                                retMeasureTime = new DateTime(date.Year, date.Month, date.Day, ts.Hours, ts.Minutes, ts.Seconds);
                            }
                        }

                        if (retMeasureTime != DateTime.MinValue)
                        {
                            // The first row for a timestamp creates its Measure; any later row
                            // with the same timestamp appends its datums to that same Measure.
                            if (!measureMap.ContainsKey(retMeasureTime))
                            {
                                Measure newmeasure = new Measure();
                                newmeasure.MeasureTimeUTC = Common.ConvertDateTimeToUTCString(retMeasureTime);
                                newmeasure.Data = new List<Datum>();

                                measureMap.Add(retMeasureTime, newmeasure);
                            }

                            var measure = measureMap[retMeasureTime];

                            //"flow", "t_time", "speed", "dens"
                            AddProfileValue(row, "flow", "FLOW", 0, ref measure);
                            AddProfileValue(row, "t_time", "TRAVEL_TIME", 1, ref measure);
                            AddProfileValue(row, "speed", "SPEED", 0, ref measure);
                            AddProfileValue(row, "dens", "DENSITY", 0, ref measure);
                        }
                    }
                }
            }

            // Unlike GetProfiles, a Measure whose Data ended up empty is still added.
            foreach (var ms in measureMap.Values)
            {
                profile.Measures.Add(ms);
            }

            container.Add(profile);

            return container;
        }
        /// <summary>
        /// Get properties
        /// </summary>
        /// 
        /// <param name="guid">Object guid</param>         
        /// <returns>A <see cref="Measurement"/> instances.</returns>
        [SwaggerOperation(Tags = new[] { "Arcs" })]
        [ActionName("properties")]
        [HttpGet]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public Measurement GetProperties(Guid guid, string token)
        {
            // An empty guid is rejected before any query runs.
            if (guid == Guid.Empty)
            {
                HttpResponseMessage message = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(message);
            }
            List<string> propertyNames = new List<string>() { "CAPACITY", "LENGHT", "SPEED_LIMIT", "FREE_FLOW_TRAVEL_TIME", };
            var measurements = new Measurement();
            var query = new MisticDatabaseLink
            {
                CommandType = CommandType.Text
            };

            // Capacity is computed as lanes times 1800. Free-flow travel time is the S_ARC_TT
            // length times 3.6 divided by speedMax. The column aliases, including the spelling
            // LENGHT, must match propertyNames exactly, or the mapping will not find them.
            const string sqlQuery = @"
		        SELECT 
		            A.[lanes] * 1800 as [CAPACITY],
		            A.[length] as [LENGHT],
		            ATT.[speedMax] as [SPEED_LIMIT],
		            ATT.[length] * 3.6 / ATT.[speedMax] as [FREE_FLOW_TRAVEL_TIME]
		        FROM [dbo].[S_ARC] A
		        INNER JOIN [dbo].[S_ARC_TT] ATT ON A.[ID_ARC] = ATT.[ID_ARC]
		        WHERE guid = @arcGuid";

            // The guid is bound as @arcGuid. Example of the computed columns: 2 lanes give
            // CAPACITY 3600; a length of 500 at speedMax 50 gives FREE_FLOW_TRAVEL_TIME 500 * 3.6
            // / 50 = 36.
            query.AddParameter("arcGuid", guid);
            var table = query.ExecuteQuery(sqlQuery);

            // PropertiesHelper receives the result table and the four names and builds the
            // returned Measurement from them.
            return PropertiesHelper.MapPropertiesToMeasures(table, propertyNames);
        }

        #region Utils

        /// <summary>
        /// Convert coordinates string to array.
        /// </summary>
        /// <param name="wkt"></param>
        /// <returns></returns>
        public static double[][] ConvertCoordinatesToArray(string wkt)
        {
            // A null or empty string skips parsing and returns an empty array, so callers add no
            // GeoInfo.
            if (!string.IsNullOrEmpty(wkt))
            {
                // Remove LINESTRING keyword from wkt
                string trimmedwkt = wkt.Replace("LINESTRING(", "").Replace(")", "");
                // All ')' are already gone after the first replacement, so this one only strips a
                // "POINT(" prefix; a point text thus parses to a single pair.
                trimmedwkt = trimmedwkt.Replace("POINT(", "").Replace(")", "");
                //create array with Lat and Lon coordinate strings
                string[] coordArr = trimmedwkt.Split(',');
                // One slot per comma-separated pair. Example: "LINESTRING(9.1 45.2,9.3 45.4)"
                // becomes "9.1 45.2,9.3 45.4" and gives two pairs.
                double[][] results = new double[coordArr.Length][];


                for (int coordCounter = 0; coordCounter < coordArr.Length; coordCounter++)
                {
                    double[] latlon = new double[2];

                    // Tokens are taken by position, so each pair must be exactly "x y": a space
                    // after a comma would put an empty string at index 0 and double.Parse would
                    // throw.
                    string[] splitOnCoord = coordArr[coordCounter].Split(' ');
                    // InvariantCulture reads "." as the decimal point whatever the server culture.
                    // Index 0 holds the first ordinate of the pair, index 1 the second.
                    latlon[0] = double.Parse(splitOnCoord[0], System.Globalization.CultureInfo.InvariantCulture);
                    latlon[1] = double.Parse(splitOnCoord[1], System.Globalization.CultureInfo.InvariantCulture);

                    results[coordCounter] = latlon;
                }
                return results;

            }
            return new double[0][];
        }

        private string GetWhereClause(string filters, MisticDatabaseLink query)
        {
            List<string> conditions = new List<string>();
            // filters is read as semicolon-separated key:value items. Example:
            // "code:12;description:Main" adds @filter0 = "%12%" and @filter1 = "%Main%" and
            // returns "A.ID_ARC LIKE @filter0 AND N.road_name LIKE @filter1".
            string[] filterItems = filters.Split(';');

            foreach (var filterItem in filterItems)
            {
                // Only the text between the first and second colon is used as the value, so
                // "description:A:B" searches for "%A%". A code or description item with no colon
                // has no parts[1] and throws.
                string[] parts = filterItem.Split(':');

                // subSystemDescription, type and unknown keys add nothing; keys are compared
                // case-sensitively.
                switch (parts[0])
                {
                    case "subSystemDescription":
                        continue;
                    case "type":
                        continue;
                    case "code":
                        // Naming the parameter after the current condition count keeps names
                        // unique within one call, since every case that adds a parameter also adds
                        // a condition.
                        string codeParameter = "filter" + conditions.Count;
                        // The value is wrapped in % so LIKE matches it anywhere in the column.
                        query.AddParameter(codeParameter, "%" + parts[1] + "%");
                        conditions.Add("A.ID_ARC LIKE @" + codeParameter);
                        break;
                    case "description":
                        string descriptionParameter = "filter" + conditions.Count;
                        query.AddParameter(descriptionParameter, "%" + parts[1] + "%");
                        conditions.Add("N.road_name LIKE @" + descriptionParameter);
                        break;
                    default:
                        continue;
                }
            }
            // "1 = 1" keeps the caller's "and (...)" valid when no item produced a condition.
            return conditions.Count > 0 ? string.Join(" AND ", conditions) : "1 = 1";
        }

        private string GetSortConditions(string stringSort)
        {
            // Used when stringSort is null or empty, or when it names an unknown property.
            string sortCondition = "A.ID_ARC ASC"; // default
            if (!string.IsNullOrEmpty(stringSort))
            {
                // stringSort is a JSON array of objects with property and direction, and only the
                // first element is read. Example: [{"property":"description","direction":"desc"}]
                // gives "N.road_name DESC".
                List<dynamic> sortArray = JsonConvert.DeserializeObject<List<dynamic>>(stringSort);
                string[] sortItem = new string[2];
                sortItem[0] = sortArray[0]["property"].Value;
                sortItem[1] = sortArray[0]["direction"].Value;
                // Any direction other than DESC, compared in any case after trimming, becomes ASC,
                // so the IsNullOrWhiteSpace fallbacks below never apply.
                sortItem[1] = string.Equals(sortItem[1]?.Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";

                // Property names compare case-insensitively, and the returned text is always one
                // of four fixed strings.
                switch (sortItem[0].ToLowerInvariant())
                {
                    case "code":
                        sortCondition = "A.ID_ARC " + (!string.IsNullOrWhiteSpace(sortItem[1]) ? sortItem[1] : "ASC");
                        break;
                    case "description":
                        sortCondition = "N.road_name " + (!string.IsNullOrWhiteSpace(sortItem[1]) ? sortItem[1] : "ASC");
                        break;
                    default:
                        sortCondition = "A.ID_ARC ASC";
                        break;
                }
            }
            return sortCondition;
        }

        /// <summary>
        /// Both callers use the default, so every entry carries a 300-second period.
        /// </summary>
        private SupportedMeasuresContainer GetSupportedMeasurements(int supportedResolution = 300)
        {
            // The first four types are the keys used by the measure, profile and forecast actions;
            // the four with a _properties suffix are listed with their own units.
            SupportedMeasuresContainer container = new SupportedMeasuresContainer()
            {
                new SupportedMeasure(){AggregationPeriod = supportedResolution, MeasureType = "FLOW", UnitOfMeasure = "Veh/h" },
                new SupportedMeasure(){AggregationPeriod = supportedResolution, MeasureType = "TRAVEL_TIME", UnitOfMeasure = "Seconds" },
                new SupportedMeasure(){AggregationPeriod = supportedResolution, MeasureType = "SPEED", UnitOfMeasure = "Km/h" },
                new SupportedMeasure(){AggregationPeriod = supportedResolution, MeasureType = "DENSITY", UnitOfMeasure = "Veh/km" },

                new SupportedMeasure(){AggregationPeriod = supportedResolution, MeasureType = "FREE_FLOW_TRAVEL_TIME_properties", UnitOfMeasure = "s" },
                new SupportedMeasure(){AggregationPeriod = supportedResolution, MeasureType = "LENGTH_properties", UnitOfMeasure = "m" },
                new SupportedMeasure(){AggregationPeriod = supportedResolution, MeasureType = "FREE_FLOW_SPEED_properties", UnitOfMeasure = "km/h" },
                new SupportedMeasure(){AggregationPeriod = supportedResolution, MeasureType = "CAPACITY_properties", UnitOfMeasure = "Veh/km" },
            };

            return container;
        }
        /// <summary>
        /// Adds one datum to measure.Data when the column holds a value at or above
        /// firstValidvalue; NULLs, lower values and any exception, including a missing column, an
        /// unparsable value or a null Data list, add nothing. Callers create Data beforehand, since
        /// otherwise every call would be silently swallowed.
        /// </summary>
        private void AddProfileValue(DataRow row, string ColumnName, string key, double firstValidvalue, ref Measure measure)
        {
            try 
            {
                if (row[ColumnName] != DBNull.Value)
                {
                    double val = Convert.ToDouble(row[ColumnName].ToString());

                    //Lets filter it
                    if (val >= firstValidvalue)
                    {
                        
                        Datum datum = new Datum();
                        datum.Key = key;
                        // The value is written back with the current culture's formatting, so the
                        // text may differ from how the database stored it.
                        datum.Value = $"{val}";
                        measure.Data.Add(datum);
                    }
                }
            }
            catch 
            {
            }
        }
        #endregion
    }
}
