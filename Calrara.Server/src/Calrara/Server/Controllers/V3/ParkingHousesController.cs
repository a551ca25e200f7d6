using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using Calrara.Server.Models;
using Calrara.Server.Services;
using Swashbuckle.Swagger.Annotations;
using System.Data;
using System.Web.Http.Description;
using Calrara.Server.Controllers.V1;
using ParkingHouse = Calrara.Server.Controllers.V1.ParkingHouse;
using ParkingHouseContainer = Calrara.Server.Controllers.V1.ParkingHouseContainer;
using Measurement = Calrara.Server.Controllers.V1.Measurement;
using AlarmCollection = OmniaServer.DataLayer.V4.Alarms.AlarmCollection;

namespace Calrara.Server.Controllers.V3
{
    /// <summary>
    /// Web API controller for the machine to machine communication about parking houses
    /// </summary>
    public class ParkingHousesController : ApiController
    {
        /// <summary>
        /// Passed on to Common for the POST actions.
        /// </summary>
        OmniaWebAPIService _service;        

        public ParkingHousesController(OmniaWebAPIService service)
        {
            _service = service;
        }

        /// <summary>
        /// Get all parking houses currently defined on omnia DB
        /// </summary>
        /// <returns>An array of parking houses</returns>
        [SwaggerOperation(Tags = new[] { "ParkingHouses" })]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public ParkingHouseContainer GetData(string token)
        {
            return (ParkingHouseContainer)Common.GetEquipments<ParkingHouseContainer>("parkinghouse", token, base.Url);
        }

        /// <summary>
        /// get a specific parking house parameter
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "ParkingHouses" })]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public ParkingHouse GetEquipment(Guid guid, string token)
        {
            if (Guid.Empty != guid)
            {
                var eqId = Common.GetEquipmentID(guid, "parkinghouse");
                if (eqId != -1)
                    return (ParkingHouse)Common.GetEquipments<ParkingHouse>("parkinghouse", token, base.Url,false,eqId);
            }
            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// Get a group of equipment status
        /// </summary>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "ParkingHouses" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [ActionName("status")]
        [HttpGet]
        public List<Status> Status(string token)
        {
            return Common.GetStatus("parkinghouse");
        }
        
        /// <summary>
        /// Get a specific Equipment status based on its unique ID
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "ParkingHouses" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [ActionName("status")]
        [HttpGet]
        public Status Status(Guid guid, string token)
        {
            if (Guid.Empty != guid)
            {
                int eqID = Common.GetEquipmentID(guid, "parkinghouse");
                if (eqID != -1)
                    return Common.GetStatus(eqID, "parkinghouse");
            }
            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// Post a status of a specific equipment
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="token"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "ParkingHouses" })]
        [ActionName("status")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostStatus(Guid guid, string token, Status status)
        {
            // true marks an operational status; the diagnostic endpoint posts through the same
            // helper with false.
            return Common.PostStatus(status, guid, "parkinghouse", Request, this._service,true);
        }

        /// <summary>
        /// Retreives measures for a specific parking house in a specific time interval
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "ParkingHouses" })]
        [ActionName("measures")]
        [HttpGet]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public Measurement GetMeasurement(Guid guid, string token, DateTime fromDate, DateTime toDate)
        {
            if (Guid.Empty != guid)
            {
                int eqID = Common.GetEquipmentID(guid, "parkinghouse");
                if (eqID != -1)
                    return Common.GetMeasurement(guid, "parkinghouse", fromDate, toDate, eqID);
            }
            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// Post the statistics of the parking houses
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="token"></param>
        /// <param name="tdata"></param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "ParkingHouses" })]
        [ActionName("measures")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostMeasurement(string token, Guid guid, Measurement tdata)
        {
            return Common.PostMeasurement(tdata, guid, "parkinghouse", Request, this._service);
        }

        /// <summary>
        /// Retreive a list of measures supported by a specific parking house
        /// </summary>
        /// <param name="guid">The guid of the parking house to query</param>
        /// <returns>A SupportedMeasureContainer containing a list of supported measures for the selected parking house</returns>
        [SwaggerOperation(Tags = new[] { "ParkingHouses" })]
        [HttpGet]        
        public SupportedMeasuresContainer SupportedMeasures(Guid guid, string token)
        {
            SupportedMeasuresContainer smc = new SupportedMeasuresContainer();

            OmniaDatabaseLink db = new OmniaDatabaseLink();
            db.CommandType = CommandType.Text;

            // Stays 0 when the house has no parameter row; the result is then empty, not an error.
            int minAggregation = 0;

            // The guid comes from a typed Guid parameter, so its string form contains only hex
            // digits and dashes.
            string sqlStarement = string.Format("select TimeResolution from ParkingHouses P inner join TM_ParkingHouseParameters EP on P.ParkingHouseID = EP.ParkingHouseID  Where Guid = '{0}'", guid);
            using (var table = db.ExecuteQuery(sqlStarement))
            {
                if (table != null && table.Rows.Count > 0)
                {

                    // Only the first parameter row's TimeResolution is used; the cast fails if the
                    // column is not a non-null int.
                    minAggregation = (int)table.Rows[0]["TimeResolution"];

                    // Unlike the all-houses query, this one does not filter on Deleted.
                    sqlStarement = @"
                        SELECT EM.Name, EM.MeasurementUnit
                        FROM ParkingHouseMeasurements EM, TM_ParkingHouseMeasurements M, ParkingHouses ES
                        WHERE M.ParkingHouseID = Es.ParkingHouseID AND M.ParkingHouseMeasurementID = EM.ParkingHouseMeasurementID AND ES.GUID = '" + guid + @"' 
                        GROUP BY EM.Name, EM.MeasurementUnit
                    ";
                    using (var table2 = db.ExecuteQuery(sqlStarement))
                    {
                        if (table2 != null)
                        {
                            foreach (DataRow row in table2.Rows)
                            {
                                smc.Add(new SupportedMeasure()
                                {
                                    AggregationPeriod = minAggregation,
                                    MeasureType = row["Name"].ToString(),
                                    UnitOfMeasure = row["MeasurementUnit"].ToString()
                                });
                            }
                        }
                    }
                }
            }
            return smc;
        }

        /// <summary>
        /// Retreive a list of all measures supported by Parking Houses
        /// </summary>
        /// <returns>A SupportedMeasureContainer containing a list of supported measures for all parking houses</returns>
        [SwaggerOperation(Tags = new[] { "ParkingHouses" })]
        [ActionName("SupportedMeasures")]
        [HttpGet]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public SupportedMeasuresContainer SupportedMeasures(string token)
        {
            // Errors here return an empty list, whereas the KPI variant responds with 500.
            try
            {
                SupportedMeasuresContainer smc = new SupportedMeasuresContainer();

                OmniaDatabaseLink db = new OmniaDatabaseLink();
                db.CommandType = CommandType.Text;

                // A fixed 60 is reported for all houses instead of each house's own
                // TimeResolution.
                int minAggregation = 60;

                string sqlStarement = "SELECT DISTINCT Name, MeasurementUnit FROM ParkingHouseMeasurements WHERE Deleted = 0";
                using (var table2 = db.ExecuteQuery(sqlStarement))
                {
                    if (table2 != null)
                    {
                        foreach (DataRow row in table2.Rows)
                        {
                            smc.Add(new SupportedMeasure()
                            {
                                AggregationPeriod = minAggregation,
                                MeasureType = row["Name"].ToString(),
                                UnitOfMeasure = row["MeasurementUnit"].ToString()
                            });
                        }
                    }
                }

                return smc;
            }
            catch (Exception) { return new SupportedMeasuresContainer(); }
        }

        /// <summary>
        /// Post the Parking House alarms
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="token"></param>
        /// <param name="alarms"></param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "ParkingHouses" })]
        [ActionName("alarms")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostAlarms(string token, Guid guid, AlarmCollection alarms)
        {
            return Common.PostAlarms(alarms, guid, "parkinghouse", Request, this._service);
        }

        /// <summary>
        /// Post the parking house diagnostic status
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="token"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "ParkingHouses" })]
        [ActionName("diagnostic")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostDiagnosticStatus(Guid guid, string token, Status status)
        {
            // Same as PostStatus, but false records it as a diagnostic status.
            return Common.PostStatus(status, guid, "parkinghouse", Request, this._service, false);
        }
    }
}
