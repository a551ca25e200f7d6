/*
 * A Web API controller that answers the "status" action for cameras, either for all cameras or for
 * one camera by GUID. Both actions pass the "camera" object type to V4 Common. Common reads the V3
 * status and converts it into the data layer's V4 Status. The constructor receives the service and
 * stores it in a field.
 */
using Calrara.Server.Services;
using System;
using System.Collections.Generic;
using System.Web.Http;
using System.Net.Http;
using System.Net;

using Swashbuckle.Swagger.Annotations;

using System.ServiceModel;

using Calrara.Server.Util;
using OmniaServer.DataLayer;
using OmniaServer.DataLayer.V4.Status;

namespace Calrara.Server.Controllers.V4
{
    public class CamerasController : ApiController
    {
        #region fields

        private OmniaWebAPIService _service;

        #endregion


        #region constructores


        public CamerasController(OmniaWebAPIService service)
        {
            _service = service;
        }
        #endregion

        #region status

        [SwaggerOperation(Tags = new[] { "Cameras" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [ActionName("status")]
        [HttpGet]
        public List<Status> GetStatus(string token)
        {
            return Common.GetStatus("camera");
        }

        [SwaggerOperation(Tags = new[] { "Cameras" })]
        [ActionName("status")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Status Status(Guid guid,string token)
        {
            // An empty GUID and an unknown GUID, which GetEquipmentID reports as -1, both fall
            // through to the 404 below.
            if (Guid.Empty != guid)
            {
                var equipmentId = Common.GetEquipmentID(guid, "camera");

                if (equipmentId != -1)
                {
                    return Common.GetStatus(equipmentId, "camera");
                }
            }

            // Throwing HttpResponseException makes Web API send this 404 instead of a response
            // with a null body.
            var respMessage = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(respMessage);
        }

        #endregion
    }
}
