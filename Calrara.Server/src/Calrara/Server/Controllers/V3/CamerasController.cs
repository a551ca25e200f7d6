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
    /// Cameras Controller
    /// </summary>
    public class CamerasController : ApiController
    {
        private OmniaWebAPIService _service;

        /// <summary>
        /// Inizialize the CamerasController class
        /// </summary>
        /// <param name="service"></param>
        public CamerasController(OmniaWebAPIService service)
        {
            _service = service;
        }

        /// <summary>
        /// Request data series for all Cameras
        /// </summary>
        [SwaggerOperation(Tags = new[] { "Cameras" })]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public CameraContainer GetData(string token)
        {
            return (CameraContainer)Common.GetEquipments<CameraContainer>("camera", token, Url, true, -1, -1);
        }

        /// <summary>
        /// Request data series for a specific Camera
        /// </summary>
        /// <remarks>
        /// _Examples:_
        /// /api/v3/cameras/index?token={token}&guid=530236ed-57df-46ca-89c5-23390ae42598
        /// </remarks>
        /// <param name="token">Token</param>
        /// <param name="guid">Camera </param>
        [SwaggerOperation(Tags = new[] { "Cameras" })]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Camera GetEquipment(Guid guid, string token)
        {
            if (Guid.Empty != guid)
            {
                var id = Common.GetEquipmentID(guid, "camera");
                if (id != -1)
                {
                    return (Camera)Common.GetEquipments<Camera>("camera", token, Url, false, id, -1);
                }
            }
            HttpResponseMessage response = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);
            throw new HttpResponseException(response);
        }
        /// <summary>
        /// Request Performance status of a specific Camera
        /// </summary>
        /// <remarks>
        /// _Examples:_
        /// /api/v3/Cameras/status?token={token}&guid=530236ed-57df-46ca-89c5-23390ae42598
        /// </remarks>
        /// <param name="token">Token</param>
        /// <param name="guid">Camera </param>
        [SwaggerOperation(Tags = new[] { "Cameras" })]
        [ActionName("status")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Status Status(Guid guid, string token)
        {
            if (Guid.Empty != guid)
            {
                var id = Common.GetEquipmentID(guid, "camera");
                if (id != -1)
                {
                    return Common.GetStatus(id, "camera");
                }
            }
            HttpResponseMessage response = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);
            throw new HttpResponseException(response);
        }
        /// <summary>
        /// Store status information of a specified Camera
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
        [SwaggerOperation(Tags = new[] { "Cameras" })]
        [ActionName("status")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostStatus(string token, Guid guid, [FromBody] Status status)
        {
            return Common.PostStatus(status, guid, "camera", Request, _service, true);
        }
        /// <summary>
        /// Request Performance status of a all Cameras
        /// </summary>
        /// <remarks>
        /// _Examples:_
        /// /api/v3/cameras/status?token={token}
        /// </remarks>
        /// <param name="token">Token</param>
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [SwaggerOperation(Tags = new[] { "Cameras" })]
        [ActionName("status")]
        [HttpGet]
        public List<Status> GetStatus(string token)
        {
            return (Common.GetStatus("camera"));
        }
        /// <summary>
        /// Store a collection of Alarms relative to a specified Camera
        /// </summary>
        /// <param name="guid"></param> 
        /// <param name="token">Application token</param> 
        /// <param name="alarms">Collection of alarms</param>
        /// <returns>HTTP response code</returns>
        [SwaggerOperation(Tags = new[] { "Cameras" })]
        [ActionName("alarms")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostAlarms(string token, Guid guid, [FromBody] AlarmCollection alarms)
        {
            return Common.PostAlarms(alarms, guid, "camera", Request, _service);
        }

        /// <summary>
        /// Store status information of a specified Camera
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
        [SwaggerOperation(Tags = new[] { "Cameras" })]
        [ActionName("diagnostic")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostDiagnosticStatus(string token, Guid guid, [FromBody] Status status)
        {
            return Common.PostStatus(status, guid, "camera", Request, _service, false);
        }
    }
}
