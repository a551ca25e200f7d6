/*
 * Starts a test core's communication task, whose hub listens on free loopback ports, and checks
 * traffic through it with a real adapter connected. Each test wires adapter events or core tasks
 * into blocking collections and waits until the hub lists the adapter. It then posts messages to
 * the task's inbox or calls the hub and web service, and waits for the result on the other side.
 * Registry sections, seeded controllers and global settings changed by a test are deleted or put
 * back in its finally block.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Calrara.Communication.Interop.Adapter;
using Calrara.Communication.Interop.Data;
using CameraCommand = Calrara.Communication.Interop.Data.Camera.CameraCommand;
using CameraCommandType = Calrara.Communication.Interop.Data.Camera.CameraCommandType;
using Calrara.Communication.Interop.Data.Traffic;
using Calrara.Server.Database;
using Calrara.Server.OmniaIP;
using Calrara.Server.Services;
using Calrara.Server.Util;
using Calrara.Tests.Core;
using Xunit;

namespace Calrara.Tests.Interop
{
    /// <summary>The communication task of a test core with its hub (and web service) on free ports of this machine.</summary>
    [Collection("NoDatabase")]
    public class HubCoreTests
    {
        /// <summary>
        /// Writes the hub's host and ports into the core's registry section, then creates the task,
        /// sets it on the core and starts it. The dual-channel and metadata ports are written as 0.
        /// Only the web service test passes an HTTP port other than 0.
        /// </summary>
        static TaskCommunicationService StartCommunication(OmniaCoreService core, int tcp, int http)
        {
            string section = core.ServiceName + "\\Communication Service";
            OmniaRegistry.Instance.WriteKey(section, "Host", "127.0.0.1");
            OmniaRegistry.Instance.WriteKey(section, "WCF_HTTP_TCP_PORT", tcp.ToString());
            OmniaRegistry.Instance.WriteKey(section, "WCF_HTTP_DUAL_CHANNEL_PORT", "0");
            OmniaRegistry.Instance.WriteKey(section, "WCF_HTTP_PORT", http.ToString());
            OmniaRegistry.Instance.WriteKey(section, "WCF_MEX_PORT", "0");
            var comm = new TaskCommunicationService(core);
            core.taskCommunicationService = comm;
            comm.Start();
            return comm;
        }

        [Fact]
        public void AdapterGetsTheCoresResultsChangesAndSignalFeedbackRequestsWithTheirContent()
        {
            int port = Server.SmsServiceTests.FreePort();
            var core = new TestCore();
            // The traffic directory runs before the adapter connects, so the requests below have a
            // task to answer them.
            core.taskTrafficDirectory = new TaskTrafficDirectory(core);
            core.taskTrafficDirectory.Start();
            var comm = StartCommunication(core, port, 0);
            var adapter = new OmniaAdapter("127.0.0.1", port);
            // a controller known to the core (no SQL Server here: put in the controllers read last)
            Action unseed = TestCore.Seed(new CController { id = 913, strExtCode = "T913" });
            try
            {
                var feedbacks = new BlockingCollection<OmniaFeedback>();
                var systems = new BlockingCollection<SystemStatus>();
                var changes = new BlockingCollection<EquipmentChange>();
                var states = new BlockingCollection<EquipmentStatusChange>();
                var requests = new BlockingCollection<SignalGroupFeedbackParameters>();
                // Handlers are attached before Connect so nothing the hub sends right after
                // registration is missed.
                adapter.OnTrafficFeedbackEventComing += feedbacks.Add;
                adapter.OnSystemStatusChange += systems.Add;
                adapter.OnEquipmentChangeComing += changes.Add;
                adapter.OnEquipmentStatusChangeComing += states.Add;
                adapter.OnRequestSignalGroupFeedbackComing += requests.Add;
                adapter.Connect(new AdapterIdentity { Name = "tlc-1", Version = "1", Type = "TLC" });
                Assert.True(TestCore.WaitFor(() => comm.Hub.Clients.Count == 1));

                // the traffic directory's answer to this adapter's request
                adapter.GetDetectorsList("C9", 7);
                OmniaFeedback feedback;
                Assert.True(feedbacks.TryTake(out feedback, 10000));
                // C9 is not a controller the directory knows, so the answer carries request id 7
                // back with NOT_FOUND.
                Assert.Equal(new object[] { 7, "GET_DETECTORS_LIST", FeedbackResultType.NOT_FOUND }, new object[] { feedback.RequestId, feedback.OperationType, feedback.ResultType });

                // vehicles, areas and depots answered on their own feedbacks, intersections and parameters on the traffic one (no database: the directory's own results)
                var vehicles = new BlockingCollection<Calrara.Communication.Interop.Data.Vehicle.VehicleFeedback>();
                var areas = new BlockingCollection<Calrara.Communication.Interop.Data.Area.AreaFeedback>();
                var depots = new BlockingCollection<Calrara.Communication.Interop.Data.Depot.DepotFeedback>();
                adapter.OnVehicleFeedbackEventComing += vehicles.Add;
                adapter.OnAreaFeedbackEventComing += areas.Add;
                adapter.OnDepotFeedbackEventComing += depots.Add;
                adapter.GetVehiclesList(503);
                adapter.GetAreasDiagnostic(504);
                adapter.GetDepotsList(505);
                adapter.GetIntersectionsList("TLC-X", 506);
                adapter.GetControllerParametersList("TLC-X", 507);
                Calrara.Communication.Interop.Data.Vehicle.VehicleFeedback vehicle;
                Calrara.Communication.Interop.Data.Area.AreaFeedback area;
                Calrara.Communication.Interop.Data.Depot.DepotFeedback depot;
                Assert.True(vehicles.TryTake(out vehicle, 10000));
                Assert.True(areas.TryTake(out area, 10000));
                Assert.True(depots.TryTake(out depot, 10000));
                // "OK 0" needs each list to be present and empty. With a null list the
                // null-conditional Count prints as nothing and the text would read "OK ".
                Assert.Equal(new object[] { 503, "OK 0", 504, "OK 0", 505, "OK 0" }, new object[] { vehicle.RequestId, vehicle.Result + " " + vehicle.VehiclesList?.Count, area.RequestId, area.Result + " " + area.AreasList?.Count, depot.RequestId, depot.Result + " " + depot.DepotsList?.Count });
                OmniaFeedback intersections, controllerParameters;
                Assert.True(feedbacks.TryTake(out intersections, 10000));
                Assert.True(feedbacks.TryTake(out controllerParameters, 10000));
                Assert.Equal(new object[] { 506, "GET_INTERSECTIONS_LIST", FeedbackResultType.NOT_FOUND, 507, "GET_CONTROLLER_PARAMETERS_LIST", FeedbackResultType.NOT_FOUND },
                    new object[] { intersections.RequestId, intersections.OperationType, intersections.ResultType, controllerParameters.RequestId, controllerParameters.OperationType, controllerParameters.ResultType });
                // A zero total shows each request was answered once, on one event only.
                Assert.Equal(0, feedbacks.Count + vehicles.Count + areas.Count + depots.Count);

                // an adapter gone without unregistering (its channel closed under it) is forgotten at the one call that fails
                var gone = new ServerProxy(new InstanceContext(new OmniaAdapter("127.0.0.1", port)), new NetTcpBinding(SecurityMode.None), new EndpointAddress(string.Format("net.tcp://127.0.0.1:{0}/OmniaCommunicationService/", port)));
                // The raw proxy registers a second client with its own callback end. Abort then
                // closes its channel without UnRegister.
                gone.Register(new AdapterIdentity { Name = "gone" });
                Assert.True(TestCore.WaitFor(() => comm.Hub.Clients.Count == 2));
                gone.Abort();
                // Each attempt posts a system status, so the hub calls every client; the call to
                // the aborted one fails and drops it. The live adapter gets one identical status
                // per attempt, so the checks on system below hold whichever one is taken.
                Assert.True(TestCore.WaitFor(() => { comm.AppendToInbox(new OmniaMsgSystemStatusChange { ModuleName = "Database", Status = "DOWN" }); return comm.Hub.Clients.Count == 1; }));

                // what the database service, the status and inventory workers post to the task
                var guid = Guid.NewGuid();
                comm.AppendToInbox(new OmniaMsgSystemStatusChange { ModuleName = "Database", Status = "DOWN" });
                comm.AppendToInbox(new OmniaMsgEquipmentChange { GUID = guid, ItemType = InventoryItemType.DETECTOR, StateType = EquipmentChangeType.DELETE });
                comm.AppendToInbox(new OmniaMsgEquipmentStatusChange { GUID = guid, ItemType = InventoryItemType.CAMERA });
                SystemStatus system;
                EquipmentChange change;
                EquipmentStatusChange state;
                Assert.True(systems.TryTake(out system, 10000));
                Assert.Equal("Database", system.ModuleName);
                Assert.Equal("DOWN", system.Status);
                // Only one event notes the unreachable adapter, however many attempts the wait
                // needed.
                Assert.Single(comm.Events, e => e.Description.Contains("adapter gone unreachable"));
                Assert.True(changes.TryTake(out change, 10000));
                // The enum values arrive at the adapter as their names.
                Assert.Equal(new object[] { guid, "DETECTOR", "DELETE" }, new object[] { change.GUID, change.ItemType, change.StateType });
                Assert.True(states.TryTake(out state, 10000));
                Assert.Equal(new object[] { guid, "CAMERA" }, new object[] { state.GUID, state.ItemType });

                // the signal feedback's start of the controller's real time data (TaskSignalFeedback.SendTlcCommand)
                var req = new OmniaMsgDataRequest { idAddressee = 913, bReqPeriod = 2, enableSignals = true, enableInput = true, vInputs = new short[] { 5 } };
                req.PrepareToSend();
                comm.AppendToInbox(req);
                SignalGroupFeedbackParameters parameters;
                Assert.True(requests.TryTake(out parameters, 10000));
                Assert.Equal("T913", parameters.ControllerCode);
                Assert.Equal(2, parameters.PollingInterval);
                Assert.True(parameters.EnableSignals && parameters.EnableInput && !parameters.EnableDetectors && !parameters.EnableOutput);
                Assert.Equal(new short[] { 5 }, parameters.InputArray);
            }
            finally
            {
                unseed();
                adapter.Disconnect();
                comm.Stop();
                core.taskTrafficDirectory.Stop();
                Cleanup.Delete(core.ServiceName);
            }
        }

        [Fact]
        public void AdapterMeasuresReachTheCollectorAndItsAlarmsTheAlarmsService()
        {
            int port = Server.SmsServiceTests.FreePort();
            var alarms = new OmniaAlarmsService();
            var core = TestCore.Plain(alarms);
            alarms.SetKnownServices(new OmniaService[] { core });
            // the alarms service shows what it takes by forwarding it to the message broker task (no database to store it in)
            Action restore = Cleanup.Keep("Global Settings", "FORWARD_ALARMS_TO_MESSAGE_BROKER");
            OmniaRegistry.Instance.WriteKey("Global Settings", "FORWARD_ALARMS_TO_MESSAGE_BROKER", 1);
            // ProbeBroker takes the message broker task's place, so whatever the alarms service
            // forwards can be read from its Received list.
            var broker = new ProbeBroker(core);
            core.taskMessageBroker = broker;
            core.taskCollector = new TaskCollector(core);
            // The alarms service and the probe run before the collector and the hub, so the first
            // forwarded alarms already have a receiver.
            TestCore.Run(alarms, true);
            broker.Start();
            core.taskCollector.Start();
            var comm = StartCommunication(core, port, 0);
            var adapter = new OmniaAdapter("127.0.0.1", port);
            try
            {
                adapter.Connect(new AdapterIdentity { Name = "env-1" });
                Assert.True(TestCore.WaitFor(() => comm.Hub.Clients.Count == 1));
                Guid house = Guid.NewGuid(), sensor = Guid.NewGuid(), unit = Guid.NewGuid();
                adapter.SendParkingHouseMeasurementData(new Calrara.Communication.Interop.Data.ParkingHouse.ParkingHouseMeasurementData { GUID = house, TimeStamp = DateTime.Now });
                adapter.SendEnvironmentSensorMeasurementData(new Calrara.Communication.Interop.Data.EnvironmentSensor.EnvironmentSensorMeasurementData { GUID = sensor, TimeStamp = DateTime.Now });
                // No measured objects exist without a database, so the collector logs each GUID as
                // not found. Those log lines show both measurements arrived.
                Assert.True(TestCore.Logged(core.taskCollector, "ParkingHouse " + house + " not found"));
                Assert.True(TestCore.Logged(core.taskCollector, "EnvironmentSensor " + sensor + " not found"));

                // Detection units and sensors are named by GUID. The software module is named by
                // its Code, which becomes the associated asset.
                adapter.SendDetectionUnitAlarmData(new DetectionUnitAlarmData { GUID = unit, Alarms = new List<DetectionUnitAlarm> { new DetectionUnitAlarm { Code = "DU1", StartTime = DateTime.Now } } });
                adapter.SendEnvironmentSensorAlarmData(new Calrara.Communication.Interop.Data.EnvironmentSensor.EnvironmentSensorAlarmData { GUID = sensor,
                    Alarms = new List<Calrara.Communication.Interop.Data.EnvironmentSensor.EnvironmentSensorAlarm> { new Calrara.Communication.Interop.Data.EnvironmentSensor.EnvironmentSensorAlarm { Code = "ES1", StartTime = DateTime.Now } } });
                adapter.SendSoftwareModuleAlarmData(new Calrara.Communication.Interop.Data.SoftwareModule.SoftwareModuleAlarmData { Code = "GUI-7",
                    Alarms = new List<Calrara.Communication.Interop.Data.SoftwareModule.SoftwareModuleAlarm> { new Calrara.Communication.Interop.Data.SoftwareModule.SoftwareModuleAlarm { Code = "SM1", StartTime = DateTime.Now } } });
                // Reads under a lock on the list, since the probe adds to it from its own thread.
                // Alarm requests are flattened to asset type, asset and code.
                Func<string[][]> items = () => { lock (broker.Received) return broker.Received.OfType<OmniaMsgAlarmToPushAsServiceRequest>().SelectMany(p => p.AlarmCollectionData.Items).Select(a => new[] { a.AssetType, a.AssociatedAsset, a.Code }).ToArray(); };
                Assert.True(TestCore.WaitFor(() => items().Length == 3));
                // Sorting by asset type makes the check independent of the order in which the
                // three calls were processed.
                Assert.Equal(new[] { new[] { "DetectionUnit", unit.ToString(), "DU1" }, new[] { "EnvironmentSensor", sensor.ToString(), "ES1" }, new[] { "SoftwareModule", "GUI-7", "SM1" } },
                    items().OrderBy(i => i[0]).ToArray());
            }
            finally
            {
                adapter.Disconnect();
                comm.Stop();
                core.taskCollector.Stop();
                broker.Stop();
                TestCore.Run(alarms, false);
                restore();
                Cleanup.Delete(core.ServiceName);
            }
        }

        [Fact]
        public void WebServiceOnWcfHttpPortHandsControllerChangesCameraCommandsStatusRequestsMailsAndRevokesOn()
        {
            int port = Server.SmsServiceTests.FreePort(), http = Server.SmsServiceTests.FreePort();
            var core = new TestCore();
            // the e-mail service under a section of its own, sending to an SMTP sink on this machine
            var email = new OmniaEmailService { ServiceName = Cleanup.NewSection("Mail ") };
            var smtp = new TcpListener(IPAddress.Loopback, 0);
            smtp.Start();
            // ReceiveOneMail returns a task that completes with the text of the one SMTP session
            // on this listener; the mail assertions search that text.
            var mail = Performance.NotificationMailTests.ReceiveOneMail(smtp);
            Action restore = Cleanup.Keep("Omnia Notification Service", "SenderEmail");
            OmniaRegistry.Instance.WriteKey("Omnia Notification Service", "SenderEmail", "omnia@example.org");
            email.SmtpServerAddress = "127.0.0.1";
            email.SmtpServerPort = ((IPEndPoint)smtp.LocalEndpoint).Port.ToString();
            email.SmtpServerUsername = email.SmtpServerPassword = "";
            // The core lists the e-mail service among its known services so the web service's
            // SendMail can reach it.
            core.SetKnownServices(new OmniaService[] { core, email });
            TestCore.Run(email, true);
            core.taskCommandService = new TaskCommandService(core);
            core.taskCommandService.Start();
            Action unseed = TestCore.Seed(new CController { id = 961, strExtCode = "T961" });
            var comm = StartCommunication(core, port, http);
            var adapter = new OmniaAdapter("127.0.0.1", port);
            // The web service contract is reached over plain HTTP on the second port, at the same
            // path the hub uses over TCP.
            var factory = new ChannelFactory<IServerWSContracts>(new BasicHttpBinding(BasicHttpSecurityMode.None),
                new EndpointAddress(string.Format("http://127.0.0.1:{0}/OmniaCommunicationService/", http)));
            try
            {
                var changes = new BlockingCollection<EquipmentChange>();
                var cameraCommands = new BlockingCollection<CameraCommand>();
                var statusRequests = new BlockingCollection<Guid>();
                adapter.OnEquipmentChangeComing += changes.Add;
                adapter.OnRequestCameraCommandComing += cameraCommands.Add;
                adapter.OnRequestControllerStatus += statusRequests.Add;
                adapter.Connect(new AdapterIdentity { Name = "tlc-2" });
                Assert.True(TestCore.WaitFor(() => comm.Hub.Clients.Count == 1));
                var ws = factory.CreateChannel();

                // Deleting controller 42 through the web service reaches the adapter as a
                // CONTROLLER DELETE equipment change.
                Assert.True(ws.SendControllerDeletedEvent(42));
                EquipmentChange change;
                Assert.True(changes.TryTake(out change, 10000));
                Assert.Equal(new object[] { "CONTROLLER", "DELETE" }, new object[] { change.ItemType, change.StateType });

                // a camera command and a controller status request reach the adapter with their content
                Guid camera = Guid.NewGuid(), controller = Guid.NewGuid();
                Assert.True(ws.RequestCameraCommandStartPanTilt(camera, 10, -20, 3));
                CameraCommand command;
                Assert.True(cameraCommands.TryTake(out command, 10000));
                Assert.Equal(new object[] { camera, CameraCommandType.START_PAN_TILT }, new object[] { command.CameraGUID, command.Type });
                // The pan, tilt and speed arguments reach the adapter by name in the command's
                // parameter list.
                Assert.Equal(new Dictionary<string, object> { { "PAN", 10 }, { "TILT", -20 }, { "SPEED", 3 } }, command.ParametersList);
                Assert.True(ws.RequestControllerStatus(controller));
                Guid requested;
                Assert.True(statusRequests.TryTake(out requested, 10000));
                Assert.Equal(controller, requested);

                // a mail through the running e-mail service, with its attachment
                Assert.True(ws.SendMail("ops@example.org", "Lamp fault", "controller C12", "report.txt", System.Text.Encoding.ASCII.GetBytes("lamp")));
                Assert.True(mail.Wait(10000));
                Assert.Contains("RCPT TO:<ops@example.org>", mail.Result);
                Assert.Contains("Subject: Lamp fault", mail.Result);
                Assert.Contains("filename=report.txt", mail.Result);
                Assert.Contains("controller C12", mail.Result);

                // a revoke with a user's token (as made at login) drops the pending command it names; an unknown one is a warning
                adapter.SendControllerCommand(new ControllerCommand { RequestId = 61, ControllerCode = "T961", CommandName = "FLASH" }, 61);
                Assert.True(TestCore.WaitFor(() => core.taskCommandService.AdditionalInfo == "1 commands pending"));
                // The user the revoke logs name, 7, is the third field given to the token.
                string token = SolvaNix.Security.CalraraSecurity.GetAuthenticationToken(new[] { "op", "", "7", "2026-12-13T00:00:00.000Z", "2027-01-13T00:00:00.000Z" });
                // Of the two ids only 61 is pending. 62 produces the unknown-command line, and the
                // pending count drops back to zero.
                Assert.True(ws.RequestControllerCommandRevoke(new[] { 61, 62 }, token));
                Assert.True(TestCore.Logged(core.taskCommandService, "command 61 revoked by user 7"));
                Assert.True(TestCore.Logged(core.taskCommandService, "revoke of unknown command 62 by user 7"));
                Assert.Equal("0 commands pending", core.taskCommandService.AdditionalInfo);
            }
            finally
            {
                // Abort closes the channel factory without a graceful close, so cleanup goes on
                // even after a failed call.
                factory.Abort();
                adapter.Disconnect();
                comm.Stop();
                core.taskCommandService.Stop();
                TestCore.Run(email, false);
                smtp.Stop();
                unseed();
                restore();
                Cleanup.Delete(email.ServiceName);
                Cleanup.Delete(core.ServiceName);
            }
        }
    }
}
