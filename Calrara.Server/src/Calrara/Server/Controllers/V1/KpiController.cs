/*
 * Serves KPI equipment over a versioned Web API: KpiContainer and Kpi are the XML-serializable
 * shapes, and KpisController exposes listing, lookup by GUID, supported measure types, and reading
 * and posting measurements. Every GUID-based action first resolves the GUID to a numeric equipment
 * ID through Common.GetEquipmentID, and an empty GUID or an ID of -1 ends in a 404. Measurement
 * reads build SQL in GetMeasurementFromDb, run it through OmniaDatabaseLink and group the rows by
 * timestamp into Measure objects. Posting is handed to Common.PostMeasurement together with the
 * injected service.
 */
using Calrara.Server.Models;
using Calrara.Server.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V1
{
    /// <summary>
    /// Contains a list of KPIs
    /// </summary>
    [XmlRoot("Kpis")]
    public class KpiContainer : List<Kpi>
    {
        public KpiContainer() : base() { }
    } 

    /// <summary>
    /// Data struct representing a Kpi
    /// </summary>
    public class Kpi :  Equipment, IParameters
    {
        public Kpi()
        {
            // The list starts empty rather than null, so parameters can be appended straight after
            // construction.
            Parameters = new List<EquipmentParameter>();            
        }

        /// <summary>
        /// Kpi Parameters
        /// </summary>
        [XmlArray("Parameters"), XmlArrayItem("KpiParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }
    }

    /// <summary>
    /// Manage Kpi controller
    /// </summary>
    public partial class KpisController : ApiController
    {
        //Service.
        OmniaWebAPIService m_service ;
        /// <summary>
        /// Equipment type key passed to each Common helper in this controller, for ID lookups,
        /// listing and posting.
        /// </summary>
        private readonly string name = "kpi";

        /// <summary>
        /// Initialize the controller with the specific service.
        /// </summary>       
        public KpisController(OmniaWebAPIService service)
        {
            // In this controller the service is only forwarded to Common.PostMeasurement.
            m_service = service;
        }

        /// <summary>
        /// GET /api/kpi/  
        /// Get all Kpis
        /// </summary>
        [ActionName("index")]
        [HttpGet]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public KpiContainer GetData(string token)
        {
            // Listing is delegated to the shared Common.GetEquipments helper, which receives the
            // type key, the caller's token and the request's UrlHelper; its result is cast to the
            // KPI container.
            return (KpiContainer)Common.GetEquipments<KpiContainer>(name ,token, Url);
        }

        /// <summary>
        /// GET /api/kpi?guid={guid}
        /// Get a Kpi based on guid.
        /// </summary>
        [ActionName("index")]
        [HttpGet]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public Kpi GetEquipment(Guid guid, string token)
        {
            HttpResponseMessage response;
            // An empty GUID skips the lookup entirely and goes straight to the 404 below.
            if (System.Guid.Empty != guid)
            {
                // A result of -1 is treated as no matching KPI, which also leads to the 404.
                var id = Common.GetEquipmentID(guid, name);                             
                // This is the same helper GetData uses, called with the extra false flag and the
                // resolved id, and cast to a single Kpi instead of a container.
                if (id != -1) return (Kpi)Common.GetEquipments<Kpi>(name,token, Url, false, id); 
            }
            
            response = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(response);
        }

        /// <summary>
        /// GET: /api/kpi/SupportedMeasures?guid={guid}
        /// Returns a list of all Supported Measures for a specific Kpi
        /// </summary>
        /// <param name="guid">KPI GUID</param>
        [ActionName("SupportedMeasures")]
        [HttpGet]
        public SupportedMeasuresContainer SupportedMeasures(Guid guid, string token)
        {
            // An empty GUID gets a 404 here instead of falling back to the all-KPI list served by
            // the other overload.
            if (guid == System.Guid.Empty)
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.NotFound));

            // Passing a non-null string makes GetSupportedMeasures run its per-KPI query bound to
            // @Guid.
            return GetSupportedMeasures(guid.ToString());
        }

        /// <summary>
        /// GET: /api/kpi/SupportedMeasures
        /// Returns a list of all Supported Measures for all KPIs
        /// </summary>        
        [ActionName("SupportedMeasures")]
        [HttpGet]
        public SupportedMeasuresContainer SupportedMeasures(string token)
        {
            // A null guid selects the distinct query over every non-deleted measurement
            // definition.
            return GetSupportedMeasures(null);
        }

        /// <summary>
        /// GET: api/kpi/measures?guid={guid}&externalSimulationId={externalSimulationId}&fromDate={fromDate}&toDate={toDate}
        /// Query param fromDate mandatory, query param toDate mandatory
        /// Returns a list of Measurements.
        /// </summary>
        [ActionName("measures")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Measurement GetMeasurement(Guid guid, string token, int externalSimulationId, DateTime fromDate, DateTime toDate)
        {
            if (System.Guid.Empty != guid)
            {
                var id = Common.GetEquipmentID(guid, name);                
                // The external simulation id is passed on, so only rows of the matching internal
                // simulation are returned, within fromDate and toDate inclusive.
                if (id != -1) return GetMeasurementFromDb(id,externalSimulationId,fromDate, toDate);                
            }

            throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.NotFound));
        }

        /// <summary>
        /// GET: api/kpi/measures?guid={guid}&fromDate={fromDate}&toDate={toDate}
        /// Query param fromDate mandatory
        /// Returns a list of Measurements.
        /// </summary>
        /// <param name="guid">KPI GUID</param>
        /// <param name="fromDate">Period start date</param>
        /// <param name="toDate">Period end date</param>
        [ActionName("measures")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Measurement GetMeasurement(Guid guid, string token, DateTime fromDate, DateTime? toDate) // api/kpi/measures?guid={guid}&fromDate={fromDate}&toDate={toDate}  
        {
            if (System.Guid.Empty != guid)
            {
                var id = Common.GetEquipmentID(guid, name);                
                // Passing -1 as the external simulation id sends the read down the branch that
                // only includes simulations with no SimulationGroupID.
                if (id != -1) return GetMeasurementFromDb(id,-1,fromDate, toDate);                
            }

            throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.NotFound));
        }

        /// <summary>
        /// GET: api/kpi/measures?guid={guid}&fromDate={fromDate}
        /// Query param fromDate mandatory
        /// Returns a list of Measurements.
        /// </summary>
        /// <param name="guid">KPI GUID</param>
        /// <param name="fromDate">Period start date</param>
        [ActionName("measures")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Measurement GetMeasurement(Guid guid, string token, DateTime fromDate)
        {
            if (System.Guid.Empty != guid)
            {
                var id = Common.GetEquipmentID(guid, name);
                // toDate is left at its null default, so the query filters with an open-ended
                // MeasureTime >= @FromDate.
                if (id != -1) return GetMeasurementFromDb(id, -1, fromDate);
            }

            throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.NotFound));
        }

        /// <summary>
        /// POST: api/kpi/measures?guid={guid}
        /// 
        /// Request: {
        ///	"measureTime" : "yyyy-MM-dd HH:mm:ss.fff",  example: "2016-02-10 06:30:00.001",
        ///	"measures" : [
        ///		{ "key" : "PhaseName/KpiType/Unit", "value" : "<Value to register>" }, ...
        ///	]
        /// }
        /// Returns the result of the operation. 
        /// </summary>
        /// <param name="guid">KPI GUID</param>
        /// <param name="tdata">Measurements</param>
        [ActionName("measures")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostMeasurement(string token, Guid guid, [FromBody] Measurement tdata)
        {
            // Validation, storage and the HTTP response are all produced by
            // Common.PostMeasurement; this action only supplies the type key, request and service.
            return Common.PostMeasurement(tdata, guid, name, Request, m_service);
        }
       
        #region Private Methods
        
        /// <summary>
        /// Gets Kpi measurement from DB.
        /// </summary>
        /// <param name="id">Equipment ID</param>
        /// <param name="externalSimulationId">External Simulation Id</param>
        /// <param name="fromDate">Period start date</param>
        /// <param name="toDate">Period end date</param>        
        /// <returns>Measurement model</returns>
        private Measurement GetMeasurementFromDb(int id, int externalSimulationId = -1, DateTime? fromDate = null, DateTime? toDate = null)
        {
            // Any exception other than HttpResponseException raised below is turned into a 500
            // whose Error body carries the exception message.
            try
            {
                string query = string.Empty;
                                                                                
                // Measures is created up front so each early return yields an empty list rather
                // than null.
                var res = new Measurement() { Measures = new List<Measure>() }; //Result
                
                OmniaDatabaseLink link = new OmniaDatabaseLink();
                link.CommandType = CommandType.Text;                

                //External simulation Id
                if (externalSimulationId != -1)
                {
                    // If the external id maps to no simulation (-1), query stays empty and the
                    // method returns the empty result further down.
                    var simulationID = GetSimulationIDBasedOnStatus(link, externalSimulationId);
                                        
                    if (simulationID != -1)                    
                    {                                                                                                        
                        //Convert the m_fromDate to Local
                        if (fromDate != null)
                        {
                            //Check Kind. Should be UTC
                            if (fromDate.Value.Kind == DateTimeKind.Utc)
                            {
                                // Only UTC-kind values are shifted; Local or Unspecified values
                                // pass through unchanged. For example, 10:00 UTC on a server at
                                // UTC+1 becomes 11:00 local.
                                fromDate = fromDate.Value.ToLocalTime();
                            }                                                        
                        }

                        //Convert the m_toDate to Local
                        if (toDate != null)
                        {
                            //Check Kind. Should be UTC
                            if (toDate.Value.Kind == DateTimeKind.Utc)
                            {
                                toDate = toDate.Value.ToLocalTime();
                            }                            
                        }

                        link.AddParameter("@FromDate", fromDate);
                        link.AddParameter("@ToDate", toDate);

                        // id and simulationID are ints formatted straight into the SQL, while the
                        // dates stay as parameters; BETWEEN includes both ends of the range.
                        query = string.Format(@"
                            SELECT TM.MeasureTime AS Timestamp, M.Name, TM.Measure 
                            FROM TM_KpiMeasurements TM 
                                INNER JOIN kpiMeasurements M ON TM.KpiMeasurementID = M.KpiMeasurementID
                            WHERE TM.kpiID ={0} AND SimulationID={1} AND TM.MeasureTime BETWEEN @FromDate AND @ToDate   
                        ", id, simulationID);
                    }                    
                }
                else
                {                    
                    //Convert the m_fromDate to Local
                    //Check Kind. Should be UTC
                    if (fromDate.Value.Kind == DateTimeKind.Utc)
                    {
                        // fromDate.Value is read without a null check, so this branch requires a
                        // fromDate; every caller in this class supplies one.
                        fromDate = fromDate.Value.ToLocalTime();                        
                    }

                    link.AddParameter("@FromDate", fromDate.Value, SqlDbType.DateTime);

                    //Convert the m_toDate to Local
                    if (toDate != null)
                    {
                        //Check Kind. Should be UTC
                        if (toDate.Value.Kind == DateTimeKind.Utc)
                        {
                            toDate = toDate.Value.ToLocalTime();                            
                        }
                                                
                        // @ToDate is only bound when a toDate exists, which matches
                        // GetMeasurementQueryDateTime referencing @ToDate only in that case.
                        link.AddParameter("@ToDate", toDate.Value, SqlDbType.DateTime);
                    }

                    query = GetMeasurementQueryDateTime(fromDate,toDate);                    
                }                

                // The query is empty only when the simulation lookup above returned -1.
                if (String.IsNullOrWhiteSpace(query))
                    return res;

                using (DataTable dt = link.ExecuteQuery(query))
                {
                    // A null table from the link is treated like no rows.
                    if (dt == null) return res;

                    //Group the results
                    var groups = from x in dt.AsEnumerable()
                                 group x by x.Field<DateTime>("Timestamp") into g
                                 select g;

                    // With no rows there are no groups, so the empty result is returned.
                    if((null==groups) || (!groups.Any())) return res;

                    // Each distinct timestamp becomes one Measure. For example, three rows at
                    // 06:30 named A, B and C produce one Measure holding three Datum entries.
                    foreach (var g in groups)
                    {
                        // The grouped timestamp is turned into the output string by
                        // Common.ConvertDateTimeToUTCString.
                        var m = new Measure()
                               {
                                   MeasureTimeUTC = Common.ConvertDateTimeToUTCString(g.Key),
                                   Data = new List<Datum>()
                               };

                        foreach (var s in g) //for each row
                        {
                            // Keys are upper-cased with the invariant culture, so they can differ
                            // in case from the names stored in the database; values are passed on
                            // as their string form.
                            var d = new Datum()
                            {
                                Key = s["Name"].ToString().ToUpperInvariant(),
                                Value = s["Measure"].ToString()
                            };
                                                            
                            m.Data.Add(d);
                        }
                        res.Measures.Add(m);
                    }            
                }
                
                return res;
            }            
            catch (Exception ex)
            {                
                // HttpResponseExceptions are rethrown as they are, so status codes set deeper in
                // the call chain reach the client unchanged.
                if (!(ex is HttpResponseException))
                {
                    //Error: Database Connection
                    throw new HttpResponseException(Request.CreateResponse(HttpStatusCode.InternalServerError, new Error(@"generic error:" + ex.Message)));
                }

                throw ex;
            } 
        }

        /// <summary>
        ///  Build and return the query to get Measurements from DB
        /// </summary>
        /// <param name="fromDate">Query from Date</param>
        /// <param name="toDate">Query to Date</param>        
        /// <returns>Query String</returns>
        private string GetMeasurementQueryDateTime(DateTime? fromDate, DateTime? toDate)
        {
            //Create query
            var query = $@"
                    SELECT TM.MeasureTime AS Timestamp, M.Name, TM.Measure  
                    FROM TM_KpiMeasurements TM INNER JOIN kpiMeasurements M ON TM.KpiMeasurementID = M.KpiMeasurementID
                        INNER JOIN Simulations S on TM.SimulationID=S.SimulationID
                    WHERE S.SimulationGroupID is NULL";

            // With both dates the range is inclusive; with only fromDate it is open-ended; with
            // neither, only the simulation group filter applies.
            if ((fromDate != null) && (toDate != null))
            {
                // The parameter names must match the ones GetMeasurementFromDb binds on the link.
                query += $" AND TM.MeasureTime BETWEEN @FromDate AND @ToDate";                
            }
            else if ((fromDate != null) && (toDate == null))
            {
                query += $" AND TM.MeasureTime >= @FromDate";                
            }
        
            return query;            
        }

        /// <summary>
        /// Get the supported measures of a specific KPI, or of all KPIs.
        /// </summary>
        /// <param name="guid">KPI guid</param>
        /// <returns>SupportedMeasuresContainer model</returns>
        private SupportedMeasuresContainer GetSupportedMeasures(string guid = null)
        {
            // Any failure, including a database error, ends as a bare 500 response with no body.
            try
            {
                var res = new SupportedMeasuresContainer();

                OmniaDatabaseLink link = new OmniaDatabaseLink() { CommandType = CommandType.Text };

                string query = string.Empty;
                if (guid == null)
                {
                    // ForecastPeriod is selected as NULL so that the row-mapping loop gives every
                    // measure type an AggregationPeriod of 0.
                    query = "SELECT DISTINCT Name, MeasurementUnit, NULL as ForecastPeriod FROM KpiMeasurements where Deleted = 0";
                }
                else
                {
                    // The GUID is bound as a parameter rather than concatenated into the SQL text.
                    link.AddParameter("@Guid", guid);
                    // Joining through TM_KpiMeasurements returns only measure types that have at
                    // least one stored measurement for this KPI; the left join keeps KPIs without
                    // a forecast, and GROUP BY collapses the repeated measurement rows into one
                    // row per name, unit and period.
                    query =
                        @"
                    SELECT EM.Name, EM.MeasurementUnit, FO.ForecastPeriod 
                    FROM KpiMeasurements EM join TM_KpiMeasurements M on  M.KpiMeasurementID = EM.KpiMeasurementID join 
                        Kpis ES on M.KpiID = Es.KpiID left  join KpiForecasts FO on ES.KpiForecastId= FO.KpiForecastID
                    WHERE
                        ES.GUID = @Guid AND EM.Deleted=0 AND ES.Deleted=0
                    GROUP BY EM.Name, EM.MeasurementUnit,FO.ForecastPeriod 
                    ";
                }

                using (DataTable dt = link.ExecuteQuery(query))
                {
                    if (dt != null)
                    {
                        foreach (DataRow r in dt.Rows) //for each row
                        {
                            // A DBNull ForecastPeriod maps to 0; any other value is converted with
                            // Convert.ToInt32.
                            var sml = new SupportedMeasure()
                            {
                                AggregationPeriod = r["ForecastPeriod"] == DBNull.Value ? 0 : Convert.ToInt32(r["ForecastPeriod"]),
                                MeasureType = r["Name"].ToString(),
                                UnitOfMeasure = r["MeasurementUnit"].ToString()
                            };

                            res.Add(sml);
                        }
                    }
                }

                return res;
            }
            catch (Exception)
            {
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.InternalServerError));
            }
        }

        #endregion
    }
}
