/*
 * Runs server tasks end to end over loopback. An OmniaAdapter client talks to the communication
 * task's TCP port, a raw TcpClient feeds the classification centre, and the watcher reads its
 * registry keys. Each test first writes registry keys, an environment variable or a file. It then
 * places its tasks on the core's fields, starts them, and checks the log text through
 * TestCore.Logged or the messages a probe collects. Every started task is stopped in a finally
 * block, so a failed assertion does not leave threads or sockets running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Calrara.Communication.Interop.Adapter;
using Calrara.Communication.Interop.Data;
using Calrara.Server.OmniaIP;
using Calrara.Server.Services;
using Calrara.Server.Util;
using Xunit;
using LprUnitStatusData = Calrara.Communication.Interop.Data.LprUnit.LprUnitStatusData;

namespace Calrara.Tests.Core
{
    /// <summary>Stands in for the traffic collector where a test reads what is sent to it.</summary>
    public class ProbeTrafficCollector : TaskTrafficCollector
    {
        /// <summary>
        /// The task's thread fills this list inside Work while the test thread polls it, so both
        /// sides lock on the list itself.
        /// </summary>
        public readonly List<OmniaMsgHeader> Received = new List<OmniaMsgHeader>();

        public ProbeTrafficCollector(OmniaCoreService core) : base(core) { }

        /// <summary>
        /// Each call drains the inbox completely: it keeps taking messages until ReadInbox returns
        /// null, rather than handling one message per pass.
        /// </summary>
        public override void Work()
        {
            OmniaMsgHeader m;
            while ((m = ReadInbox()) != null)
                lock (Received) Received.Add(m);
        }
    }

    [Collection("NoDatabase")]
    public class CoreLinkTests
    {
        /// <summary>
        /// Binding to port 0 makes the OS pick an unused loopback port. The listener is stopped at
        /// once so that the server under test can bind that port itself.
        /// </summary>
        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void CommunicationTaskHandsAdapterDataOnAndAnswersItsRequests()
        {
            int port = FreePort();
            var core = new TestCore();
            // The settings section is keyed by this core's service name, so the values written
            // here apply only to this test core.
            string section = core.ServiceName + "\\Communication Service";
            OmniaRegistry.Instance.WriteKey(section, "Host", "127.0.0.1");
            OmniaRegistry.Instance.WriteKey(section, "WCF_HTTP_TCP_PORT", port.ToString());
            OmniaRegistry.Instance.WriteKey(section, "WCF_HTTP_DUAL_CHANNEL_PORT", "0");
            OmniaRegistry.Instance.WriteKey(section, "WCF_MEX_PORT", "0");
            // The tasks are placed on the core's fields before any of them starts. The
            // communication task passes data on through these fields, and the later assertions
            // read the logs of the collector and the command service.
            core.taskCollector = new TaskCollector(core);
            core.taskTrafficDirectory = new TaskTrafficDirectory(core);
            core.taskCommandService = new TaskCommandService(core);
            var comm = new TaskCommunicationService(core);
            core.taskCommunicationService = comm;
            core.taskCollector.Start();
            core.taskTrafficDirectory.Start();
            core.taskCommandService.Start();
            comm.Start();
            // The adapter connects to the same host and port that were written under
            // WCF_HTTP_TCP_PORT above.
            var adapter = new OmniaAdapter("127.0.0.1", port);
            try
            {
                // This core has no adapters service, so the communication task drops the
                // registration message and logs that it did.
                adapter.Connect(new AdapterIdentity { Name = "lpr-1", Version = "1", Type = "LPR", Credential = new AdapterCredential { UserName = "u", Password = "p" } });
                // the registration is the adapters service's message 13.1
                Assert.True(TestCore.Logged(comm, "adapters service not found: 13.1 dropped"));

                Guid recent = Guid.NewGuid(), stale = Guid.NewGuid();
                adapter.SendLprUnitStatusData(new LprUnitStatusData { GUID = stale, TimeStamp = DateTime.Now.AddYears(-2) });
                adapter.SendLprUnitStatusData(new LprUnitStatusData { GUID = recent, TimeStamp = DateTime.Now });
                Assert.True(TestCore.Logged(core.taskCollector, "LprUnit " + recent + " not found"));
                Assert.True(TestCore.Logged(comm, "out of the time check period"));
                Assert.DoesNotContain(core.taskCollector.Events, e => e.Description.Contains(stale.ToString()));
                Guid camera = Guid.NewGuid();
                adapter.SendCameraStatusData(new Calrara.Communication.Interop.Data.Camera.CameraStatusData { GUID = camera, TimeStamp = DateTime.Now });
                Assert.True(TestCore.Logged(core.taskCollector, "Camera " + camera + " not found"));
                // C9 is not a known controller. Its measures, status and signal picture are each
                // dropped and logged by the communication task itself.
                adapter.SendTrafficMeasureData(new Calrara.Communication.Interop.Data.Traffic.DetectorTrafficMeasureData { ControllerCode = "C9", DetectorsNumber = 1, TimeStamp = DateTime.Now });
                Assert.True(TestCore.Logged(comm, "measures of unknown controller C9 dropped"));
                adapter.SendControllerStatusData(new Calrara.Communication.Interop.Data.Traffic.ControllerStatusData { ControllerCode = "C9", TimeStamp = DateTime.Now });
                Assert.True(TestCore.Logged(comm, "status of unknown controller C9 dropped"));
                adapter.SendSignalGroupData(new Calrara.Communication.Interop.Data.Traffic.SignalGroupData { ControllerCode = "C9", TimeStamp = DateTime.Now });
                Assert.True(TestCore.Logged(comm, "signal picture of unknown controller C9 dropped"));
                Guid unit = Guid.NewGuid();
                adapter.SendClassifiedDetectorsData(new Calrara.Communication.Interop.Data.Traffic.ClassifiedDetectorsData { Guid = unit.ToString(), TimeStamp = DateTime.Now });
                Assert.True(TestCore.Logged(comm, "classified data of unknown equipment " + unit + " dropped"));
                adapter.SendTrafficStationData(new Calrara.Communication.Interop.Data.Traffic.MeasurementStationTrafficData { Guid = unit.ToString(), TimeStamp = DateTime.Now });
                Assert.True(TestCore.Logged(comm, "measures of unknown measurement station " + unit + " dropped"));
                // The command result goes on to the command service, which has no pending command
                // 91, so it logs a reply to an unknown command.
                adapter.SendControllerCommandResultData(new Calrara.Communication.Interop.Data.Traffic.ControllerCommandResultData { RequestId = 91, Result = Calrara.Communication.Interop.Data.Traffic.ControllerCommandResultType.EXECUTED });
                Assert.True(TestCore.Logged(core.taskCommandService, "reply to unknown command 91: EXECUTED"));

                // a traffic request goes to the traffic directory, whose answer comes back to this adapter
                var answered = new System.Threading.ManualResetEventSlim();
                // The handler is attached before the request is sent, so a fast answer cannot be
                // missed. The test waits at most 10 seconds for it.
                adapter.OnTrafficFeedbackEventComing += f => answered.Set();
                adapter.GetControllersList(5);
                Assert.True(answered.Wait(10000));
            }
            finally
            {
                comm.Stop();
                core.taskTrafficDirectory.Stop();
                core.taskCommandService.Stop();
                core.taskCollector.Stop();
                adapter.Disconnect();
            }
        }

        [Fact]
        public void AdapterCommandsKeepTheirControllerAndControllerAlarmsReachTheAlarmsService()
        {
            int port = FreePort();
            // The alarms service is a separate service. SetKnownServices makes the core known to
            // it, so controller alarms can be forwarded on to the core's message broker.
            var alarms = new OmniaAlarmsService();
            var core = TestCore.Plain(alarms);
            alarms.SetKnownServices(new OmniaService[] { core });
            string section = core.ServiceName + "\\Communication Service";
            OmniaRegistry.Instance.WriteKey(section, "Host", "127.0.0.1");
            OmniaRegistry.Instance.WriteKey(section, "WCF_HTTP_TCP_PORT", port.ToString());
            OmniaRegistry.Instance.WriteKey(section, "WCF_HTTP_DUAL_CHANNEL_PORT", "0");
            OmniaRegistry.Instance.WriteKey(section, "WCF_MEX_PORT", "0");
            // The global forwarding flag is saved here and set to 1 for this test. The finally
            // block writes the saved value back.
            object forward = OmniaRegistry.Instance.GetKey("Global Settings", "FORWARD_ALARMS_TO_MESSAGE_BROKER");
            OmniaRegistry.Instance.WriteKey("Global Settings", "FORWARD_ALARMS_TO_MESSAGE_BROKER", 1);
            // The seeded controller links code C914 to id 914. The assertion on idAddressee
            // depends on this link, and unseed removes the controller again.
            var contr = new Calrara.Server.Database.CController { id = 914, GUID = Guid.NewGuid(), strExtCode = "C914" };
            Action unseed = TestCore.Seed(contr);
            // ProbeBroker takes the place of the message broker, so the test can read everything
            // the core pushes to it.
            var broker = new ProbeBroker(core);
            core.taskMessageBroker = broker;
            core.taskCommandService = new TaskCommandService(core);
            core.taskDiagno = new TaskDiagnostic(core);
            var comm = new TaskCommunicationService(core);
            core.taskCommunicationService = comm;
            TestCore.Run(alarms, true);
            broker.Start();
            core.taskCommandService.Start();
            core.taskDiagno.Start();
            comm.Start();
            var adapter = new OmniaAdapter("127.0.0.1", port);
            try
            {
                adapter.Connect(new AdapterIdentity { Name = "tlc-1", Version = "1", Type = "TLC", Credential = new AdapterCredential { UserName = "u", Password = "p" } });
                adapter.SendControllerCommand(new Calrara.Communication.Interop.Data.Traffic.ControllerCommand { RequestId = 93, ControllerCode = "C914", CommandName = "FLASH" }, 93);
                adapter.SendControllerStatusData(new Calrara.Communication.Interop.Data.Traffic.ControllerStatusData { ControllerCode = "C914", TimeStamp = DateTime.Now,
                    Alarms = new List<Calrara.Communication.Interop.Data.Traffic.ControllerAlarm> { new Calrara.Communication.Interop.Data.Traffic.ControllerAlarm { Code = "LAMP", StartTime = DateTime.Now } } });
                // the command names its controller, the controller's alarms come forwarded by the alarms service (the tasks' own sets are empty)
                Func<IEnumerable<Swarco.Mizar.TC.Libs.DataModels.Protobuf.Alarm>> items = () => broker.Received.OfType<OmniaMsgAlarmToPushAsServiceRequest>().SelectMany(p => p.AlarmCollectionData.Items);
                // The wait lasts until both the command and at least one forwarded alarm are in
                // the broker's list. The lock keeps the broker thread from changing the list
                // during the check.
                Assert.True(TestCore.WaitFor(() => { lock (broker.Received) return broker.Received.OfType<OmniaMsgContrCommand>().Any() && items().Any(); }));
                Assert.Equal(914, broker.Received.OfType<OmniaMsgContrCommand>().Single().idAddressee);
                var alarm = items().Single();
                // The forwarded alarm carries the controller's GUID, the asset type "Controller"
                // and the alarm code LAMP sent by the adapter.
                Assert.Equal(new[] { contr.GUID.ToString(), "Controller", "LAMP" }, new[] { alarm.AssociatedAsset, alarm.AssetType, alarm.Code });
            }
            finally
            {
                adapter.Disconnect();
                comm.Stop();
                core.taskDiagno.Stop();
                core.taskCommandService.Stop();
                broker.Stop();
                TestCore.Run(alarms, false);
                unseed();
                OmniaRegistry.Instance.WriteKey("Global Settings", "FORWARD_ALARMS_TO_MESSAGE_BROKER", forward);
                Cleanup.Delete(core.ServiceName);
            }
        }

        [Fact]
        public void ClassificationCentreDecodesMessage202FromItsTcpPort()
        {
            int port = FreePort();
            // A temporary folder with a unique name holds processi.ini, whose classcentre entry
            // gives the host and port that TaskClassCentre listens on. The folder is named through
            // the process-wide dbase variable.
            string dbase = Path.Combine(Path.GetTempPath(), "dbase" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dbase);
            File.WriteAllText(Path.Combine(dbase, "processi.ini"), "[PROCESSI]\nclasscentre=127.0.0.1 " + port + "\n");
            Environment.SetEnvironmentVariable("dbase", dbase);
            var core = new TestCore();
            var coll = new ProbeTrafficCollector(core);
            core.taskTrafColl = coll;
            var task = new TaskClassCentre(core);
            coll.Start();
            task.Start();
            try
            {
                // 2-byte length, type 202, det. unit 9, 2013-05-06 07:08:09, 2 classes, 1 sensor, terminator
                var m = new List<byte> { 0, 0, 202, 0, 9, 0, 0, 0, 13, 5, 6, 7, 8, 9, 2, 1 };
                m.AddRange(new byte[] { 40, 0, 90, 4, 20, 0 });     // occupancy, accuracy, length, headway
                m.AddRange(new byte[] { 7, 0, 50, 3, 0, 30 });      // class 1: 7 at 50, class 2: 3 at 30
                // This byte closes a valid frame.
                m.Add(3);
                m[0] = (byte)m.Count;
                using (var tcp = new TcpClient("127.0.0.1", port))
                {
                    // a frame without its terminator is dropped whole, and the next one read
                    var bad = m.ToArray();
                    // Zeroing the last byte removes the terminator, so this copy of the frame is
                    // rejected.
                    bad[bad.Length - 1] = 0;
                    tcp.GetStream().Write(bad, 0, bad.Length);
                    Assert.True(TestCore.Logged(task, "missing message terminator"));
                    tcp.GetStream().Write(m.ToArray(), 0, m.Count);
                    // Only the valid frame is counted; the frame without its terminator adds
                    // nothing to Received.
                    Assert.True(TestCore.WaitFor(() => { lock (coll.Received) return coll.Received.Count == 1; }));
                    // the connection stays read after a whole frame
                    tcp.GetStream().Write(m.ToArray(), 0, m.Count);
                    Assert.True(TestCore.WaitFor(() => { lock (coll.Received) return coll.Received.Count == 2; }));
                }
                // the peer closed: the receiver stops reading
                Assert.True(TestCore.Logged(task, "Close connection to"));
                // The first message decoded is checked field by field against the bytes built
                // above. The year byte 13 becomes 2013.
                var msg = (OmniaMsgClassification)coll.Received[0];
                Assert.Equal(9, msg.idSender);
                Assert.Equal(12, msg.bSenderType);
                Assert.Equal(new DateTime(2013, 5, 6, 7, 8, 9), msg.timestamp);
                Assert.Equal(1, msg.nsensors);
                // Only the first two class slots are checked: counts 7 and 3 at speeds 50 and 30,
                // taken from the class block.
                Assert.Equal(new short[] { 7, 3 }, msg.sensors[0].classes.Take(2).Select(c => c.count));
                Assert.Equal(new byte[] { 50, 30 }, msg.sensors[0].classes.Take(2).Select(c => c.speed));
            }
            finally
            {
                task.Stop();
                coll.Stop();
                // The temporary dbase folder is deleted together with its contents.
                Directory.Delete(dbase, true);
            }
        }

        [Fact]
        public void WatcherRunsOneWorkerPerEnabledObjectAndStopsThem()
        {
            var core = new TestCore();
            string section = core.ServiceName + "\\Task Watcher";
            // Each object type gets a Status key and an Inventory key. Only Controller has Status
            // 1 and only Camera has Inventory 1, so exactly two workers are expected.
            foreach (string o in new[] { "Controller", "Camera", "DetectionUnit", "Detector", "EnvironmentSensor", "LprUnit", "ParkingHouse", "ParkingSign", "SignalGroup", "VariableMessageSign", "VbidUnit", "Vehicle" })
            {
                OmniaRegistry.Instance.WriteKey(section + "\\" + o, "Status", o == "Controller" ? 1 : 0);
                OmniaRegistry.Instance.WriteKey(section + "\\" + o, "Inventory", o == "Camera" ? 1 : 0);
            }
            var task = new TaskWatcher(core);
            task.Start();
            Assert.True(TestCore.WaitFor(() => task.AdditionalInfo == "2 workers running"));
            task.Stop();
            // Stopping gets a longer 15-second wait so that both workers can end.
            Assert.True(TestCore.WaitFor(() => task.AdditionalInfo == "0 workers running", 15000));
        }
    }
}
