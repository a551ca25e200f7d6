/*
 * Builds map-layer links for the network state at a given time. Status reads WMS settings from the
 * "Global Settings" registry section and derives a time window from sampleTime. It then fills a
 * NetworkState with three WMS GetMap URLs that differ only in the SAMPLE_TYPE view parameter
 * (Flow, Speed, RoadTravelTime). Any exception during this work is logged and answered with HTTP
 * 406 Not Acceptable rather than a partial state.
 */
namespace Calrara.Controllers.V4
{
    using System;

    using Calrara.Server.Controllers.V4;
    using Calrara.Server.Controllers;
    using Calrara.Server.Services;
    using Calrara.Server.Util;

    using System.Web.Http;
    using System.Net;
    using System.Net.Http;
    using HttpResponseMessage = System.Net.Http.HttpResponseMessage;

    using Swashbuckle.Swagger.Annotations;

    /// <summary>
    /// NetworkStates Controller
    /// </summary>
    public class NetworksController : ApiController
    {
        private OmniaWebAPIService m_service = null;

        /// <summary>
        /// Controller Constructor
        /// </summary>
        /// <param name="service">Service that is passed to the controller</param>
        public NetworksController(OmniaWebAPIService service)
        {
            m_service = service;
        }

        /// <summary>
        /// Get the network states.
        /// </summary>
        /// <param name="sampleTime">Date and time</param>
        /// <param name="token">The Web API token</param>
        /// <returns>creates JSON fleets of network states (flow, speed, travel-time)</returns>
        [SwaggerOperation(Tags = new[] { "Networks" })]
        [ActionName("status")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public NetworkState Status(string sampleTime, string token)
        {
            NetworkState networkState = new NetworkState();
            try
            {
                // Each setting goes into the URL exactly as read. A missing or non-string value
                // becomes null through the as cast, so it adds nothing to the concatenation.
                string sUrlBase = OmniaRegistry.Instance.GetKey("Global Settings", "NT_BASE_URL") as string;
                string sUrlLayer = OmniaRegistry.Instance.GetKey("Global Settings", "NT_LAYER") as string;
                string sUrlBbox = OmniaRegistry.Instance.GetKey("Global Settings", "NT_BBOX") as string;
                string sUrlWidth = OmniaRegistry.Instance.GetKey("Global Settings", "NT_WIDTH") as string;
                string sUrlHeight = OmniaRegistry.Instance.GetKey("Global Settings", "NT_HEIGHT") as string;
                string sUrlSrs = OmniaRegistry.Instance.GetKey("Global Settings", "NT_SRS") as string;

                TimeSpan interval = TimeSpan.FromMinutes(15);
                DateTime samplingDate;
                // An unparsable or null sampleTime does not fail the request; it falls back to the
                // server's current local time.
                try
                {
                    samplingDate = DateTime.Parse(sampleTime);
                }
                catch
                {
                    samplingDate = DateTime.Now;
                }

                // Compute the interval
                DateTime fromDate = samplingDate.AddMinutes(-10);
                // The WMS TIME range runs from ten minutes before the sample time up to the sample
                // time itself. SAMPLE_TIME is the sample rounded down to a 15-minute boundary by
                // dropping the ticks past it: 10:37 gives a TIME range of 10:27 to 10:37 and a
                // SAMPLE_TIME of 10:30.
                DateTime toDate = samplingDate.AddTicks(-(samplingDate.Ticks % interval.Ticks));
                // The zz format gives the local UTC offset as a sign and two-digit hours, such as
                // +02. It is appended because SAMPLE_TIME is written in local time, whereas TIME
                // is converted to UTC and marked with Z.
                string timeZone = toDate.ToString("zz");

                // Compute URl
                // Possible values for ***SAMPLE_TYPE*** = Flow, Speed, RoadTravelTime
                string url = sUrlBase + "?SERVICE=WMS&VERSION=1.1.1&REQUEST=GetMap&FORMAT=image/png&TRANSPARENT=true" +
                             "&layers=" + sUrlLayer +
                             "&TIME=" + fromDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fff") + "Z/" + samplingDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fff") + "Z" +
                             "&tiled=false" +
                             "&viewparams=SAMPLE_TYPE:'***SAMPLE_TYPE***';" + " SAMPLE_TIME:'" + toDate.ToString("yyyy-MM-ddTHH:mm") + timeZone + "'" + ";" +
                             "&SRS=" + sUrlSrs +
                             "&STYLES=&WIDTH=" + sUrlWidth + "&HEIGHT=" + sUrlHeight +
                             "&BBOX=" + sUrlBbox;

                // One template serves all three layers; only the placeholder inside viewparams
                // changes.
                networkState.FlowLayerUrl = url.Replace("***SAMPLE_TYPE***", "Flow");
                networkState.SpeedLayerUrl = url.Replace("***SAMPLE_TYPE***", "Speed");
                networkState.TravelTimeLayerUrl = url.Replace("***SAMPLE_TYPE***", "RoadTravelTime");

                return networkState;
            }
            catch (Exception ex)
            {
                Calrara.Server.Util.Logger.Instance.Error("Unable to process NetworkStates request.", ex);
            }

            // Reached only after a caught exception, since the success path returns inside the
            // try.
            HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.NotAcceptable);
            throw new HttpResponseException(response);
        }
    }
}
