/*
 * Web API controller that accepts forecast measurements for one environment sensor, identified by
 * GUID. The POST action hands the measurement body, the GUID, the equipment type string
 * "environmentsensor", the current request and the injected service to
 * Common.PostForecastMeasurement. That method builds the HTTP response.
 */
using System;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Description;
using System.Web.Http.Routing;
using OmniaServer.DataLayer.V4.Status;
using Calrara.Server.Services;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;
using System.Net.Http.Formatting;
using Swashbuckle.Swagger.Annotations;

namespace Calrara.Server.Controllers.V4
{
    public class EnvironmentSensorsController : ApiController
    {
        /// <summary>
        /// Set through the constructor and passed to Common on each post.
        /// </summary>
        private OmniaWebAPIService _service;

        public EnvironmentSensorsController(OmniaWebAPIService service)
        {
            _service = service;
        }

        [SwaggerOperation(Tags = new[] { "EnvironmentSensors" })]
        [ActionName("forecastmeasures")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostMeasurement(string token, Guid guid, Measurement tdata)
        {
            return Common.PostForecastMeasurement(tdata, guid, "environmentsensor", Request, _service);
        }
    }
}
