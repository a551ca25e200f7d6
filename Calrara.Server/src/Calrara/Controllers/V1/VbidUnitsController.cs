/*
 * Exposes HTTP endpoints for units of kind "vbidunit", each passing that kind string to the shared
 * Common helpers. Single-unit reads first map the guid to a numeric id through
 * Common.GetEquipmentID and answer 404 Not Found when the guid is empty or the lookup yields -1.
 * The list read and the status post pass their arguments straight through.
 */
using System;
using System.Web.Http;


using Calrara.Server.Services;
using Newtonsoft.Json;
using Calrara.Server.Util;
using Calrara.Server.Controllers;
using Calrara.Server.Controllers.V1;
using System.Net.Http;
using System.Net;

namespace Calrara.Controllers.V1
{
    public class VbidUnitsController : ApiController
    {
        private OmniaWebAPIService m_service;

        public VbidUnitsController(OmniaWebAPIService service)
        {
            m_service = service;
        }

        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public VbidUnitContainer GetData(string token)
        {
            // Lists every vbidunit through the generic helper, passing the request's UrlHelper and
            // true, and casts the result to the container type.
            return (VbidUnitContainer)Common.GetEquipments<VbidUnitContainer>("vbidunit", token, Url, true);
        }

        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public VbidUnit GetEquipment(Guid guid, string token)
        {
            // An empty guid skips the lookup entirely, and an id of -1 means no match; both end in
            // the 404 below.
            if (Guid.Empty != guid)
            {
                int id = Common.GetEquipmentID(guid, "vbidunit");
                if (id != -1)
                {
                    // The same helper as the list read, called with false and the resolved id,
                    // returns the single unit.
                    return (VbidUnit)Common.GetEquipments<VbidUnit>("vbidunit", token, Url, false, id);
                }
            }
            HttpResponseMessage httpResponse = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(httpResponse);
        }

        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Status Status(Guid guid, string token)
        {
            if (Guid.Empty != guid)
            {
                int id = Common.GetEquipmentID(guid, "vbidunit");
                if (id != -1)
                {
                    // The status read resolves the guid the same way as GetEquipment, so an
                    // unknown unit gives 404 rather than an empty status.
                    return Common.GetStatus(id, "vbidunit");
                }
            }
            HttpResponseMessage httpResponse = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(httpResponse);
        }

        [ActionName("status")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostStatus(Guid guid, string token, Status status)
        {
            // No guid check is made here; the guid, the current Request and the injected service
            // go straight to Common.PostStatus, which builds the response.
            return Common.PostStatus(status, guid, "vbidunit", Request, m_service, true);
        }
    }
}
