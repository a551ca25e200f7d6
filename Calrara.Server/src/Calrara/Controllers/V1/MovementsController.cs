/*
 * Serves movement data over Web API. Listing, lookup by Guid and measurements go through the
 * Common helpers with the "movement" key, and a Swagger-tagged action lists a fixed set of
 * supported measures. Lookup answers 404 for an empty or unknown Guid.
 */
using Calrara.Server.Controllers.V1;
using Calrara.Server.Controllers;
using Calrara.Server.Services.Performance;
using Calrara.Server.Services;
using System;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Web.Http;

using Swashbuckle.Swagger.Annotations;
using System.Web.Http.Description;
using Movement = Calrara.Server.Controllers.V1.Movement;

namespace Calrara.Controllers.V1
{
    public class MovementsController : ApiController
    {
        private OmniaWebAPIService m_service;
        public MovementsController(OmniaWebAPIService service)
        {
            m_service = service;
        }

        [ActionName("index"), HttpGet, HttpHeader("Access-Control-Allow-Origin", "*")]
        public MovementContainer GetData(string token)
        {
            return (MovementContainer)Common.GetEquipments<MovementContainer>("movement", token, Url, true);
        }//public MovementContainer GetData()

        [ActionName("index"), HttpGet, HttpHeader("Access-Control-Allow-Origin", "*")]
        public Movement GetEquipment(Guid guid, string token)
        {
            if (Guid.Empty != guid)
            {
                // GetEquipmentID returns -1 for an unknown Guid, which leads to the 404 below.
                int equipmentId = Common.GetEquipmentID(guid, "movement");
                if (-1 != equipmentId)
                {
                    return (Movement)Common.GetEquipments<Movement>("movement", token, Url, false, equipmentId);
                }
            }
            var response = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(response);
        }//public Movement GetEquipment(string code)

        #region CHV

        [ActionName("measures"), HttpGet, HttpHeader("Access-Control-Allow-Origin", "*")]
        public Measurement GetMeasurement(Guid guid, string token, System.DateTime fromDate, System.DateTime toDate)
        {
            // Unlike the station version, this does no Guid.Empty or id check and passes no
            // equipment id. This action itself therefore never raises 404; what an unknown Guid
            // produces is up to Common.GetMeasurement.
            return Common.GetMeasurement(guid, "movement", fromDate, toDate);
        }
        #endregion CHV

        #region swagger
        /// <summary>
        /// Always lists GREEN_SPLIT in seconds and CAPACITY in vehicles per hour, both with a 60 s
        /// period. Any exception returns an empty container.
        /// </summary>
        [SwaggerOperation(Tags = new[] { "Movements" }), ActionName("SupportedMeasures"), HttpGet]
        public SupportedMeasuresContainer SupportedMeasures(string token)
        {
            try
            {
                SupportedMeasuresContainer container = new SupportedMeasuresContainer();
                var db = new OmniaDatabaseLink();
#pragma warning disable CS0618 // Il tipo o il membro è obsoleto
                db.CommandType = CommandType.Text;
#pragma warning restore CS0618 // Il tipo o il membro è obsoleto
                int aggregationPeriod = 60;
                container.Add(new SupportedMeasure { AggregationPeriod = aggregationPeriod, MeasureType = "GREEN_SPLIT", UnitOfMeasure = "Sec" });
                container.Add(new SupportedMeasure { AggregationPeriod = aggregationPeriod, MeasureType = "CAPACITY", UnitOfMeasure = "Veh/h" });
                return container;
            }
            catch (Exception)
            {
                return new SupportedMeasuresContainer();
            }
        }//public SupportedMeasuresContainer SupportedMeasures()
        #endregion swagger
    }
}
