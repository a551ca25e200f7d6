using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Data;
using System.Xml.Serialization;
using Calrara.Server.Services;
using Calrara.Server.Util;
using Calrara.Server.Controllers;
using Calrara.Server.Controllers.V3;
using Calrara.Server.Controllers.V1;
using Common = Calrara.Server.Controllers.V3.Common;
using Movement = Calrara.Server.Controllers.V1.Movement;
using Swashbuckle.Swagger.Annotations;
namespace Calrara.Controllers.V3
{
    /// <summary>
    /// Exposes movements through the generic equipment lookup in Common, always under the
    /// "movement" type name.
    /// </summary>
    public class MovementsController : ApiController
    {
        private OmniaWebAPIService m_service;

        public MovementsController(OmniaWebAPIService service)
        {
            m_service = service;
        }

        /// <summary>
        /// Gets all the available movements
        /// </summary>
        /// <remarks>
        /// Gets all the available movements
        /// </remarks>
        /// <param name="token">Token</param>
        [SwaggerOperation(null, Tags = new[] { "Movements" })]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public MovementContainer GetData(string token)
        {
            // Passing true with both ids at -1 asks for the whole list rather than a single item.
            return (MovementContainer)Common.GetEquipments<MovementContainer>("movement", token, Url, true, -1, -1);
        }

        /// <summary>
        /// Gets all the data for a movement
        /// </summary>
        /// <remarks>
        /// Gets all the information for a movement
        /// </remarks>
        /// <param name="guid">OMNIA Movement guid</param>
        /// <param name="token">Token</param>
        [SwaggerOperation(null, Tags = new[] { "Movements" })]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Movement GetEquipment(Guid guid, string token)
        {
            // An empty guid skips the lookup entirely and falls through to 404.
            if (Guid.Empty != guid)
            {
                int id = Common.GetEquipmentID(guid, "movement");
                // An id of -1 from GetEquipmentID means no movement matches the guid, so the
                // request ends in 404.
                if (id != -1)
                {
                    // The list flag is false here and the resolved id selects the single movement.
                    return (Movement)Common.GetEquipments<Movement>("movement", token, Url, false, id, -1);
                }
            }
            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// Gets the measures for a movement
        /// </summary>
        /// <remarks>
        /// Gets the measures for a movement
        /// </remarks>
        /// <param name="guid">OMNIA Movement guid</param>
        /// <param name="token">Token</param>
        /// <param name="fromDate">Start date for the measures</param>
        /// <param name="toDate">End date for the measures</param>
        [SwaggerOperation(null, Tags = new[] { "Movements" })]
        [ActionName("measures")]
        [HttpGet]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public Measurement GetMeasurement(Guid guid, string token, DateTime fromDate, DateTime toDate)
        {
            // The token is not passed on, so measures are returned for any caller that reaches
            // this action.
            return Common.GetMeasurement(guid, "movement", fromDate, toDate, -1);
        }
        /// <summary>
        /// Gets all the supported measures by the server
        /// </summary>
        /// <remarks>
        /// Gets all the supported measures by the server
        /// </remarks>
        /// <param name="token">Token</param>
        [SwaggerOperation(null, Tags = new[] { "Movements" })]
        [ActionName("SupportedMeasures")]
        [HttpGet]
        public SupportedMeasuresContainer SupportedMeasures(string token)
        {
            try
            {
                SupportedMeasuresContainer superMes = new SupportedMeasuresContainer();
                OmniaDatabaseLink link = new OmniaDatabaseLink();
                link.CommandType = CommandType.Text;
                // Both supported measures share this one-minute aggregation period.
                int aggregationPeriod = 60;// in seconds

                superMes.Add(new SupportedMeasure() { AggregationPeriod = aggregationPeriod, MeasureType = "GREEN_SPLIT", UnitOfMeasure = "Sec" });
                superMes.Add(new SupportedMeasure() { AggregationPeriod = aggregationPeriod, MeasureType = "CAPACITY", UnitOfMeasure = "Veh/h" });

                return superMes;
            }
            catch (Exception)
            {
                // Any failure yields an empty container instead of an error status.
                return new SupportedMeasuresContainer();
            }
        }
    }
}
