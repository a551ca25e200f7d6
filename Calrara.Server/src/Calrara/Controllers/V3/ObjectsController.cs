/*
 * Lists the object types the V3 API supports, each with a link to the controller that serves that
 * type, and returns the equipment of a requested type. SupportedTypes builds its list through
 * CreateType, which asks Common for the type value and asks the URL helper for the matching
 * controller's route. GetEquipmentsByType passes the lowercased type to Common.GetEquipments to
 * fetch all equipment of that type.
 */
using Calrara.Server.Controllers;
using Calrara.Server.Controllers.V3;
using Calrara.Server.Controllers.V1;
using Common = Calrara.Server.Controllers.V3.Common;
using Calrara.Server.Util;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Web.Http;
using System.Web.Http.Routing;

namespace Calrara.Controllers.V3
{
    public class ObjectsController : ApiController
    {
        /// <summary>
        /// Gets the supported object types
        /// </summary>
        /// <remarks>
        /// Gets the supported object types
        /// </remarks>
        /// <param name="token">Token</param>
        [SwaggerOperation(null, Tags = new[] { "Objects" })]
        [ActionName("supportedtypes")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public EquipmentTypes SupportedTypes(string token)
        {
            // Twelve fixed types, returned in this order.
            EquipmentTypes list = new EquipmentTypes();

            list.Add(CreateType("trafficlightcontroller", token, Url));
            list.Add(CreateType("detectionunit", token, Url));
            list.Add(CreateType("lprunit", token, Url));
            list.Add(CreateType("camera", token, Url));
            list.Add(CreateType("vbidunit", token, Url));
            list.Add(CreateType("variablemessagesign", token, Url));
            list.Add(CreateType("parkinghouse", token, Url));
            list.Add(CreateType("detector", token, Url));
            list.Add(CreateType("environmentsensor", token, Url));
            list.Add(CreateType("movement", token, Url));
            list.Add(CreateType("measurementstation", token, Url));
            list.Add(CreateType("hotspot", token, Url));

            return list;
        }

        /// <summary>
        /// Gets all the available equipments for the supported service types
        /// </summary>
        /// <remarks>
        /// Gets all the available equipments for the supported service types
        /// </remarks>
        /// <param name="type">Object type</param>
        /// <param name="token">Token</param>
        [SwaggerOperation(null, Tags = new[] { "Objects" })]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public EquipmentContainer GetEquipmentsByType(string type, string token)
        {
            if (type != null)
            {
                // Lowercasing makes "Movement" and "movement" the same request; the true, -1, -1
                // arguments are the same ones MovementsController passes when listing all
                // movements.
                return (EquipmentContainer)Common.GetEquipments<EquipmentContainer>(type.ToLowerInvariant(), token, Url, true, -1, -1);
            }

            // A null type returns an empty container instead of an error.
            return new EquipmentContainer();
        }

        private EquipmentType CreateType(string objectType, string token, UrlHelper uh)
        {
            EquipmentType eqType = new EquipmentType();
            eqType.Type = Common.GetObjectTypeByName(objectType);
            // The controller route value is the type plus "s", so "movement" links to the
            // movements controller, and the caller's token is appended as the query, e.g.
            // ...?token=abc.
            eqType.Uri = uh.Link("OMNIA API Versioning", new { controller = objectType + "s" }) + "?token=" + token;
            return eqType;
        }
    }
}
