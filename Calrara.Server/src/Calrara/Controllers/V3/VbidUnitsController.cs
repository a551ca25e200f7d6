/*
 * Exposes VBID units over HTTP with the same pattern used for other equipment types, keyed by
 * "vbidunit": listing, single lookup, status reads and writes, alarms and diagnostics. Every
 * action delegates to `Common`, and there are no message-library or command endpoints. Lookups by
 * GUID turn an empty GUID or an unresolved id into a 404.
 */
using Calrara.Server.Controllers.V3.DatexII.v2_3;
using Calrara.Server.Services;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Xml.Serialization;

namespace Calrara.Controllers.V3
{
    public class VbidUnitsController : System.Web.Http.ApiController
    {
        /// <summary>
        /// Injected service, passed only to `Common.PostStatus` and `Common.PostAlarms`.
        /// </summary>
        private Calrara.Server.Services.OmniaWebAPIService _service;

        public VbidUnitsController(Calrara.Server.Services.OmniaWebAPIService service)
        {
            _service = service;
        }

        [SwaggerOperation(Tags = new[] { "VbidUnits" })]
        [System.Web.Http.HttpGet]
        [System.Web.Http.ActionName("index")]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public Calrara.Server.Controllers.V1.VbidUnitContainer GetData(string token)
        {
            // The list form passes true with no equipment id (-1), while `GetEquipment` passes
            // false with the resolved id.
            return ((Calrara.Server.Controllers.V1.VbidUnitContainer)(Calrara.Server.Controllers.V3.Common.GetEquipments<Calrara.Server.Controllers.V1.VbidUnitContainer>("vbidunit", token, this.Url, true, -1, -1)));
        }

        [SwaggerOperation(Tags = new[] { "VbidUnits" })]
        [System.Web.Http.HttpGet]
        [System.Web.Http.ActionName("index")]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public Calrara.Server.Controllers.V1.VbidUnit GetEquipment(System.Guid guid, string token)
        {
            // An empty GUID or an id of -1 from `GetEquipmentID` ends in a 404 thrown as
            // `HttpResponseException`, never a null body.
            if ((System.Guid.Empty != guid))
            {
                int equipmentId = Calrara.Server.Controllers.V3.Common.GetEquipmentID(guid, "vbidunit");
                if ((equipmentId != -1))
                {
                    return ((Calrara.Server.Controllers.V1.VbidUnit)(Calrara.Server.Controllers.V3.Common.GetEquipments<Calrara.Server.Controllers.V1.VbidUnit>("vbidunit", token, this.Url, false, equipmentId, -1)));
                }
            }
            System.Net.Http.HttpResponseMessage res = new System.Net.Http.HttpResponseMessage(System.Net.HttpStatusCode.NotFound);
            throw new System.Web.Http.HttpResponseException(res);
        }

        [SwaggerOperation(Tags = new[] { "VbidUnits" })]
        [System.Web.Http.HttpGet]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public Calrara.Server.Controllers.V3.Status Status(System.Guid guid, string token)
        {
            // `Status` applies the same NotFound rule before reading one unit's status.
            if ((System.Guid.Empty != guid))
            {
                int equipmentId = Calrara.Server.Controllers.V3.Common.GetEquipmentID(guid, "vbidunit");
                if ((equipmentId != -1))
                {
                    return Calrara.Server.Controllers.V3.Common.GetStatus(equipmentId, "vbidunit");
                }
            }
            System.Net.Http.HttpResponseMessage res = new System.Net.Http.HttpResponseMessage(System.Net.HttpStatusCode.NotFound);
            throw new System.Web.Http.HttpResponseException(res);
        }

        [SwaggerOperation(Tags = new[] { "VbidUnits" })]
        [System.Web.Http.HttpPost]
        [System.Web.Http.ActionName("status")]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public System.Net.Http.HttpResponseMessage PostStatus(System.Guid guid, string token, Calrara.Server.Controllers.V3.Status status)
        {
            // Simple parameters bind from the query string by name, so the `guid`/`token` order
            // differing from other controllers does not change the route. The final true separates
            // this from the diagnostic post.
            return Calrara.Server.Controllers.V3.Common.PostStatus(status, guid, "vbidunit", Request, _service, true);
        }

        [SwaggerOperation(Tags = new[] { "VbidUnits" })]
        [System.Web.Http.HttpGet]
        [System.Web.Http.ActionName("status")]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public System.Collections.Generic.List<Calrara.Server.Controllers.V3.Status> Status(string token)
        {
            // Returns the status list for every VBID unit. The `token` is not passed on.
            return Calrara.Server.Controllers.V3.Common.GetStatus("vbidunit");
        }

        [SwaggerOperation(Tags = new[] { "VbidUnits" })]
        [System.Web.Http.HttpPost]
        [System.Web.Http.ActionName("alarms")]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public System.Net.Http.HttpResponseMessage PostAlarms(string token, System.Guid guid, global::OmniaServer.DataLayer.V4.Alarms.AlarmCollection alarms)
        {
            // Alarms are forwarded with the type key, the raw request and the injected service.
            return Calrara.Server.Controllers.V3.Common.PostAlarms(alarms, guid, "vbidunit", Request, _service);
        }

        [SwaggerOperation(Tags = new[] { "VbidUnits" })]
        [System.Web.Http.HttpPost]
        [System.Web.Http.ActionName("diagnostic")]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public System.Net.Http.HttpResponseMessage PostDiagnosticStatus(System.Guid guid, string token, Calrara.Server.Controllers.V3.Status status)
        {
            // Uses the same helper and status body as `PostStatus`, with false as the final
            // argument.
            return Calrara.Server.Controllers.V3.Common.PostStatus(status, guid, "vbidunit", Request, _service, false);
        }
    }
}
