/*
 * Exposes detection-unit equipment over Web API: listing all units, fetching one by guid, reading
 * or posting its status, and reading or posting measurements over a date range. Each guid-based
 * read first turns the guid into a numeric equipment id through Common.GetEquipmentID and answers
 * 404 when the guid is empty or the lookup returns -1. Writes go through Common together with the
 * injected OmniaWebAPIService, and every call passes the fixed type key "detectionunit".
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

    public class DetectionUnitsController : ApiController
    {
        /// <summary>
        /// Injected service, handed only to the POST helpers; the GET actions do not use it.
        /// </summary>
        OmniaWebAPIService m_service;

        public DetectionUnitsController(OmniaWebAPIService service)
        {
            m_service = service;
        }

        /// <summary>
        /// Shares the action name index with GetEquipment, so Web API chooses between them by
        /// whether a guid parameter is supplied.
        /// </summary>
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public DetectionUnitContainer GetData(string token)
        {
            return Common.GetEquipments<DetectionUnitContainer>("detectionunit", token, this.Url, true);
        }


        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public DetectionUnit GetEquipment(Guid guid, string token)
        {

            // An empty guid skips the lookup and falls through to 404, the same answer an unknown
            // guid (id -1) gets.
            if (Guid.Empty != guid)
            {
                int id = Common.GetEquipmentID(guid, "detectionunit");
                if (id != -1)
                {
                    return Common.GetEquipments<DetectionUnit>("detectionunit", token, this.Url, false, id);
                }
            }

            var resp = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);

            // Throwing HttpResponseException lets the method keep its typed return while the
            // client receives a bare 404.
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// Without an ActionName this action is named Status, and PostStatus maps to the same name
        /// through ActionName("status"), so GET and POST split them.
        /// </summary>
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Status Status(Guid guid, string token)
        {
            if (Guid.Empty != guid)
            {
                int id = Common.GetEquipmentID(guid, "detectionunit");
                if (id != -1)
                {
                    return Common.GetStatus(id, "detectionunit");
                }
            }
            var resp = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);

            throw new HttpResponseException(resp);
        }

        [ActionName("status")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostStatus(Guid guid, string token, Status status)
        {
            // Passes the raw guid on without the empty or -1 checks the GET actions make.
            return Common.PostStatus(status, guid, "detectionunit", Request, m_service, true);
        }

        [ActionName("measures")]
        [HttpGet]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public Measurement GetMeasurement(Guid guid, string token, DateTime fromDate, DateTime toDate)
        {
            if (Guid.Empty != guid)
            {
                int id = Common.GetEquipmentID(guid, "detectionunit");
                if (id != -1)
                {
                    // Gets both the guid and the resolved id, with fromDate and toDate bounding
                    // the returned measures.
                    return Common.GetMeasurement(guid, "detectionunit", fromDate, toDate, id);
                }
            }

            var resp = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);

            throw new HttpResponseException(resp);
        }

        [ActionName("measures")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostMeasurement(string token, Guid guid, Measurement tdata)
        {
            return Common.PostMeasurement(tdata, guid, "detectionunit", Request, m_service);
        }
    }
}
