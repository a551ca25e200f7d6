/*
 * Exposes environment sensors over a Web API in the same shape as the camera endpoints: list,
 * single lookup, status read and write, and measurement read and write, all handed to Common with
 * the kind "environmentsensor". GET actions keyed by Guid first resolve the Guid to a numeric id
 * and answer 404 when the Guid is empty or unknown. The two SupportedMeasures overloads query the
 * database directly. The Guid overload reads that sensor's time resolution and the measures linked
 * to it, while the token-only overload lists every non-deleted measurement type with a fixed
 * aggregation period of 60. Only the two POST actions use the injected service.
 */
#region Imports

using Calrara.Server.Models;
using System.Web.Http;
using System.Net.Http;
using System.Net;
using System.Data;
using System;
using Swashbuckle.Swagger.Annotations;
using Calrara.Server.Services;
using Calrara.Server.Controllers;

#endregion Imports

namespace Calrara.Controllers.V1
{
    /// <summary>
    /// Environment Sensor controller
    /// </summary>
    public class EnvironmentSensorsController : ApiController
    {
        /// <summary>
        /// Set once by the constructor; only PostStatus and PostMeasurement read it.
        /// </summary>
        OmniaWebAPIService m_service;

        /// <summary>
        /// EnvironmentSensor constructor
        /// </summary>
        /// <param name="service"></param>
        public EnvironmentSensorsController(OmniaWebAPIService service)
        {
            m_service = service;
        }

        /// <summary>
        /// Retrives EnvironmentSensors.
        /// </summary>
        /// <returns>A list of Environment Sensors.</returns>
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Server.Controllers.V1.EnvironmentSensorContainer GetData(string token)
        {
            // Called without an id, the helper returns every environment sensor as one container.
            return (Server.Controllers.V1.EnvironmentSensorContainer)Server.Controllers.V1.Common.GetEquipments<Server.Controllers.V1.EnvironmentSensorContainer>("environmentsensor", token, this.Url);
        }

        /// <summary>
        /// Retrives EnvironmentSensors.
        /// </summary>
        /// <returns>The EnvironmentSensor.</returns>
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Server.Controllers.V1.EnvironmentSensor GetEquipment(Guid guid, string token)
        {
            // An empty Guid skips the lookup and ends in the 404 below.
            if (Guid.Empty != guid)
            {
                int id = Server.Controllers.V1.Common.GetEquipmentID(guid, "environmentsensor");
                // -1 means no sensor has this Guid; otherwise the id and false select the single
                // sensor.
                if (id != -1)
                    return (Server.Controllers.V1.EnvironmentSensor)Server.Controllers.V1.Common.GetEquipments<Server.Controllers.V1.EnvironmentSensor>("environmentsensor", token, this.Url, false, id);
            }

            // Web API turns this exception into a 404 Not Found reply while the method keeps its
            // typed return.
            HttpResponseMessage resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// Retrives the status of an EnvironmentSensor.
        /// </summary>
        /// <returns>A status element.</returns>
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Server.Controllers.V1.Status Status(Guid guid, string token)
        {
            if (Guid.Empty != guid)
            {
                int id = Server.Controllers.V1.Common.GetEquipmentID(guid, "environmentsensor");
                if (id != -1)
                    return Server.Controllers.V1.Common.GetStatus(id, "environmentsensor");
            }

            HttpResponseMessage resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// Sets the status of an Environment Sensor
        /// </summary>
        /// <returns>A status element.</returns>
        [ActionName("status")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostStatus(Guid guid, string token, Server.Controllers.V1.Status status)
        {
            // This action does not check the Guid; it goes straight to Common.PostStatus.
            return Server.Controllers.V1.Common.PostStatus(status, guid, "environmentsensor", this.Request, m_service, true);
        }

        /// <summary>
        /// Retrieves measures from an environment sensor
        /// </summary>
        /// <returns>A measurement element.</returns>
        [ActionName("measures")]
        [HttpGet]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public Server.Controllers.V1.Measurement GetMeasurement(Guid guid, string token, DateTime fromDate, DateTime toDate)
        {
            if (Guid.Empty != guid)
            {
                int id = Server.Controllers.V1.Common.GetEquipmentID(guid, "environmentsensor");
                // Common.GetMeasurement receives both the Guid and the resolved id, and the date
                // range is passed through as given, with no check here on its order.
                if (id != -1)
                    return Server.Controllers.V1.Common.GetMeasurement(guid, "environmentsensor", fromDate, toDate, id);
            }

            HttpResponseMessage resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// Posts measures of an environment sensor
        /// </summary>
        /// <returns>The response message.</returns>
        [ActionName("measures")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostMeasurement(string token, Guid guid, Server.Controllers.V1.Measurement tdata)
        {
            // As with PostStatus, the Guid is not checked here; the request and the service go to
            // Common.PostMeasurement.
            return Server.Controllers.V1.Common.PostMeasurement(tdata, guid, "environmentsensor", this.Request, m_service);
        }

        /// <summary>
        /// Retrieves supported measures from an environment sensor
        /// </summary>
        /// <returns>SupportedMeasuresContainer</returns>
        [HttpGet]
        public Server.Controllers.V1.SupportedMeasuresContainer SupportedMeasures(Guid guid, string token)
        {
            // Starts empty and is returned empty when the sensor has no parameter row or no linked
            // measures; an unknown Guid gives an empty container, not a 404.
            Server.Controllers.V1.SupportedMeasuresContainer result = new Server.Controllers.V1.SupportedMeasuresContainer();
            OmniaDatabaseLink dl = new OmniaDatabaseLink();
            dl.CommandType = CommandType.Text;
            int aggregationPeriod = 0;
            // The inner join means that a sensor without a row in TM_EnvironmentSensorParameters
            // returns no rows, so nothing is added.
            string sql = string.Format("select TimeResolution from EnvironmentSensors E inner join TM_EnvironmentSensorParameters EP on E.EnvironmentSensorID = EP.EnvironmentSensorID  Where Guid = '{0}'", guid);
            using (DataTable dt = dl.ExecuteQuery(sql))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only the first row's TimeResolution is used even if several match. The cast
                    // expects a non-null int column; there is no try/catch here, so a DBNull value
                    // throws InvalidCastException out of the action.
                    aggregationPeriod = (int)dt.Rows[0]["TimeResolution"];
                    // GROUP BY collapses repeated links so each name/unit pair appears once, and
                    // every pair gets the same period. For example, a sensor with TimeResolution
                    // 15 linked twice to "Temperature" in "C" yields one entry {15, Temperature,
                    // C}.
                    sql = " SELECT EM.Name, EM.MeasurementUnit FROM EnvironmentMeasurements EM, TM_EnvironmentMeasurements M, EnvironmentSensors ES WHERE M.EnvironmentSensorID = Es.EnvironmentSensorID AND M.EnvironmentMeasurementID = EM.EnvironmentMeasurementID AND ES.GUID = '" + guid + "'  GROUP BY EM.Name, EM.MeasurementUnit";
                    using (DataTable dt1 = dl.ExecuteQuery(sql))
                    {
                        // A null table adds nothing, so the result stays empty.
                        if (dt1 != null)
                        {
                            foreach (DataRow dr in dt1.Rows)
                            {
                                // ToString on a DBNull field yields an empty string, so null names
                                // or units appear as empty text.
                                result.Add(new Server.Controllers.V1.SupportedMeasure()
                                {
                                    AggregationPeriod = aggregationPeriod,
                                    MeasureType = dr["Name"].ToString(),
                                    UnitOfMeasure = dr["MeasurementUnit"].ToString()
                                });
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Retrieves the measures supported by environment sensors
        /// </summary>
        /// <returns>SupportedMeasuresContainer</returns>
        [SwaggerOperation(Tags = new[] { "EnvironmentSensors" })]
        [ActionName("SupportedMeasures")]
        [HttpGet]
        public Server.Controllers.V1.SupportedMeasuresContainer SupportedMeasures(string token)
        {
            // Any exception, including a database failure, is caught and an empty container is
            // returned, so callers cannot tell a failure from having no measures.
            try
            {
                Server.Controllers.V1.SupportedMeasuresContainer result = new Server.Controllers.V1.SupportedMeasuresContainer();
                OmniaDatabaseLink dl = new OmniaDatabaseLink();
                dl.CommandType = CommandType.Text;
                // Fixed at 60 for every measure, unlike the per-sensor overload, which reads
                // TimeResolution from the database.
                int aggregationPeriod = 60;
                // DISTINCT yields one row per name/unit pair among non-deleted measurements,
                // whichever sensors use them.
                string sql = "SELECT DISTINCT Name, MeasurementUnit FROM EnvironmentMeasurements where Deleted = 0";
                using (DataTable dt = dl.ExecuteQuery(sql))
                {
                    if (dt != null)
                    {
                        // With no rows, nothing is added and an empty container is returned.
                        foreach (DataRow dr in dt.Rows)
                        {
                            result.Add(new Server.Controllers.V1.SupportedMeasure()
                            {
                                AggregationPeriod = aggregationPeriod,
                                MeasureType = dr["Name"].ToString(),
                                UnitOfMeasure = dr["MeasurementUnit"].ToString()
                            });
                        }
                    }
                }
                return result;
            }catch(Exception)
            {
                return new Server.Controllers.V1.SupportedMeasuresContainer();
            }
        }
    }
}
