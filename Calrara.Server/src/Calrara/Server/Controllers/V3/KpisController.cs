/*
 * Serves the V3 Kpi HTTP endpoints: listing Kpis, fetching one Kpi, listing supported measures,
 * and reading and posting measurements. Each guid-taking read first resolves the guid to a numeric
 * database id with Common.GetEquipmentID under the "kpi" category; an empty guid or an id of -1
 * ends in a 404 Not Found. Listing, single lookups, the two overloads without a simulation id, and
 * posting are handed to Common. Supported measures and simulation-scoped measurements are read
 * directly through OmniaDatabaseLink with inline SQL, and database failures there become 500
 * responses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using Calrara.Server.Services;
using Swashbuckle.Swagger.Annotations;
using Calrara.Server.Controllers.V1;

namespace Calrara.Server.Controllers.V3
{
    public partial class KpisController : ApiController
    {
        /// <summary>
        /// Handed to Common.PostMeasurement when a measurement is posted.
        /// </summary>
        OmniaWebAPIService _service;
        /// <summary>
        /// Category key sent with every Common call in this file, so the shared helpers work on
        /// Kpis rather than another equipment kind.
        /// </summary>
        private readonly string name = "kpi";
        public KpisController(OmniaWebAPIService service)
        {
            _service = service;
        }
        /// <summary>
        /// Retreives all Kpis available in the OMNIA DB
        /// </summary>
        /// <returns>A Kpi collection containing all (non deleted) Kpis</returns>
        [SwaggerOperation(Tags = new[] { "Kpis" })]
        [ActionName("index")]        
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public KpiContainer GetData(string token)
        {
            // No id is passed, so the generic helper returns the whole collection, which is cast
            // to KpiContainer.
            return (KpiContainer)Common.GetEquipments<KpiContainer>(this.name, token, base.Url);
        }
        /// <summary>
        /// Returns all info about a Kpi identified by its guid
        /// </summary>
        /// <param name="guid">the guid of the requested Kpi</param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Kpis" })]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]        
        public Kpi GetEquipment(Guid guid, string token)
        {
            // An empty guid skips the database lookup and falls through to the 404 below.
            if (Guid.Empty != guid)
            {
                // The code treats -1 as "no Kpi with this guid".
                var eqId = Common.GetEquipmentID(guid, this.name);
                // Passing false and the resolved id narrows the generic query to one Kpi, so the
                // result is cast to Kpi rather than the container.
                if (eqId != -1)
                    return (Kpi)Common.GetEquipments<Kpi>(this.name, token, base.Url,false,eqId);
            }
            // Reached for an empty guid or an unknown one; throwing HttpResponseException makes
            // Web API answer 404 with no body.
            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// Retreive a list of measures supported by a specific Kpi
        /// </summary>
        /// <param name="guid">The guid of the Kpi to query</param>
        /// <returns>A SupportedMeasureContainer containing a list of supported measures for the selected Kpi</returns>
        [SwaggerOperation(Tags = new[] { "Kpis" })]
        [HttpGet]        
        public SupportedMeasuresContainer SupportedMeasures(Guid guid, string token)
        {
            // Only the empty guid is rejected here. An unknown non-empty guid is not a 404: the
            // SQL simply matches no rows and an empty container is returned.
            if (guid == Guid.Empty)
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.NotFound));
            // The guid string becomes the @Guid query parameter rather than being spliced into the
            // SQL.
            return GetSupportedMeasures(guid.ToString());
        }

        /// <summary>
        /// Retreive a list of all measures supported by Kpis
        /// </summary>
        /// <returns>A SupportedMeasureContainer containing a list of supported measures for all Kpis</returns>
        [SwaggerOperation(Tags = new[] { "Kpis" })]
        [ActionName("SupportedMeasures")]        
        [HttpGet]
        public SupportedMeasuresContainer SupportedMeasures(string token)
        {
            // Calling without a guid selects the all-Kpi branch of GetSupportedMeasures.
            return GetSupportedMeasures();
        }

        /// <summary>
        /// Retreives measures for a specific Kpi in a specific time interval
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Kpis" })]
        [ActionName("measures")]       
        [HttpGet]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public Measurement GetMeasurement(Guid guid, string token,int externalSimulationId, DateTime fromDate, DateTime toDate)
        {
            // Overload that scopes measurements to a simulation; an empty guid or unresolved Kpi
            // id ends in 404.
            if (Guid.Empty != guid)
            {
                int kpiId = Common.GetEquipmentID(guid, this.name);
                if (kpiId != -1)
                    return GetMeasurementFromDb(kpiId, fromDate, toDate,externalSimulationId);
            }
                // Shared 404 for both the empty guid and the -1 id case.
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.NotFound));

        }
        /// <summary>
        /// Overload without a simulation id: Common.GetMeasurement receives both the guid and the
        /// resolved id, and toDate may be null.
        /// </summary>
        [SwaggerOperation(Tags = new[] { "Kpis" })]
        [ActionName("measures")]
        [HttpGet]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public Measurement GetMeasurement(Guid guid, string token, DateTime fromDate, DateTime? toDate)
        {
            if (Guid.Empty != guid)
            {
                int eqID = Common.GetEquipmentID(guid, this.name);
                if (eqID != -1)
                    return Common.GetMeasurement(guid, this.name,  fromDate, toDate, eqID);
            }
            throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.NotFound));
        }

        /// <summary>
        /// Same as the previous overload with no upper bound; null is passed as toDate.
        /// </summary>
        [SwaggerOperation(Tags = new[] { "Kpis" })]
        [ActionName("measures")]        
        [HttpGet]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public Measurement GetMeasurement(Guid guid, string token, DateTime fromDate)
        {
            if (Guid.Empty != guid)
            {
                int eqID = Common.GetEquipmentID(guid, this.name);
                if (eqID != -1)
                    return Common.GetMeasurement(guid, this.name,  fromDate, null, eqID);
            }
            throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.NotFound));
        }

        /// <summary>
        /// The guid is not resolved or checked here; Common.PostMeasurement receives it raw
        /// together with the request and the service.
        /// </summary>
        [SwaggerOperation(Tags = new[] { "Kpis" })]
        [ActionName("measures")]        
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostMeasurement(string token, Guid guid, Measurement tdata)
        {
            return Common.PostMeasurement(tdata, guid, this.name, Request, this._service);
        }

        /// <summary>
        /// With a null guid, lists distinct non-deleted measurement names and units across all
        /// Kpis. With a guid, lists only those mapped to that Kpi, plus the Kpi's forecast period.
        /// Any exception, including one from the row mapping, is replaced by a bodiless 500.
        /// </summary>
        SupportedMeasuresContainer GetSupportedMeasures(string guid = null)
        {
            try
            {
                SupportedMeasuresContainer smc = new SupportedMeasuresContainer();

                OmniaDatabaseLink db = new OmniaDatabaseLink();
                db.CommandType = CommandType.Text;

                string sqlStatement = string.Empty;

                if (guid == null)
                {
                    // NULL as ForecastPeriod keeps the column present, so the shared row mapping
                    // below works for both branches; every row from this query gets
                    // AggregationPeriod 0.
                    sqlStatement = "SELECT DISTINCT Name, MeasurementUnit, NULL as ForecastPeriod FROM KpiMeasurements where Deleted = 0";
                }
                else
                {
                    db.AddParameter("@Guid", guid);
                    // TM_KpiMeasurements is also read for MeasureTime further down, so the join
                    // can yield one row per stored value. GROUP BY collapses these to one row per
                    // name, unit and forecast period. The left join keeps Kpis that have no
                    // forecast, leaving their ForecastPeriod NULL.
                    sqlStatement = $@"
                        SELECT EM.Name, EM.MeasurementUnit, FO.ForecastPeriod 
                        FROM KpiMeasurements EM join TM_KpiMeasurements M on  M.KpiMeasurementID = EM.KpiMeasurementID join 
                            Kpis ES on M.KpiID = Es.KpiID left  join KpiForecasts FO on ES.KpiForecastId= FO.KpiForecastID
                        WHERE
                            ES.GUID = @Guid AND EM.Deleted=0 AND ES.Deleted=0
                        GROUP BY EM.Name, EM.MeasurementUnit,FO.ForecastPeriod 
                        ";
                }
                using (var table = db.ExecuteQuery(sqlStatement))
                {
                    // A null table is treated like no rows: an empty container is returned.
                    if (table != null)
                    {
                        foreach (DataRow row in table.Rows)
                        {
                            smc.Add(new SupportedMeasure()
                            {
                                AggregationPeriod = row["ForecastPeriod"] == DBNull.Value ? 0 : Convert.ToInt32(row["ForecastPeriod"]),
                                MeasureType = row["Name"].ToString(),
                                UnitOfMeasure = row["MeasurementUnit"].ToString()
                            });
                        }
                    }
                }
                return smc;
            }
            catch (Exception) { throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.InternalServerError)); }
        }

        /// <summary>
        /// Get measurements for a Kpi from db
        /// </summary>
        /// <param name="id"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        Measurement GetMeasurementFromDb(int id, DateTime fromDate, DateTime toDate, int externalSimulationId = -1)
        {
            try
            {
                // The empty statement works as a flag: it stays empty unless a simulation is
                // resolved, and then the method returns an empty Measurement without querying.
                string sqlStatement = $@"";
                Measurement measurements = new Measurement();
                measurements.Measures = new List<Measure>();

                OmniaDatabaseLink db = new OmniaDatabaseLink();
                db.CommandType = CommandType.Text;
                // An id of -1, whether defaulted or sent by the client, yields an empty
                // Measurement rather than an error.
                if (externalSimulationId!=-1)
                {
                    // A result of -1 is treated as no matching simulation and also leads to an
                    // empty result.
                    var omniaSimulationId = GetSimulationIDBasedOnStatus(db, externalSimulationId);
                    if (omniaSimulationId != -1)
                    {
                        // UTC inputs are shifted to server local time before becoming parameters;
                        // Local and Unspecified values pass unchanged. For example, 10:00Z on a
                        // UTC+1 server becomes 11:00.
                        if (fromDate.Kind == DateTimeKind.Utc)
                            fromDate = fromDate.ToLocalTime();
                        if (toDate.Kind == DateTimeKind.Utc)
                            toDate = toDate.ToLocalTime();
                        db.AddParameter("@FromDate", fromDate);
                        db.AddParameter("@ToDate", toDate);

                        // Only the integer ids are interpolated into the SQL; the dates go as
                        // parameters. BETWEEN includes both ends of the interval.
                        sqlStatement = $@"
                            SELECT TM.MeasureTime AS Timestamp, M.Name, TM.Measure 
                            FROM TM_KpiMeasurements TM 
                                INNER JOIN kpiMeasurements M ON TM.KpiMeasurementID = M.KpiMeasurementID
                            WHERE TM.kpiID ={id} AND SimulationID={omniaSimulationId} AND TM.MeasureTime BETWEEN @FromDate AND @ToDate   
                        ";
                    }
                }

                if (string.IsNullOrWhiteSpace(sqlStatement))
                    return measurements;

                using (var table = db.ExecuteQuery(sqlStatement))
                {
                    if (table == null) return measurements;
                    // Rows sharing a timestamp become one group and so one Measure. A NULL
                    // Timestamp would make Field<DateTime> throw, and that ends in a 500 below.
                    var groups = table.AsEnumerable().GroupBy(x => x.Field<DateTime>("Timestamp")).Select(g => g);


                    if (groups == null || !groups.Any())
                        return measurements;

                    foreach (var group in groups)
                    {
                        // Example: rows (12:00, "speed", 40) and (12:00, "flow", 300) become one
                        // Measure stamped with the UTC string for 12:00, with Data SPEED=40 and
                        // FLOW=300. Names are upper-cased, and values are kept as strings.
                        Measure measure = new Measure() { MeasureTimeUTC = Common.ConvertDateTimeToUTCString(group.Key), Data = new List<Datum>() };
                        foreach (var row in group)
                        {
                            Datum datum = new Datum() { Key = row["Name"].ToString().ToUpperInvariant(), Value = row["Measure"].ToString() };
                            measure.Data.Add(datum);
                        }
                        measurements.Measures.Add(measure);
                    }
                }
                return measurements;
            }
            catch (Exception ex)
            {
                // An HttpResponseException passes through as is. Any other exception becomes a 500
                // whose body is a Models.Error carrying the exception message.
                if (ex is HttpResponseException) throw ex;
                else throw new HttpResponseException(Request.CreateResponse(HttpStatusCode.InternalServerError,
                    new Models.Error("generic error:" + ex.Message)));
            }
        }
    }
}
