/*
 * Web API controller that reports the status of detection units, either all of them or one chosen
 * by GUID. Both actions pass the equipment type string "detectionunit" to Common, which does the
 * lookups. The single-unit action first maps the GUID to an internal equipment id and answers 404
 * Not Found when that fails.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Description;
using System.Web.Http.Routing;
using OmniaServer.DataLayer.V4.Status;
using Calrara.Server.Services;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;
using System.Net.Http.Formatting;
using Swashbuckle.Swagger.Annotations;

namespace Calrara.Server.Controllers.V4
{
    public class DetectionUnitsController : ApiController
    {
        private OmniaWebAPIService _service;

        public DetectionUnitsController(OmniaWebAPIService service)
        {
            _service = service;
        }

        /// <summary>
        /// Returns the status list for every detection unit that Common.GetStatus finds for this
        /// equipment type.
        /// </summary>
        [SwaggerOperation(Tags = new[] { "DetectionUnits" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [ActionName("status")]
        [HttpGet]
        public List<Status> Status(string token)
        {
            return Common.GetStatus("detectionunit");
        }

        /// <summary>
        /// Overload chosen when a GUID is in the route or query; it answers with one Status or a
        /// 404.
        /// </summary>
        [SwaggerOperation(Tags = new[] { "DetectionUnits" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Status Status(Guid guid, string token)
        {
            if (Guid.Empty != guid)
            {
                // Common returns -1 when no detection unit matches the GUID, so that value
                // triggers the 404 below.
                int id = Common.GetEquipmentID(guid, "detectionunit");

                if (id != -1) return Common.GetStatus(id, "detectionunit");

                var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(resp);
            }

            // An empty GUID is never looked up and gets the same 404 as an unknown one.
            var response = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(response);
        }
    }


}
