using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Threading.Tasks;
using System.Web.Http;
using Calrara.Server;
using Calrara.Server.Controllers.V1;
using Calrara.Server.Controllers.V1.ItsMessages;
using Calrara.Server.OmniaIP;
using Calrara.Server.Services;
using Calrara.Server.Util;
using Calrara.Tests.Core;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Calrara.Tests.Controllers
{
    /// <summary>Stands in for the traffic collector: keeps what is sent to it.</summary>
    public class TrafficCollectorProbe : TaskTrafficCollector
    {
        public TrafficCollectorProbe(OmniaCoreService core) : base(core) { }
        protected override void OnStart() { }
        public override void Work() { }
        public List<OmniaMsgHeader> Mail() { return GetAllMails(); }
    }

    /// <summary>Stands in for the collector: keeps what is sent to it.</summary>
    public class CollectorProbe : TaskCollector
    {
        public CollectorProbe(OmniaCoreService core) : base(core) { }
        protected override void OnStart() { }
        public override void Work() { }
        public List<OmniaMsgHeader> Mail() { return GetAllMails(); }
    }

    /// <summary>
    /// A running core service (the API finds it by its exact type) with none of its own tasks, and
    /// probes as its collectors.
    /// </summary>
    public class ApiCore
    {
        public readonly OmniaCoreService Service = new OmniaCoreService { ServiceName = "Tests\\Api core " + Guid.NewGuid().ToString("N") };
        public readonly TrafficCollectorProbe TrafficCollector;
        public readonly CollectorProbe Collector;

        public ApiCore()
        {
            Service.CreateTasks();
            Service.Tasks.ForEach(t => t.Disable());
            Call("OnStart", new object[] { new string[0] });
            Service.taskTrafColl = TrafficCollector = new TrafficCollectorProbe(Service);
            Service.taskCollector = Collector = new CollectorProbe(Service);
            TrafficCollector.Start();
            Collector.Start();
        }

        private void Call(string method, object[] args)
        {
            typeof(OmniaService).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Service, args);
        }

        public void End()
        {
            TrafficCollector.Stop();
            Collector.Stop();
            Call("OnStop", new object[0]);
        }
    }

    /// <summary>
    /// The controllers through the Web API host's routing, with a core service known to the API and
    /// to the service broker. Both databases are a server name that fails at once.
    /// </summary>
    [Collection("NoDatabase")]
    public class ControllerTests : IDisposable
    {
        private readonly string oldMistic = OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_DATABASE_SERVER") as string;
        private readonly ApiCore core = new ApiCore();
        private readonly HttpServer server;
        private readonly HttpClient client;

        public ControllerTests()
        {
            OmniaRegistry.Instance.WriteKey("Global Settings", "MISTIC_DATABASE_SERVER", "np:127.0.0.1");
            var api = new OmniaWebAPIService();
            var known = new OmniaService[] { api, core.Service };
            api.SetKnownServices(known);
            ServiceBroker.Instance.SetKnownServices(known);
            var config = new HttpConfiguration();
            api.Configure(config);
            config.IncludeErrorDetailPolicy = IncludeErrorDetailPolicy.Always;
            server = new HttpServer(config);
            client = new HttpClient(server) { BaseAddress = new Uri("http://127.0.0.1:8088/") };
        }

        public void Dispose()
        {
            client.Dispose();
            server.Dispose();
            core.End();
            OmniaRegistry.Instance.WriteKey("Global Settings", "MISTIC_DATABASE_SERVER", oldMistic);
        }

        /// <summary>An equipment the cache knows, as it would after reading its id from the database.</summary>
        private static Guid Known(int id)
        {
            Guid guid = Guid.NewGuid();
            var ids = (ConcurrentDictionary<Guid, int>)typeof(Cache).GetField("m_IDs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Cache.Instance);
            ids[guid] = id;
            return guid;
        }

        private async Task<string> Send(HttpMethod method, string path, object body, HttpStatusCode expected)
        {
            var request = new HttpRequestMessage(method, path);
            if (body != null)
                request.Content = new ObjectContent(body.GetType(), body, new RootFormatter());
            var response = await client.SendAsync(request);
            string text = response.Content == null ? "" : await response.Content.ReadAsStringAsync();
            Assert.True(expected == response.StatusCode, response.StatusCode + " " + text);
            return text;
        }

        [Fact]
        public async Task EquipmentStatusIsReadAndPostedStatusGoesToTheCollector()
        {
            Guid camera = Known(41);
            // no status row to read: NO_INFO
            JToken status = JToken.Parse(await Send(HttpMethod.Get, "api/v1/cameras/status?token=t&guid=" + camera, null, HttpStatusCode.OK));
            Assert.Equal("NO_INFO", (string)status.SelectToken("$..StatusParameters[?(@.Parameter=='STATUS')].Value"));
            await Send(HttpMethod.Get, "api/v1/cameras/status?token=t&guid=" + Guid.NewGuid(), null, HttpStatusCode.NotFound);

            var posted = new Calrara.Server.Controllers.V3.Status { LastUpdateTimeUTC = "2026-01-02T03:04:05Z", StatusParameters = { new Calrara.Server.Controllers.V3.StatusParameter { Parameter = "STATUS", Value = "BOGUS" } } };
            Assert.Contains("An invalid STATUS value", await Send(HttpMethod.Post, "api/v3/cameras/status?token=t&guid=" + camera, posted, HttpStatusCode.BadRequest));
            posted.StatusParameters[0].Value = "DOWN";
            await Send(HttpMethod.Post, "api/v3/cameras/status?token=t&guid=" + camera, posted, HttpStatusCode.OK);
            var state = core.Collector.Mail().OfType<OmniaMsgCameraState>().Single().state;
            Assert.Equal(camera, state.GUID);
            Assert.Equal("DOWN", state.Status.ToString());
        }

        [Fact]
        public async Task PostedMeasuresOfADetectionUnitGoToTheTrafficCollector()
        {
            Guid unit = Known(42);
            var measurement = new Measurement { Measures = new List<Measure> { new Measure { MeasureTimeUTC = "2026-01-02T03:04:05Z", Sensors = new List<Sensor>
            {
                new Sensor { Data = new List<Datum> { new Datum { Key = "VOLUME", Value = "5" }, new Datum { Key = "SPEED", Value = "48.5" } } },
            } } } };
            await Send(HttpMethod.Post, "api/v1/detectionunits/measures?token=t&guid=" + unit, measurement, HttpStatusCode.OK);
            var msg = (OmniaMsgMeasurements)core.TrafficCollector.Mail().Single();
            Assert.Equal(42, msg.idSender);
            Assert.Equal(new short[] { 5 }, msg.vsCount);
            Assert.Equal(new[] { 48.5f }, msg.vsSpeed);

            // an unreadable VOLUME rejects the whole request
            measurement.Measures[0].Sensors[0].Data[0].Value = "many";
            Assert.Contains("VOLUME", await Send(HttpMethod.Post, "api/v1/detectionunits/measures?token=t&guid=" + unit, measurement, HttpStatusCode.BadRequest));
        }
    }
}
