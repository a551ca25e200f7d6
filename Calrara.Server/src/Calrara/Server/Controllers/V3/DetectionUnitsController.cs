using Calrara.Server.Services;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using Calrara.Server.Controllers.V1;
using AlarmCollection = OmniaServer.DataLayer.V4.Alarms.AlarmCollection;

namespace Calrara.Server.Controllers.V3
{
    /// <summary>
    /// DetectionUnits Controller
    /// </summary>
    public class DetectionUnitsController : ApiController
    {
        private OmniaWebAPIService _service;

        /// <summary>
        /// Inizialize the DetectionUnitsController class
        /// </summary>
        /// <param name="service"></param>
        public DetectionUnitsController(OmniaWebAPIService service)
        {
            _service = service;
        }

        /// <summary>
        /// Request data series for all DetectionUnits
        /// </summary>
        /// <remarks>
        /// _Examples:_
        /// /api/v3/detectionunits/index?token={token}
        /// </remarks>
        /// <param name="token">Token</param>
        [SwaggerOperation(Tags = new[] { "DetectionUnits" })]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public DetectionUnitContainer GetData(string token)
        {
            return (DetectionUnitContainer)Common.GetEquipments<DetectionUnitContainer>("detectionunit", token, Url, true, -1, -1);
        }

        /// <summary>
        /// Request data series for a specific DetectionUnits
        /// </summary>
        /// <remarks>
        /// _Examples:_
        /// /api/v3/detectionunits/index?token={token}&guid=363b9750-0397-491f-8fee-770353634475
        /// </remarks>
        /// <param name="token">Token</param>
        /// <param name="guid">DetectionUnits </param>
        [SwaggerOperation(Tags = new[] { "DetectionUnits" })]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public DetectionUnit GetEquipment(Guid guid, string token)
        {
            if (Guid.Empty != guid)
            {
                var id = Common.GetEquipmentID(guid, "detectionunit");
                if (id != -1)
                {
                    return (DetectionUnit)Common.GetEquipments<DetectionUnit>("detectionunit", token, Url, false, id, -1);
                }
            }
            HttpResponseMessage response = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);
            throw new HttpResponseException(response);
        }
        /// <summary>
        /// Request Performance status of a specific DetectionUnits
        /// </summary>
        /// <remarks>
        /// _Examples:_
        /// /api/v3/DetectionUnits/status?token={token}&guid=363b9750-0397-491f-8fee-770353634475
        /// </remarks>
        /// <param name="token">Token</param>
        /// <param name="guid">DetectionUnits </param>
        [SwaggerOperation(Tags = new[] { "DetectionUnits" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Status Status(Guid guid, string token)
        {
            if (Guid.Empty != guid)
            {
                var id = Common.GetEquipmentID(guid, "detectionunit");
                if (id != -1)
                {
                    return Common.GetStatus(id, "detectionunit");
                }
            }
            HttpResponseMessage response = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);
            throw new HttpResponseException(response);
        }
        /// <summary>
        /// Store status information of a specified DetectionUnit
        /// </summary>
        /// <remarks>
        /// _Payload example:_
        /// {
        ///  "updateTime": "2017-05-01 12:31:00",
        ///  "statusId": 1,
        ///  "statusDescription": "Operational"
        /// }
        /// </remarks>
        /// <param name="guid"></param> 
        /// <param name="token">Application token</param>
        /// <param name="status">Update time, status ID and optional status description</param>
        /// <returns>HTTP response code</returns>
        [SwaggerOperation(Tags = new[] { "DetectionUnits" })]
        [ActionName("status")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostStatus(Guid guid, string token, [FromBody] Status status)
        {
            return Common.PostStatus(status, guid, "detectionunit", Request, _service, true);
        }
        /// <summary>
        /// Request Performance status of a all DetectionUnits
        /// </summary>
        /// <remarks>
        /// _Examples:_
        /// /api/v3/detectionunits/status?token={token}
        /// </remarks>
        /// <param name="token">Token</param>
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [SwaggerOperation(Tags = new[] { "DetectionUnits" })]
        [ActionName("status")]
        [HttpGet]
        public List<Status> Status(string token)
        {
            return (Common.GetStatus("detectionunit"));
        }
        /// <summary>
        /// Request measurement for a specify DetectionUnit
        /// </summary>
        /// <param name="token">Token</param>
        /// <param name="guid"></param> 
        /// <param name="fromDate">From Date Time</param>
        /// <param name="toDate">To Date Time</param>
        [SwaggerOperation(Tags = new[] { "DetectionUnits" })]
        [ActionName("measures")]
        [HttpGet]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public Measurement GetMeasurement(Guid guid, string token, DateTime fromDate, DateTime toDate)
        {
            if (Guid.Empty != guid)
            {
                var id = Common.GetEquipmentID(guid, "detectionunit");
                if (id != -1)
                {
                  


                    return Common.GetMeasurement(guid, "detectionunit", fromDate, toDate, id);
                }
            }
            HttpResponseMessage response = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);
            throw new HttpResponseException(response);
        }

        /// <summary>
        /// Store measurement information of a specified DetectionUnit
        /// </summary>
        /// <param name="token">Application token</param>
        /// <param name="guid"></param> 
        /// <param name="tdata">Measurement data</param>
        /// <returns>HTTP response code</returns>
        [SwaggerOperation(Tags = new[] { "DetectionUnits" })]
        [ActionName("measures")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostMeasurement(string token, Guid guid, [FromBody] Measurement tdata)
        {
            return Common.PostMeasurement(tdata, guid, "detectionunit", Request, _service);
        }
        /// <summary>
        /// Store a collection of Alarms relative to a specified Detection Unit
        /// </summary>
        /// <param name="guid"></param> 
        /// <param name="token">Application token</param> 
        /// <param name="alarms">Collection of alarms</param>
        /// <returns>HTTP response code</returns>
        [SwaggerOperation(Tags = new[] { "DetectionUnits" })]
        [ActionName("alarms")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostAlarms(string token, Guid guid, [FromBody] AlarmCollection alarms)
        {
            return Common.PostAlarms(alarms, guid, "detectionunit", Request, _service);
        }
        /// <summary>
        /// Store status information of a specified DetectionUnit
        /// </summary>
        /// <remarks>
        /// _Payload example:_
        /// {
        ///  "updateTime": "2017-05-01 12:31:00",
        ///  "statusId": 1,
        ///  "statusDescription": "Operational"
        /// }
        /// </remarks>
        /// <param name="guid"></param>
        /// <param name="token">Application token</param>
        /// <param name="status">Update time, status ID and optional status description</param>
        /// <returns>HTTP response code</returns>
        [SwaggerOperation(Tags = new[] { "DetectionUnits" })]
        [ActionName("diagnostic")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostDiagnosticStatus(Guid guid, string token, [FromBody] Status status)
        {
            return Common.PostStatus(status, guid, "detectionunit", Request, _service, false);
        }
    }
}
