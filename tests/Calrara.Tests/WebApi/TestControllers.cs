/*
 * The V1 and V3 controllers differ in what the hosting tests look for. V1's actions add an
 * Access-Control-Allow-Origin header and read the service name, and Broken throws. V3 has a route
 * parameter, a POST echo and links built from named routes. LegacyThingsController sits outside
 * both version namespaces, and Thing carries the title that the root formatter wraps bodies in.
 */
using System;
using System.Web.Http;
using Calrara.Server.Controllers;
using Calrara.Server.Services;
using Newtonsoft.Json;

// Controllers standing in for the project's versioned ones: same names in two version namespaces.
namespace Calrara.Tests.WebApi.V1
{
    public class ThingsController : ApiController
    {
        private readonly OmniaWebAPIService service;

        /// <summary>
        /// The hosting test expects this service's ServiceName, "Omnia Web API Service", in the Get
        /// reply.
        /// </summary>
        public ThingsController(OmniaWebAPIService service)
        {
            this.service = service;
        }

        [HttpGet, ActionName("index"), HttpHeader("Access-Control-Allow-Origin", "*")]
        public Thing Get(string token = null)
        {
            return new Thing { Name = "v1 " + service.ServiceName };
        }

        [HttpGet, ActionName("broken"), HttpHeader("Access-Control-Allow-Origin", "*")]
        public string Broken()
        {
            throw new InvalidOperationException("broken");
        }
    }
}

namespace Calrara.Tests.WebApi.V3
{
    public class ThingsController : ApiController
    {
        [HttpGet, ActionName("index")]
        public string Get()
        {
            return "v3";
        }

        [HttpGet, ActionName("hotspots")]
        public string HotSpots(Guid guid)
        {
            return "v3 hotspots " + guid;
        }

        [HttpPost, ActionName("echo")]
        public Thing Echo(Thing thing)
        {
            return thing;
        }

        [HttpGet, ActionName("links")]
        public string[] Links(Guid guid)
        {
            // The route values must fill each named route. As the links test expects, identifier
            // becomes the guid segment of the SCS route and id the last segment of DefaultApi.
            return new[] { Url.Link("SCS", new { controller = "things", action = "hotspots", identifier = guid }),
                Url.Link("DefaultApi", new { controller = "legacythings", id = guid }) };
        }
    }
}

namespace Calrara.Tests.WebApi
{
    [JsonObject(Title = "thing")]
    public class Thing
    {
        public string Name { get; set; }
    }

    public class LegacyThingsController : ApiController
    {
        [HttpGet, ActionName("index")]
        public string Get(Guid id)
        {
            return "legacy " + id;
        }
    }
}
