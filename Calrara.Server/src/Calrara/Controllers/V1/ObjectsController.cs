/*
 * Serves two GET actions: one lists twelve equipment types, each with a link to its own listing,
 * and one returns the equipment of a single type. SupportedTypes calls CreateType once per type
 * name, passing the caller's token and this controller's UrlHelper through. GetEquipmentsByType
 * hands the lowercased type and the token to Common.GetEquipments.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using Calrara.Server;
using Calrara.Server.Controllers;
using Calrara.Server.Controllers.V1;

namespace Calrara.Controllers.V1
{
    public class ObjectsController : ApiController
    {
        [ActionName("supportedtypes")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public EquipmentTypes SupportedTypes(string token)
        {
            // Types appear in the result in the same order as these Add calls.
            EquipmentTypes types = new EquipmentTypes();
            types.Add(CreateType("trafficlightcontroller", token, base.Url));
            types.Add(CreateType("detectionunit", token, base.Url));
            types.Add(CreateType("lprunit", token, base.Url));
            types.Add(CreateType("camera", token, base.Url));
            types.Add(CreateType("vbidunit", token, base.Url));
            types.Add(CreateType("variablemessagesign", token, base.Url));
            types.Add(CreateType("parkinghouse", token, base.Url)); 
            types.Add(CreateType("detector", token, base.Url));
            types.Add(CreateType("environmentsensor", token, base.Url));
            types.Add(CreateType("movement", token, base.Url));
            types.Add(CreateType("measurementstation", token, base.Url));
            types.Add(CreateType("hotspot", token, base.Url));
            return types;
        }

        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public EquipmentContainer GetEquipmentsByType(string type, string token)
        {
            // return empty set
            if (type == null)
            {
                // A missing type gives an empty container, not an error response.
                return new EquipmentContainer();
            }
            // Lowercasing lets "Camera" and "camera" resolve the same way in Common.GetEquipments.
            return Common.GetEquipments<EquipmentContainer>(type.ToLowerInvariant(), token, base.Url, true, -1, -1);
        }
        #region Helper functions

        // Helper function to generate the uri of an equipment type
        EquipmentType CreateType(string objectType, string token, System.Web.Http.Routing.UrlHelper uh)
        {
            // build a link to the list of equipments of this type
            var uri = uh.Link("OMNIA API Versioning", new { controller = objectType + "s" });
            // For "camera" the link targets controller "cameras", and Uri is that link followed by
            // "?token=" and the token. A null token leaves nothing after "=".
            var type = new EquipmentType()
            {
                Type = Common.GetObjectTypeByName(objectType),
                Uri = uri + "?token=" + token,
            };
            return type;
        }


        #endregion
        
    }
}
