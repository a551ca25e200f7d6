/*
 * Serves detector status over HTTP GET: one action returns the status list for all detectors, and
 * the other maps a GUID to an equipment id through Common.GetEquipmentID and returns that
 * detector's status. An empty GUID, or an id of -1 from the lookup, ends in a 404 Not Found. Both
 * actions share the "status" action name and send a wildcard CORS header.
 */
using Calrara.Server.Controllers.V3;
using Calrara.Server.Database;
using Calrara.Server.Services;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Xml.Schema;

namespace Calrara.Server.Controllers.V4
{
    public class DetectorsController : ApiController
    {
        private OmniaWebAPIService _service;

        public DetectorsController(OmniaWebAPIService service)
        {
            _service = service;
        }

        [SwaggerOperation(Tags = new[] { "Detectors" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [ActionName("status")]
        [HttpGet]
        public List<OmniaServer.DataLayer.V4.Status.Status> Status(string token)
        {
            return Common.GetStatus("detector");
        }

        [SwaggerOperation(Tags = new[] { "Detectors"})]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [ActionName("status")]
        [HttpGet]
        public OmniaServer.DataLayer.V4.Status.Status Status(Guid guid, string token)
        {
            if (Guid.Empty != guid)
            {
                int equipmentId = Common.GetEquipmentID(guid, "detector");

                if (equipmentId != -1)
                    return Common.GetStatus(equipmentId, "detector");
            }

            // Thrown rather than returned so Web API answers with a bare 404 whatever the declared
            // return type.
            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }
    }
}
