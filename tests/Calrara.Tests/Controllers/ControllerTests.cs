/*
 * Exercises the server's Web API controllers in process: ApiCore starts a core service whose
 * created tasks are all disabled and puts probe tasks in the fields the controllers send through,
 * and ControllerTests routes HTTP requests to the API through an HttpServer with no socket. Each
 * test sends JSON or XML, then checks the status code, the response body, or the messages left in
 * a probe's mail. Registry values a test writes are snapshotted first with Cleanup.Keep and put
 * back afterwards. Dispose closes the client and server, stops the core and deletes its section,
 * then restores the database server value.
 */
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
        /// <summary>
        /// With OnStart and Work empty, the probe does nothing with its inbox, and Mail hands the
        /// test whatever GetAllMails returns.
        /// </summary>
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

    /// <summary>Stands in for the diagnostic task: keeps what is sent to it.</summary>
    public class DiagnosticProbe : TaskDiagnostic
    {
        public DiagnosticProbe(OmniaCoreService core) : base(core) { }
        protected override void OnStart() { }
        public override void Work() { }
        public List<OmniaMsgHeader> Mail() { return GetAllMails(); }
    }

    /// <summary>Stands in for the signal task: keeps what is sent to it.</summary>
    public class SignalProbe : TaskSignalFeedback
    {
        public SignalProbe(OmniaCoreService core) : base(core) { }
        protected override void OnStart() { }
        /// <summary>
        /// Unlike the other three probes, this one also overrides OnStop with an empty body.
        /// </summary>
        protected override void OnStop() { }
        public override void Work() { }
        public List<OmniaMsgHeader> Mail() { return GetAllMails(); }
    }

    /// <summary>
    /// A running core service (the API finds it by its exact type) with none of its own tasks, and
    /// probes as its collectors.
    /// </summary>
    public class ApiCore
    {
        /// <summary>
        /// NewSection puts the core under Tests\ with a fresh GUID in its name, so each ApiCore has
        /// its own registry section, deleted by End or at the end of the run.
        /// </summary>
        public readonly OmniaCoreService Service = new OmniaCoreService { ServiceName = Cleanup.NewSection("Api core ") };
        public readonly TrafficCollectorProbe TrafficCollector;
        public readonly CollectorProbe Collector;
        public readonly DiagnosticProbe Diagnostic;
        public readonly SignalProbe Signal;

        public ApiCore()
        {
            // known to itself until the test names the API too, so that its tasks start whole
            Service.SetKnownServices(new OmniaService[] { Service });
            Service.CreateTasks();
            // Every created task is disabled before OnStart, so starting the service runs none of
            // them.
            Service.Tasks.ForEach(t => t.Disable());
            // OnStart is a non-public method of OmniaService, so it is invoked by reflection with
            // an empty argument array, as a service host would call it.
            Call("OnStart", new object[] { new string[0] });
            // The probes replace the task fields only after OnStart has run; the chained
            // assignments keep the same instance in the field and in the public member the tests
            // read.
            Service.taskTrafColl = TrafficCollector = new TrafficCollectorProbe(Service);
            Service.taskCollector = Collector = new CollectorProbe(Service);
            Service.taskDiagno = Diagnostic = new DiagnosticProbe(Service);
            Service.taskSignal = Signal = new SignalProbe(Service);
            // The probes were made after OnStart, so they must be started here.
            Signal.Start();
            TrafficCollector.Start();
            Collector.Start();
            Diagnostic.Start();
        }

        private void Call(string method, object[] args)
        {
            // GetMethod looks only for a non-public instance method declared on OmniaService; a
            // wrong name yields null and Invoke then throws a NullReferenceException.
            typeof(OmniaService).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Service, args);
        }

        /// <summary>
        /// Stops the probes before calling OnStop, then deletes the section at once instead of
        /// waiting for the end of the run.
        /// </summary>
        public void End()
        {
            TrafficCollector.Stop();
            Collector.Stop();
            Diagnostic.Stop();
            Signal.Stop();
            Call("OnStop", new object[0]);
            Cleanup.Delete(Service.ServiceName);
        }
    }

    /// <summary>
    /// The controllers through the Web API host's routing, with a core service known to the API and
    /// to the service broker. Both databases are a server name that fails at once.
    /// </summary>
    [Collection("NoDatabase")]
    public class ControllerTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this snapshot is taken before the
        /// constructor overwrites the value; Dispose puts it back.
        /// </summary>
        private readonly Action restoreMistic = Cleanup.Keep("Global Settings", "MISTIC_DATABASE_SERVER");
        private readonly ApiCore core = new ApiCore();
        private readonly HttpServer server;
        private readonly HttpClient client;

        public ControllerTests()
        {
            // The value is written before the API service is created.
            OmniaRegistry.Instance.WriteKey("Global Settings", "MISTIC_DATABASE_SERVER", "np:127.0.0.1");
            var api = new OmniaWebAPIService();
            // The same array goes to the API, the core and the broker, so each finds the other
            // two.
            var known = new OmniaService[] { api, core.Service };
            api.SetKnownServices(known);
            core.Service.SetKnownServices(known);
            ServiceBroker.Instance.SetKnownServices(known);
            var config = new HttpConfiguration();
            api.Configure(config);
            // Error details are always included so that a failing request's body carries the
            // server's message, which several tests search with Assert.Contains.
            config.IncludeErrorDetailPolicy = IncludeErrorDetailPolicy.Always;
            server = new HttpServer(config);
            // The client sends through the HttpServer handler directly; the base address only
            // makes the relative paths absolute for routing.
            client = new HttpClient(server) { BaseAddress = new Uri("http://127.0.0.1:8088/") };
        }

        public void Dispose()
        {
            client.Dispose();
            server.Dispose();
            core.End();
            restoreMistic();
        }

        /// <summary>An equipment the cache knows, as it would after reading its id from the database.</summary>
        private static Guid Known(int id)
        {
            Guid guid = Guid.NewGuid();
            // Reads Cache's private m_IDs dictionary by reflection and maps a fresh GUID to the
            // id, so each call yields a GUID no other test uses.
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
            // The assertion message carries the status and the body, so a failure shows the
            // server's error text.
            Assert.True(expected == response.StatusCode, response.StatusCode + " " + text);
            return text;
        }

        [Fact]
        public async Task EquipmentStatusIsReadAndPostedStatusGoesToTheCollector()
        {
            Guid camera = Known(41);
            // no status row to read: NO_INFO
            JToken status = JToken.Parse(await Send(HttpMethod.Get, "api/v1/cameras/status?token=t&guid=" + camera, null, HttpStatusCode.OK));
            // The JSONPath filter picks the Value of the STATUS parameter wherever it sits in the
            // response.
            Assert.Equal("NO_INFO", (string)status.SelectToken("$..StatusParameters[?(@.Parameter=='STATUS')].Value"));
            // A GUID the cache does not know gives 404.
            await Send(HttpMethod.Get, "api/v1/cameras/status?token=t&guid=" + Guid.NewGuid(), null, HttpStatusCode.NotFound);

            var posted = new Calrara.Server.Controllers.V3.Status { LastUpdateTimeUTC = "2026-01-02T03:04:05Z", StatusParameters = { new Calrara.Server.Controllers.V3.StatusParameter { Parameter = "STATUS", Value = "BOGUS" } } };
            // The v3 Status type is posted to the v3 route, and BOGUS is rejected with 400 and a
            // message naming STATUS.
            Assert.Contains("An invalid STATUS value", await Send(HttpMethod.Post, "api/v3/cameras/status?token=t&guid=" + camera, posted, HttpStatusCode.BadRequest));
            posted.StatusParameters[0].Value = "DOWN";
            await Send(HttpMethod.Post, "api/v3/cameras/status?token=t&guid=" + camera, posted, HttpStatusCode.OK);
            // Single requires exactly one camera-state message in the collector's mail after the
            // rejected post and the accepted one.
            var state = core.Collector.Mail().OfType<OmniaMsgCameraState>().Single().state;
            Assert.Equal(camera, state.GUID);
            Assert.Equal("DOWN", state.Status.ToString());

            // a controller's status is a controller state for the diagnostic task
            Guid controller = Known(43);
            // This Status is the v1 type; ON becomes bState and PLAN_PROGRESSID "3" becomes bPlan
            // 3.
            var controllerStatus = new Status { LastUpdateTimeUTC = "2026-01-02T03:04:05Z", StatusParameters = { new StatusParameter { Parameter = "STATUS", Value = "ON" }, new StatusParameter { Parameter = "PLAN_PROGRESSID", Value = "3" } } };
            await Send(HttpMethod.Post, "api/v1/trafficlightcontrollers/status?token=t&guid=" + controller, controllerStatus, HttpStatusCode.OK);
            var contrState = core.Diagnostic.Mail().OfType<OmniaMsgContrState>().Single();
            // The sender is the integer id the cache maps the GUID to (43), not the GUID.
            Assert.Equal(43, contrState.idSender);
            Assert.Equal((byte)Calrara.Communication.Interop.Data.Traffic.ControllerStatusType.ON, contrState.bState);
            Assert.Equal(3, contrState.bPlan);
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
            // The cast and Single fail unless the traffic collector received exactly one message
            // and it is a measurement message.
            var msg = (OmniaMsgMeasurements)core.TrafficCollector.Mail().Single();
            Assert.Equal(42, msg.idSender);
            // One sensor gives arrays of length one: VOLUME "5" becomes count 5, SPEED "48.5"
            // becomes 48.5f.
            Assert.Equal(new short[] { 5 }, msg.vsCount);
            Assert.Equal(new[] { 48.5f }, msg.vsSpeed);

            // an unreadable VOLUME rejects the whole request
            measurement.Measures[0].Sensors[0].Data[0].Value = "many";
            // The same request with VOLUME "many" gets 400 and a body naming VOLUME.
            Assert.Contains("VOLUME", await Send(HttpMethod.Post, "api/v1/detectionunits/measures?token=t&guid=" + unit, measurement, HttpStatusCode.BadRequest));
        }
        [Fact]
        public async Task TrafficLightCommandConnectsTheApiAsAnAdapterToTheHub()
        {
            var keys = new[] { "WCF_HTTP_TCP_PORT", "WCF_HTTP_DUAL_CHANNEL_PORT", "WCF_MEX_PORT" };
            // The three port keys are snapshotted before being overwritten and are put back in the
            // finally block.
            var restore = Cleanup.Keep("Global Settings", keys);
            var listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            // Binding port 0 lets the system pick a free port; the listener is stopped so the hub
            // can bind that port.
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            OmniaRegistry.Instance.WriteKey("Global Settings", keys[0], port.ToString());
            OmniaRegistry.Instance.WriteKey("Global Settings", keys[1], "0");
            OmniaRegistry.Instance.WriteKey("Global Settings", keys[2], "0");
            // The hub reads its host from the core's own Communication Service section, which goes
            // with the core's section.
            OmniaRegistry.Instance.WriteKey(core.Service.ServiceName + "\\Communication Service", "Host", "127.0.0.1");
            // A real communication task acts as the hub; it is set on the core's field, then
            // enabled and started.
            var hub = new TaskCommunicationService(core.Service);
            core.Service.taskCommunicationService = hub;
            hub.Enable();
            hub.Start();
            try
            {
                // WaitFor retries a TCP connect every 20 ms for up to 10 seconds, until the hub is
                // listening.
                Assert.True(TestCore.WaitFor(() => { try { new System.Net.Sockets.TcpClient("127.0.0.1", port).Close(); return true; } catch { return false; } }));
                var commands = new CommandActivationsContainer { CommandActivations = new List<CommandActivation> { new CommandActivation
                {
                    // One SET_PLAN command with PLAN "2" over a five-minute window.
                    CommandType = "SET_PLAN", StartTime = DateTime.Now, StopTime = DateTime.Now.AddMinutes(5), Priority = 1,
                    CommandParameters = new List<CommandParameter> { new CommandParameter { Parameter = "PLAN", Value = "2" } },
                } } };
                // the controller's external code is read from the database: with none, the command
                // is answered as posted, after the API has registered as an adapter at the hub
                string answer = await Send(HttpMethod.Post, "api/v3/trafficlightcontrollers/commandactivations?token=t&guid=" + Guid.NewGuid(), commands, HttpStatusCode.OK);
                Assert.Contains("SET_PLAN", answer);
                // Logged waits up to 10 seconds for an event of the hub whose description contains
                // the text.
                Assert.True(TestCore.Logged(hub, "13.1 dropped"));
                // The same route with no body gives 500.
                await Send(HttpMethod.Post, "api/v3/trafficlightcontrollers/commandactivations?token=t&guid=" + Guid.NewGuid(), null, HttpStatusCode.InternalServerError);
            }
            finally
            {
                // the API's adapter would otherwise keep trying to reach the stopped hub
                OmniaWebAPIService.AdapterInstance("").Disconnect();
                // The hub is stopped only after the API's adapter has disconnected, and the port
                // keys are restored last.
                hub.Stop();
                restore();
            }
        }

        [Fact]
        public async Task SignalGroupFeedbackIsASignalPictureForTheSignalTask()
        {
            Guid controller = Known(44);
            var feedbacks = new SignalGroupFeedbacks { Feedbacks = new List<SignalGroupFeedback> { new SignalGroupFeedback
            {
                FeedbackTimeUTC = "2026-01-02T03:04:05Z", BaseCycleCounter = "10", WorkingCycleCounter = "12", Stage = "2",
                SignalGroupData = new List<SignalGroupDatum> { new SignalGroupDatum { ProgressID = "1", Status = "GREEN" }, new SignalGroupDatum { ProgressID = "3", Status = "RED" } },
                DetectorData = new List<DetectorDatum> { new DetectorDatum { ProgressID = "2", Status = "OCCUPIED" }, new DetectorDatum { ProgressID = "9", Status = "FREE" } },
            } } };
            await Send(HttpMethod.Post, "api/v1/trafficlightcontrollers/feedback?token=t&guid=" + controller, feedbacks, HttpStatusCode.OK);
            var picture = core.Signal.Mail().OfType<OmniaMsgSignalDectPicture>().Single();
            Assert.Equal(44, picture.idSender);
            // BaseCycleCounter "10", WorkingCycleCounter "12" and Stage "2" come through as bytes
            // 10, 12 and 2.
            Assert.Equal(new byte[] { 10, 12, 2 }, new[] { picture.bBaseCnt, picture.bWorkCnt, picture.bStage });
            var green = (byte)Calrara.Communication.Interop.Data.Traffic.SignalGroupStatusType.GREEN;
            var red = (byte)Calrara.Communication.Interop.Data.Traffic.SignalGroupStatusType.RED;
            // Colours are indexed by ProgressID minus one: group 1 green at index 0, no group 2 so
            // 0 at index 1, group 3 red at index 2; the array ends at the highest group.
            Assert.Equal(new byte[] { green, 0, red }, picture.vGroupCol);
            // detector 2 occupied, detectors up to 9 known: two mask bytes
            Assert.Equal(9, picture.bSensors);
            // Detector n sets bit n-1: detector 2 occupied gives 0x02 in the first byte, and
            // detector 9 (bit 8) needs a second byte, left 0 because it is FREE.
            Assert.Equal(new byte[] { 2, 0 }, picture.vDectMask);

            feedbacks.Feedbacks[0].FeedbackTimeUTC = "yesterday";
            // A time that cannot be parsed gets 400 with a body naming FeedbackTimeUTC.
            Assert.Contains("FeedbackTimeUTC", await Send(HttpMethod.Post, "api/v1/trafficlightcontrollers/feedback?token=t&guid=" + controller, feedbacks, HttpStatusCode.BadRequest));
        }

        [Fact]
        public async Task PostedSpatIsPredictedForItsIntersection()
        {
            var spat = new SPATV2.SPAT { intersections = new SPATV2.IntersectionStateList { IntersectionState = new[] { new SPATV2.IntersectionState
            {
                // Intersection 7 has signal group 2 with one event: protected movement allowed,
                // likely to change at 120.
                id = new SPATV2.IntersectionReferenceID { id = 7 }, revision = 1, status = "0000000000000000", moy = "1000",
                states = new SPATV2.MovementList { MovementState = new[] { new SPATV2.MovementState { signalGroup = 2, statetimespeed = new SPATV2.MovementEventList { MovementEvent = new[]
                {
                    new SPATV2.MovementEvent { eventState = SPATV2.MovementPhaseState.protectedMovementAllowed, timing = new SPATV2.TimeChangeDetails { minEndTime = 100, likelyTime = 120, confidence = 3 } },
                } } } } },
            } } } };
            // The SPAT is stored under LocationCode "100", which the prediction query below uses.
            await Send(HttpMethod.Post, "api/v1/itsmessages/spats2", new IntersectionMessageContainer { LocationCode = "100", sPAT = spat }, HttpStatusCode.OK);

            JToken prediction = JToken.Parse(await Send(HttpMethod.Get, "api/v2/itsmessages/predictions?locationCodeORregionId=100&intersectionCode=7", null, HttpStatusCode.OK));
            JToken state = prediction.SelectToken("$..IntersectionState[0]");
            Assert.Equal(7, (int)state.SelectToken("id.id"));
            Assert.Equal(2, (int)state.SelectToken("states.MovementState[0].signalGroup"));
            JToken movementEvent = state.SelectToken("states.MovementState[0].state_time_speed.MovementEvent[0]");
            // The two enums differ in type, so both sides are compared as integers.
            Assert.Equal((int)Calrara.Custom.Prediction.EMovState.protected_Movement_Allowed, (int)movementEvent["eventState"]);
            Assert.Equal(120, (int)movementEvent.SelectToken("timing.likelyTime"));
            // another intersection has no prediction
            Assert.Empty(JToken.Parse(await Send(HttpMethod.Get, "api/v2/itsmessages/predictions?locationCodeORregionId=100&intersectionCode=8", null, HttpStatusCode.OK)).SelectToken("$..IntersectionState"));
        }

        [Fact]
        public async Task PostedPredictionIsSentAsTheMobileSpatFrame()
        {
            string xml = "<predictions><loCode>Town A</loCode><intersection><intersectionId>12</intersectionId><predictionData>"
                + "<timestampPredictionCreated>1000</timestampPredictionCreated><prediction>Cgv/</prediction></predictionData></intersection></predictions>";
            // The XML goes as plain StringContent with no JSON formatter.
            Assert.Equal(HttpStatusCode.OK, (await client.PostAsync("api/VehicleService/spats", new StringContent(xml))).StatusCode);

            // The query asks for "town_a" while the XML posted "Town A", and the frame is expected
            // to be found.
            HttpResponseMessage response = await client.GetAsync("api/VehicleService/mspats?token=t&intersectionid=12&locationcode=town_a");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            byte[] frame = await response.Content.ReadAsByteArrayAsync();
            // 28 bytes of head (the body's size last), the marker time, then the posted base64 decoded
            Assert.Equal(28 + 8 + 3, frame.Length);
            // Header bytes 24 to 27 hold the body size big-endian: 8 + 3 = 11.
            Assert.Equal(new byte[] { 0, 0, 0, 11 }, frame.Skip(24).Take(4));
            // The posted timestamp 1000 is 0x03E8 as an eight-byte big-endian value, followed by
            // the three prediction bytes.
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 0, 3, 0xE8, 0x0A, 0x0B, 0xFF }, frame.Skip(28));
        }

        [Fact]
        public async Task EventsNeedAFilterAndACreatorAndAreReadFromTheEventsDatabase()
        {
            // Without any filter parameter the request gets 400.
            Assert.Contains("at least one is required", await Send(HttpMethod.Get, "api/v4/events?token=t", null, HttpStatusCode.BadRequest));
            // no events database: no event
            JToken events = JToken.Parse(await Send(HttpMethod.Get, "api/v4/events?token=t&eventCode=E1", null, HttpStatusCode.OK));
            Assert.Empty(events.SelectToken("$..Events"));
            var created = new OmniaServer.DataLayer.V4.Events.EventCollection(new OmniaServer.DataLayer.V4.Events.Event { Description = "queue" });
            // An empty creatorUserName is rejected before any lookup.
            Assert.Contains("creatorUserName not valid", await Send(HttpMethod.Post, "api/v4/events/create?language=ENG&creatorUserName=", created, HttpStatusCode.BadRequest));
            // an unknown creator (the users are in the events database)
            Assert.Contains("creatorUserName not valid", await Send(HttpMethod.Post, "api/v4/events/create?language=ENG&creatorUserName=op", created, HttpStatusCode.BadRequest));
        }

        [Fact]
        public async Task SignInventoryIsADatex2VmsTablePublication()
        {
            // The inventory is read with no sign database available.
            JToken model = JToken.Parse(await Send(HttpMethod.Get, "api/v3/variablemessagesigns/VmsInventory?token=t", null, HttpStatusCode.OK));
            Assert.Equal("2", (string)model.SelectToken("$..modelBaseVersion"));
            JToken table = model.SelectToken("$..vmsUnitTable[0]");
            Assert.Equal("VMS", (string)table["id"]);
            // no sign database: no sign
            Assert.Null(table["vmsUnitRecord"]?.FirstOrDefault());
            JToken status = JToken.Parse(await Send(HttpMethod.Get, "api/v3/variablemessagesigns/VisualizedStatus?token=t", null, HttpStatusCode.OK));
            Assert.Empty(status.SelectToken("$..vmsUnit"));
        }

        [Fact]
        public async Task PredictionOfAnIntersectionWithoutMovementsIsAnError()
        {
            // Intersection 9 is posted with no movement states at all.
            var spat = new SPATV2.SPAT { intersections = new SPATV2.IntersectionStateList { IntersectionState = new[] { new SPATV2.IntersectionState
            {
                id = new SPATV2.IntersectionReferenceID { id = 9 }, revision = 1, status = "0000000000000000", moy = "1000",
            } } } };
            await Send(HttpMethod.Post, "api/v1/itsmessages/spats2", new IntersectionMessageContainer { LocationCode = "100", sPAT = spat }, HttpStatusCode.OK);
            // Asking for its prediction gives 500, not an empty answer.
            await Send(HttpMethod.Get, "api/v2/itsmessages/predictions?locationCodeORregionId=100&intersectionCode=9", null, HttpStatusCode.InternalServerError);
        }

        [Fact]
        public async Task PostedPredictionsWithoutLocationCodeAreKeptForTheDefaultLocation()
        {
            // DefaultLocationCode is snapshotted, set to the empty string for the test, and
            // restored in the finally block.
            var restore = Cleanup.Keep("Omnia Web API Service", "DefaultLocationCode");
            OmniaRegistry.Instance.WriteKey("Omnia Web API Service", "DefaultLocationCode", "");
            try
            {
                // no loCode element; intersection 21 has no prediction element, 22 has one
                string xml = "<predictions><intersection><intersectionId>21</intersectionId><predictionData>"
                    + "<timestampPredictionCreated>1000</timestampPredictionCreated></predictionData></intersection>"
                    + "<intersection><intersectionId>22</intersectionId><predictionData>"
                    + "<timestampPredictionCreated>1000</timestampPredictionCreated><prediction>Cgv/</prediction></predictionData></intersection></predictions>";
                Assert.Equal(HttpStatusCode.OK, (await client.PostAsync("api/VehicleService/spats", new StringContent(xml))).StatusCode);

                // Intersection 22 is found with no locationcode parameter, as it was stored for
                // the default location.
                Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("api/VehicleService/mspats?token=t&intersectionid=22")).StatusCode);
                // Intersection 21 had no prediction element, so nothing was stored for it and the
                // request gets 404.
                Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("api/VehicleService/mspats?token=t&intersectionid=21")).StatusCode);
            }
            finally
            {
                restore();
            }
        }
    }
}
