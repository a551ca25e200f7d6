/*
 * Serves LPR-unit equipment through Web API in the same pattern as DetectionUnitsController: list
 * all units, fetch one by guid, read or post status, plus an action that accepts an LprHit. Guid
 * reads map the guid to a numeric id via Common.GetEquipmentID and reply 404 when the guid is
 * empty or the id is -1. PostLprHit only validates the hit and answers with a status code.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Calrara.Communication.Interop.Adapter;
using Calrara.Communication.Interop.Data.Traffic;
using Calrara.Server.Services;
using Calrara.Server.Controllers;
using Calrara.Server.Models;

namespace Calrara.Controllers.V1
{
    using Error = Calrara.Server.Models.Error;
    using Calrara.Server.Controllers.V1;

    public class LprUnitsController : ApiController
    {
        /// <summary>
        /// Used only by PostStatus.
        /// </summary>
        OmniaWebAPIService m_service;

        public LprUnitsController(OmniaWebAPIService service)
        {
            m_service = service;
        }

        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public LprUnitContainer GetData(string token)
        {
            return Common.GetEquipments<LprUnitContainer>("lprunit", token, this.Url, true);
        }


        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public LprUnit GetEquipment(Guid guid, string token)
        {

            if (Guid.Empty != guid)
            {
                int id = Common.GetEquipmentID(guid, "lprunit");
                if (id != -1)
                {
                    // Same generic call as GetData, but typed as a single LprUnit and given the
                    // resolved id.
                    return Common.GetEquipments<LprUnit>("lprunit", token, this.Url, false, id);
                }
            }

            var resp = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);

            throw new HttpResponseException(resp);
        }

        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Status Status(Guid guid, string token)
        {
            if (Guid.Empty != guid)
            {
                int id = Common.GetEquipmentID(guid, "lprunit");
                if (id != -1)
                {
                    return Common.GetStatus(id, "lprunit");
                }
            }
            var resp = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);

            throw new HttpResponseException(resp);
        }

        [ActionName("status")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostStatus(string token, Guid guid, Status status)
        {
            return Common.PostStatus(status, guid, "lprunit", Request, m_service, true);
        }

        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostLprHit(string token, LprHit hit)
        {
            // A null hit means the body could not be bound to LprHit, for example an empty or
            // malformed body, hence the parse message.
            if (hit == null)
            {
                var error = new Error("Unable to parse LprHit data");
                return Request.CreateResponse(HttpStatusCode.BadRequest, error);
            }
            try
            {
                // Checks run in the order GUID, Plate, TimestampUTC and the first failure returns
                // its own 400; a hit lacking both GUID and Plate reports only the missing GUID.
                if (string.IsNullOrEmpty(hit.GUID))
                {
                    var error = new Error("Missing GUID value");
                    return Request.CreateResponse(HttpStatusCode.BadRequest, error);
                }
                if (string.IsNullOrEmpty(hit.Plate))
                {
                    var error = new Error("Missing Plate value");
                    return Request.CreateResponse(HttpStatusCode.BadRequest, error);
                }
                // A missing or unreadable timestamp leaves the default DateTime.MinValue, which is
                // treated as a parse failure.
                if (hit.TimestampUTC == DateTime.MinValue)
                {
                    var error = new Error("Unable to parse TimestampUTC value");
                    return Request.CreateResponse(HttpStatusCode.BadRequest, error);
                }
                // Success is an empty 200 with no body.
                return new HttpResponseMessage(HttpStatusCode.OK);
            }
            catch
            {
                // Any exception during the checks becomes a bare 500 without an Error body.
                return new HttpResponseMessage(HttpStatusCode.InternalServerError);
            }

        }

    }
}
