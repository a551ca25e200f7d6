/*
 * Web API endpoints that report roadside unit status through Common, using the type key
 * "roadsideunit". The list action returns the status of every unit. The single-unit action first
 * resolves a guid to an equipment id and answers 404 when the guid is empty or unknown.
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
    public class RoadsideUnitsController : ApiController
    {
        #region fields

        /// <summary>
        /// Injected through the constructor; none of the actions here reads it.
        /// </summary>
        private OmniaWebAPIService _service;

        #endregion


        #region constructores


        public RoadsideUnitsController(OmniaWebAPIService service)
        {
            _service = service;
        }
        #endregion

        #region status

        /// <summary>
        /// Both actions share the action name "status", and Web API chooses between them by whether
        /// a guid parameter is supplied.
        /// </summary>
        [SwaggerOperation(Tags = new[] { "RoadsideUnits" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [ActionName("status")]
        [HttpGet]
        public List<Status> GetStatus(string token)
        {
            return Common.GetStatus("roadsideunit");
        }

        [SwaggerOperation(Tags = new[] { "RoadsideUnits" })]
        [ActionName("status")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Status Status(Guid guid,string token)
        {
            if (Guid.Empty != guid)
            {
                // -1 is treated as "no equipment of this type with that guid".
                var equipmentId = Common.GetEquipmentID(guid, "roadsideunit");

                if (equipmentId != -1)
                {
                    return Common.GetStatus(equipmentId, "roadsideunit");
                }
            }

            // Reached for an empty guid or an unknown one, giving a 404 response instead of an
            // error body.
            var respMessage = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(respMessage);
        }

        #endregion
    }
}
