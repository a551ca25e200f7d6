using System.Collections;
using System.Net.Http;
using System.Web.Http;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Calrara.Server.Services;

namespace Calrara.Server.Controllers.V1
{
    /// <summary>
    /// Controller for a Sproto Predictions resource supporting HTTP GET and HTTP POST
    /// <para/>URL is http://IP-Address:82/api/v1/itsmessages/spats2
    /// </summary>
    public class ItsMessagesController : ApiController
    {

        /// <summary>
        /// Get predictions (Spats or sproto's) for all traffic lights connected to the Omnia instance.
        /// </summary>
        /// <param name="locationCodeORregionId"> lights Location code or region Id</param>
        /// <param name="intersectionCode">Intersection code to filter out the rest</param>
        /// <returns>Spats for all traffic lights filtered. Empty if no predictions exist.</returns>
        [ActionName("spats2")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [System.Web.Http.HttpGet]
        public Controllers.V1.ItsMessages.IntersectionMessageContainer GetSpat(string locationCodeORregionId, string intersectionCode)
        {
      
            OmniaCoreService client = ServiceBroker.Instance.FindKnownService(typeof(OmniaCoreService)) as OmniaCoreService;
            TaskVehicleInformation tvi = client.taskVehicleInformation;
            ArrayList ars = new ArrayList();
            ars.Add(intersectionCode);
            return tvi.GetPredictions(ars, locationCodeORregionId);
        }

        /// <summary>
        /// Updates Omnia with the latest predictions (Spats or sproto's). Predicitons are calculated based on the information observed about request of service and the current status of the traffic lights within the instance.
        /// </summary>
        /// <param name="message">Collection of detected and/or modified predictions.</param>
        [ActionName("spats2")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [System.Web.Http.HttpPost]
        public HttpResponseMessage PostSpats(Controllers.V1.ItsMessages.IntersectionMessageContainer message)
        {
            OmniaCoreService client = ServiceBroker.Instance.FindKnownService(typeof(OmniaCoreService)) as OmniaCoreService;
            TaskVehicleInformation tvi = client.taskVehicleInformation;

            tvi.AddPredictionV2(message);

            // Notify master if this is the slave Omnia.
            if (ServiceBroker.Instance.Slave)
            {
                tvi.SendPredictionToMasterForwarder(message);
            }

            // If all goes well, then return a success code (200).
            return new HttpResponseMessage(System.Net.HttpStatusCode.OK);
        }
    }
}
