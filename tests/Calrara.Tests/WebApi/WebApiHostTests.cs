/*
 * Hosts the Web API configuration built by OmniaWebAPIService.Configure in an in-memory HttpServer
 * and calls it through an HttpClient, so no request touches a socket. xUnit creates the class anew
 * for each test, so every test gets its own configuration, server and client, released in Dispose.
 * The tests cover controller selection by version, named-route links, 404 answers, the header
 * filter, token authorization, gzip request bodies and the per-version swagger document.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Calrara.Server.Services;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Calrara.Tests.WebApi
{
    public class WebApiHostTests : IDisposable
    {
        private readonly HttpServer server;
        private readonly HttpClient client;

        public WebApiHostTests()
        {
            var config = new HttpConfiguration();
            new OmniaWebAPIService().Configure(config);
            // Error details are always included, so the body of a failing request, which Get puts
            // into the assertion message, shows the exception.
            config.IncludeErrorDetailPolicy = IncludeErrorDetailPolicy.Always;
            server = new HttpServer(config);
            // This host and port only shape absolute links: the expected URIs contain them, but
            // nothing listens there.
            client = new HttpClient(server) { BaseAddress = new Uri("http://127.0.0.1:8088/") };
        }

        public void Dispose()
        {
            client.Dispose();
            server.Dispose();
        }

        private async Task<string> Get(string path, HttpStatusCode expected = HttpStatusCode.OK)
        {
            var response = await client.GetAsync(path);
            // The message pairs the status code with the body, so a wrong status shows what the
            // server answered.
            Assert.True(expected == response.StatusCode, response.StatusCode + " " + (response.Content == null ? "" : await response.Content.ReadAsStringAsync()));
            return response.Content == null ? null : await response.Content.ReadAsStringAsync();
        }

        [Fact]
        public async Task VersionSelectsTheControllerOfItsNamespace()
        {
            // The project's v1 and v3 Objects controllers share their name; v3 links by "OMNIA API Versioning".
            string v1 = await Get("api/v1/objects/supportedtypes?token=t");
            Assert.Contains("\"Type\":\"Camera\"", v1);
            Assert.DoesNotContain("/api/v3/", v1);
            // The v3 link carries the request's token query along, here token=t.
            Assert.Contains("\"Uri\":\"http://127.0.0.1:8088/api/v3/cameras?token=t\"", await Get("api/v3/objects/supportedtypes?token=t"));
            Assert.Contains("FlowLayerUrl", await Get("api/v4/networks/status?sampleTime=2026-01-01T00:00:00&token=t"));

            var guid = Guid.NewGuid();
            Assert.Equal("{\"thing\":{\"Name\":\"v1 Omnia Web API Service\"}}", await Get("api/v1/things?token=t"));
            // A string result is written as a JSON string, hence the surrounding quotes.
            Assert.Equal("\"v3 hotspots " + guid + "\"", await Get("api/v3/things/" + guid + "/hotspots"));
            Assert.Equal("\"legacy " + guid + "\"", await Get("api/legacythings/" + guid));
        }

        [Fact]
        public async Task NamedRoutesBuildTheControllersLinks()
        {
            var guid = Guid.NewGuid();
            var links = JArray.Parse(await Get("api/v3/things/links?guid=" + guid));
            Assert.Equal("http://127.0.0.1:8088/api/v3/things/" + guid + "/hotspots", (string)links[0]);
            Assert.Equal("http://127.0.0.1:8088/api/legacythings/" + guid, (string)links[1]);
        }

        [Fact]
        public async Task UnknownVersionControllerOrRouteAnswers404()
        {
            // Version 4 exists for networks, but it has no Things controller, so a valid version
            // alone does not route the request.
            await Get("api/v4/things", HttpStatusCode.NotFound);
            await Get("api/v1/nothing/index", HttpStatusCode.NotFound);
            // An empty guid in the hotspots route is answered with 404.
            await Get("api/v3/things/" + Guid.Empty + "/hotspots", HttpStatusCode.NotFound);
            await Get("nothing/at/all", HttpStatusCode.NotFound);
        }

        [Fact]
        public async Task HeaderFilterAddsItsHeaderToTheActionsResponse()
        {
            var response = await client.GetAsync("api/v1/things");
            // Joining all the values checks that the header is there exactly once, with just "*".
            Assert.Equal("*", string.Join(",", response.Headers.GetValues("Access-Control-Allow-Origin")));
            Assert.False((await client.GetAsync("api/v3/things")).Headers.Contains("Access-Control-Allow-Origin"));
            // An action that throws has no response for the filter to add to.
            response = await client.GetAsync("api/v1/things/broken");
            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            Assert.False(response.Headers.Contains("Access-Control-Allow-Origin"));
        }

        [Fact]
        public async Task WithAuthenticationATokenTheSecurityCannotReadIsRefused()
        {
            var config = new HttpConfiguration();
            new OmniaWebAPIService().Configure(config);
            config.Filters.Add(new OmniaWebAPIService.TokenAuthorizationFilter());
            // This client has no base address, so the requests give full URLs. Disposing the
            // client also disposes the HttpServer it wraps.
            using (var secured = new HttpClient(new HttpServer(config)))
            {
                // With a made-up token and with none, the filter answers 401 before any action
                // runs.
                Assert.Equal(HttpStatusCode.Unauthorized, (await secured.GetAsync("http://127.0.0.1:8088/api/v1/things?token=forged")).StatusCode);
                Assert.Equal(HttpStatusCode.Unauthorized, (await secured.GetAsync("http://127.0.0.1:8088/api/v1/things")).StatusCode);
            }
        }

        [Fact]
        public async Task GzipBodyIsDecompressedBeforeTheActionReadsIt()
        {
            var packed = new MemoryStream();
            // leaveOpen keeps packed readable after the GZipStream is disposed, and that disposal
            // writes the last compressed block before ToArray is called.
            using (var zip = new GZipStream(packed, CompressionMode.Compress, true))
            {
                byte[] json = Encoding.UTF8.GetBytes("{\"thing\":{\"Name\":\"zipped\"}}");
                zip.Write(json, 0, json.Length);
            }
            var body = new ByteArrayContent(packed.ToArray());
            body.Headers.ContentType = new MediaTypeHeaderValue("application/json");
            // The gzip Content-Encoding marks the body for decompression, so Echo receives plain
            // JSON and returns it unchanged.
            body.Headers.ContentEncoding.Add("gzip");
            var response = await client.PostAsync("api/v3/things/echo", body);
            Assert.Equal("{\"thing\":{\"Name\":\"zipped\"}}", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task SwaggerDocumentOfAVersionListsItsActionsThroughTheFilters()
        {
            JObject doc = JObject.Parse(await Get("swagger/docs/v3"));
            var paths = (JObject)doc["paths"];
            Assert.NotNull(paths["/api/v3/things"]);
            var hotspots = paths["/api/v3/things/{guid}/hotspots"]["get"];
            // The expected operationId combines the controller, the action name and the route
            // parameter: Things, hotspots and guid.
            Assert.Equal("Things_hotspotsByguid", (string)hotspots["operationId"]);
            Assert.DoesNotContain("version", hotspots.ToString());
            Assert.Null(paths["/api/v1/things"]);
            // The v1 Things route stays out of the v3 document, and no operation exists at the
            // bare guid path.
            Assert.Null(paths["/api/v3/things/{guid}"]);
        }
    }
}
