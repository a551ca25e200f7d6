/*
 * Tests single server tasks one at a time. Most tests build a task on a TestCore, start it, queue
 * messages with AppendToInbox and check log text, public state or what a probe collects. Messages
 * with a payload call PrepareToSend before they are queued. Some messages are queued bare, only so
 * that their type is rejected. The tests on the controller reply and on vehicle information do not
 * start any thread. They check a byte round trip, and the storage and lookup of predictions and
 * traffic events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LprUnitStatusData = Calrara.Communication.Interop.Data.LprUnit.LprUnitStatusData;
using LprUnitStatusType = Calrara.Communication.Interop.Data.LprUnit.LprUnitStatusType;
using Calrara.Communication.Interop.Data.Traffic;
using Calrara.Server.OmniaIP;
using Calrara.Server.Services;
using Calrara.Server.Util;
using Xunit;

namespace Calrara.Tests.Core
{
    [Collection("NoDatabase")]
    public class CoreTaskTests
    {
        [Fact]
        public void CoreStartsTheTasksWhoseEnabledKeyIsOneAndWritesTheMissingDefaults()
        {
            var core = new TestCore();
            // Four tasks are turned off through their Enabled keys. Begin must still start the
            // tasks left enabled, and it must write default keys that are missing.
            core.Enable("Communication Service", false);
            core.Enable("Classification Centre", false);
            core.Enable("Task Watcher", false);
            core.Enable("Collector", false);
            core.Begin();
            try
            {
                Assert.True(core.taskDiagno.IsRunning);
                Assert.True(core.taskTrafficDirectory.IsRunning);
                Assert.False(core.taskCollector.IsRunning);
                Assert.False(core.taskCommunicationService.IsRunning);
                // The test never writes the Traffic Collector key, so Begin wrote the value 1 as a
                // default. The Utopia Adapter key may be missing or 0, and both count as off.
                Assert.Equal(1, OmniaRegistry.Instance.GetKey(core.ServiceName + "\\Traffic Collector", "Enabled"));
                Assert.Equal(0, OmniaRegistry.Instance.GetKey(core.ServiceName + "\\Utopia Adapter", "Enabled") ?? 0);
            }
            finally
            {
                core.End();
            }
            // After End, no task in core.Tasks may still be running, and this includes the tasks
            // that were started.
            Assert.All(core.Tasks, t => Assert.False(t.IsRunning));
        }

        [Fact]
        public void TrafficCollectorLooksUpTheDetectorOfEachSensor()
        {
            var task = new TaskTrafficCollector(new TestCore());
            task.Start();
            // as the Scae adapter builds a 3.3 measurement of controller 7
            var msg = new OmniaMsgMeasurements { idSender = 7, bSenderType = 3, timestamp = DateTime.Now, bNSensors = 1,
                vsCount = new short[] { 5 }, vsOccup = new float[] { 10 }, vsSpeed = new float[] { 50 }, vsAccur = new float[] { 100 } };
            msg.PrepareToSend();
            task.AppendToInbox(msg);
            Assert.True(TestCore.Logged(task, "no detector 1 for sender 7"));
            Assert.Equal(0, task.iStored);
            task.Stop();
        }

        [Fact]
        public void CollectorStoresStatesOfKnownDevicesOnlyAndRejectsOtherMessages()
        {
            var task = new TaskCollector(new TestCore());
            task.Start();
            var guid = Guid.NewGuid();
            var lpr = new OmniaMsgLprState { state = new LprUnitStatusData { GUID = guid, Status = LprUnitStatusType.UP, TimeStamp = DateTime.Now } };
            lpr.PrepareToSend();
            task.AppendToInbox(lpr);
            // This emergency status is a type the collector does not handle, so it is logged as
            // unexpected.
            task.AppendToInbox(new OmniaMsgEmgStatus());
            Assert.True(TestCore.Logged(task, "LprUnit " + guid + " not found"));
            Assert.True(TestCore.Logged(task, "Unexpected msg type"));
            task.Stop();
        }

        [Fact]
        public void DiagnosticKeepsTheLastEmergencyStatusOfEachController()
        {
            var task = new TaskDiagnostic(new TestCore());
            task.Start();
            foreach (bool active in new[] { true, false })
            {
                // Two statuses for the same controller are queued, active first and then inactive.
                // LastEmergency is keyed by the controller code, so only the later inactive one
                // must remain.
                var msg = new OmniaMsgEmgStatus { state = new ControllerEmergencyStatusData { ControllerCode = "C1", ActionId = 3, Active = active, TimeStamp = DateTime.Now } };
                msg.PrepareToSend();
                task.AppendToInbox(msg);
            }
            Assert.True(TestCore.WaitFor(() => { lock (task.LastEmergency) return task.LastEmergency.ContainsKey("C1") && !task.LastEmergency["C1"].state.Active; }));
            task.Stop();
        }

        [Fact]
        public void CommandServiceMatchesRepliesToPendingCommands()
        {
            var core = new TestCore();
            // A CommandTimeout of 1 second lets the unanswered command below be given up quickly.
            OmniaRegistry.Instance.WriteKey(core.ServiceName + "\\Command Service", "CommandTimeout", 1);
            var task = new TaskCommandService(core);
            task.Start();
            var cmd = new OmniaMsgContrCommand { CommandList = new List<ControllerCommand> { new ControllerCommand { RequestId = 42, ControllerCode = "C1", CommandName = "FLASH" } } };
            cmd.PrepareToSend();
            task.AppendToInbox(cmd);
            // The core has no message broker, so the command cannot be delivered. It is still held
            // as pending, because the reply to 42 is matched after this.
            Assert.True(TestCore.Logged(task, "command not delivered: message broker not running"));
            // Reply 42 matches the pending command and reply 43 matches nothing. Afterwards no
            // commands are pending.
            foreach (int id in new[] { 42, 43 })
            {
                var reply = new OmniaMsgContrReply { Reply = new ControllerCommandResultData { RequestId = id, Result = ControllerCommandResultType.EXECUTED } };
                reply.PrepareToSend();
                task.AppendToInbox(reply);
            }
            Assert.True(TestCore.Logged(task, "command 42 result EXECUTED"));
            Assert.True(TestCore.Logged(task, "reply to unknown command 43"));
            Assert.Equal("0 commands pending", task.AdditionalInfo);

            // a command with no reply is given up after CommandTimeout seconds
            var lost = new OmniaMsgContrCommand { CommandList = new List<ControllerCommand> { new ControllerCommand { RequestId = 44, ControllerCode = "C2", CommandName = "DARK" } } };
            lost.PrepareToSend();
            task.AppendToInbox(lost);
            // The timeout log names the request id, the command name and the controller code.
            Assert.True(TestCore.Logged(task, "no reply to command 44 (DARK to C2)"));
            task.Stop();
        }

        [Fact]
        public void ControllerReplyReadsBackFromItsBytes()
        {
            var sent = new OmniaMsgContrReply { timestamp = new DateTime(2026, 1, 2, 3, 4, 5), Reply = new ControllerCommandResultData { RequestId = 42, Result = ControllerCommandResultType.EXECUTED, AdditionalInformation = "plan 2" } };
            sent.PrepareToSend();
            // 256 bytes is enough room for this reply. ToByteArray returns the number of bytes it
            // wrote, and FromByteArray reads exactly that many back, returning 0 on success.
            var bytes = new byte[256];
            int length = sent.ToByteArray(bytes);

            var read = new OmniaMsgContrReply();
            Assert.Equal(0, read.FromByteArray(bytes, length));
            Assert.Equal(42, read.Reply.RequestId);
            Assert.Equal(ControllerCommandResultType.EXECUTED, read.Reply.Result);
            Assert.Equal("plan 2", read.Reply.AdditionalInformation);
        }

        [Fact]
        public void TrafficDirectoryAnswersEachOperationToTheCommunicationTask()
        {
            var core = new TestCore();
            var comm = new ProbeCommunication(core);
            core.taskCommunicationService = comm;
            var task = new TaskTrafficDirectory(core);
            comm.Start();
            task.Start();
            foreach (var op in new[] { TrafficOperationType.GET_SIGNAL_GROUPS_LIST, TrafficOperationType.ADD_DETECTOR })
            {
                // Each request id is set to the numeric value of its operation, so the results can
                // be matched to their requests. The unknown controller code gives NOT_FOUND both
                // for the list query and for ADD_DETECTOR.
                var msg = new OmniaMsgTrafficOperation { MsgType = op, ControllerCode = "NOPE", RequestId = (int)op };
                msg.PrepareToSend();
                task.AppendToInbox(msg);
            }
            Assert.True(TestCore.WaitFor(() => { lock (comm.Received) return comm.Received.Count == 2; }));
            var results = comm.Received.Cast<OmniaMsgTrafficOperationResult>().ToList();
            Assert.Equal(new[] { (int)TrafficOperationType.GET_SIGNAL_GROUPS_LIST, (int)TrafficOperationType.ADD_DETECTOR }, results.Select(r => r.RequestId));
            Assert.All(results, r => Assert.Equal(FeedbackResultType.NOT_FOUND, r.ResultType));
            Assert.All(results, r => Assert.Equal(eOmniaServerMsgType.TrafficOperation, r.bClass));
            task.Stop();
            comm.Stop();
        }

        [Fact]
        public void VehicleInformationEncodesPredictionsAndForgetsEndedEvents()
        {
            var task = new TaskVehicleInformation(new TestCore());
            // The current time in milliseconds since the Unix epoch, the unit that AddPrediction
            // is given here.
            long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
            // Prediction 12 is current and prediction 13 is one hour older (3,600,000 ms). Lookups
            // below use "town a" and "TOWN A", so town names must match without regard to case.
            // The older prediction reports State 0 instead of 1.
            task.AddPrediction(12, now, "Cgv/", "Town A");
            task.AddPrediction(13, now - 3600000, "AQI=", "town a");

            MobilePrediction fresh = task.GetEncoded(12, "town a");
            Assert.Equal("Cgv/", fresh.Body.EncodedSpat);
            Assert.Equal(3, fresh.Head.Payload);
            Assert.Equal(1, fresh.Head.State);
            MobilePrediction old = task.GetEncoded(13, "TOWN A");
            Assert.Equal("AQI=", old.Body.EncodedSpat);
            Assert.Equal(0, old.Head.State);
            Assert.Null(task.GetEncoded(12, "town b"));
            // Get returns only the ids that have a prediction, so 14 is skipped.
            Assert.Equal(new[] { 12, 13 }, task.Get(new ArrayList { 12, 13, 14 }, "town a").Select(p => p.IntersectionId));

            // Station 1 has one event still valid and one that expired a minute ago. Station 2 has
            // an event with no expiration time set.
            task.AddTrafficEvents(new List<TrafficEvent>
            {
                new TrafficEvent { StationID = 1, SequenceNumber = 1, ExpirationTime = DateTime.Now.AddMinutes(5) },
                new TrafficEvent { StationID = 1, SequenceNumber = 2, ExpirationTime = DateTime.Now.AddMinutes(-1) },
                new TrafficEvent { StationID = 2, SequenceNumber = 1 },
            });
            // The same station and sequence number sent again with Termination 0 removes station
            // 2's event. Only station 1's event with sequence 1 remains.
            task.AddTrafficEvents(new List<TrafficEvent> { new TrafficEvent { StationID = 2, SequenceNumber = 1, Termination = 0 } });
            Assert.Equal(new[] { 1 }, task.GetTrafficEvents().Select(e => e.SequenceNumber));
        }

        [Fact]
        public void PriorityServiceDecodesBusPassagesFromTheUtopiaAdapter()
        {
            var core = new TestCore();
            core.taskUtopia = new TaskUtopiaAdapter(core);
            var task = new TaskPriorityService(core);
            task.Start();
            // class 5 type 8 as the Utopia adapter forwards it: controller 4 at 18, date 24-05-06 07:08:09 at 46
            byte[] packet = new byte[70];
            packet[0] = 8;
            packet[18] = 4;
            new byte[] { 24, 5, 6, 7, 8, 9 }.CopyTo(packet, 46);
            foreach (byte[] p in new[] { packet, new byte[20] })
                task.AppendToInbox(new OmniaMsg { bClass = 5, bType = 8, PacketBytes = p });
            // The full packet decodes and gets as far as the database insert, which fails in this
            // database-free collection.
            Assert.True(TestCore.Logged(task, "Failed DB insertion on Bus Passage Msg Type"));
            Assert.True(TestCore.Logged(task, "Bus Passage Msg packet too short: 20 bytes"));
            task.Stop();
        }

        [Fact]
        public void SignalFeedbackTakesSignalPicturesOfKnownControllersAndForwardsVbidRequests()
        {
            var task = new TaskSignalFeedback(new TestCore());
            task.Start();
            // Controller 5 is not known to the task, so its signal picture is logged and not
            // taken.
            var msg = new OmniaMsgSignalDectPicture { idSender = 5, timestamp = DateTime.Now, iIncrementalTag = 1 };
            msg.PrepareToSend();
            task.AppendToInbox(msg);
            Assert.True(TestCore.Logged(task, "Signal feedback from unknown controller 5"));
            // a VRA request for the WCM goes out on the SPX link, which has no WCM here
            var vbid = new OmniaMsgVbidToWCM { vRec = new byte[] { 13, 0, 0, 0, 0, 0, 0, 8 } };
            vbid.PrepareToSend();
            task.AppendToInbox(vbid);
            Assert.True(TestCore.Logged(task, "sending message 13 to WCM"));
            task.Stop();
        }

        [Fact]
        public void ScaeAdapterTakesDataRequestsAndRejectsOtherMessages()
        {
            var task = new TaskScaeAdapter(new TestCore());
            task.Start();
            // The request is for data from controller 3 every 5 seconds, and the log repeats both
            // values.
            var req = new OmniaMsgDataRequest { idAddressee = 3, bReqPeriod = 5 };
            req.PrepareToSend();
            task.AppendToInbox(req);
            // Message class 6 type 1 is not handled by the Scae adapter, and it is logged as
            // "6.1".
            task.AppendToInbox(new OmniaMsgDuStatus { bClass = 6, bType = 1 });
            Assert.True(TestCore.Logged(task, "data req every 5 s, contr 3"));
            Assert.True(TestCore.Logged(task, "Unexpected msg type 6.1"));
            task.Stop();
        }

        [Fact]
        public void ScaeAdapterReadsWhatItsPeerSentJustBeforeClosing()
        {
            var peer = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            peer.Start();
            string dir = OmniaService.GetWorkingFolder();
            // spxtcp.dat in the working folder names the peer ScaeFE and the port of the test
            // listener. The task connects out to that peer.
            System.IO.File.WriteAllText(dir + "spxtcp.dat", "ScaeFE 127.0.0.1 " + ((System.Net.IPEndPoint)peer.LocalEndpoint).Port + "\n");
            var task = new TaskScaeAdapter(new TestCore());
            try
            {
                task.Start();
                // The test waits until the task's connection is pending on the listener before
                // accepting it.
                Assert.True(TestCore.WaitFor(peer.Pending));
                using (var s = peer.AcceptSocket())
                {
                    // a Scae frame (version 1, not 2) in an SPX frame from ScaeFE, then the peer closes
                    var scae = new CScaeMsg();
                    scae.PrepareToSend(new byte[12], 12);
                    byte[] name = System.Text.Encoding.ASCII.GetBytes("ScaeFE");
                    // The SPX frame starts with a 4-byte length written by BitConverter. That
                    // length counts the name-length byte, the name and the Scae bytes. The
                    // name-length byte follows it.
                    var frame = new List<byte>(BitConverter.GetBytes(1 + name.Length + scae.iLen)) { (byte)name.Length };
                    frame.AddRange(name);
                    frame.AddRange(scae.vBuffer.Take(scae.iLen));
                    s.Send(frame.ToArray());
                }
                // The frame arrived just before the peer closed, yet the task still read it and
                // reported error -3 for it.
                Assert.True(TestCore.Logged(task, "ScaeFE msg error -3"));
            }
            finally
            {
                task.Stop();
                peer.Stop();
                System.Threading.Thread.Sleep(500);     // the task's thread ends after its current Work
                // The configuration file and the log written in the working folder are removed.
                System.IO.File.Delete(dir + "spxtcp.dat");
                System.IO.File.Delete(dir + "ipcScae.log");
            }
        }

        [Fact]
        public void MasterForwarderDropsWhatItGetsOnAServerThatIsNoSlave()
        {
            var task = new TaskMasterForwarder(new TestCore());
            task.Start();
            // The class and type are logged as 25.3. The test core is not a slave, so the
            // forwarder drops the message.
            task.AppendToInbox(new OmniaMsgDuStatus { bClass = OmniaMsgClasses.MSG_MODFRAMEWORK, bType = OmniaModuleFrameworkMessageTypes.msgControllerMeasure });
            Assert.True(TestCore.Logged(task, "not a slave: msg 25.3 dropped"));
            task.Stop();
        }

        [Fact]
        public void VehicleInformationKeepsTheLastSpatStateOfEachIntersection()
        {
            var task = new TaskVehicleInformation(new TestCore());
            // The helpers build one intersection state with the given id and name, and post a SPAT
            // message for location L1 with a given timestamp.
            Func<ushort, string, SPATV2.IntersectionState> state = (id, name) => new SPATV2.IntersectionState { id = new SPATV2.IntersectionReferenceID { id = id }, name = name };
            Action<long, SPATV2.IntersectionState[]> post = (time, states) => task.AddPredictionV2(new Calrara.Server.Controllers.V1.ItsMessages.IntersectionMessageContainer
                { LocationCode = "L1", TimestampMessage = time, sPAT = new SPATV2.SPAT { intersections = new SPATV2.IntersectionStateList { IntersectionState = states } } });
            // The first post holds intersections 1 and 2. The second, later post replaces only
            // intersection 1, so intersection 2 keeps "b".
            post(1, new[] { state(1, "a"), state(2, "b") });
            post(2, new[] { state(1, "a2") });

            // The lowercase "l1" still finds L1. An empty id string below asks for every
            // intersection, and an unknown location gives an empty list, not null.
            var one = task.GetPredictions(new ArrayList { "1" }, "l1");
            Assert.Equal(new[] { "a2" }, one.sPAT.intersections.IntersectionState.Select(s => s.name));
            Assert.Equal(2, one.TimestampMessage);
            var all = task.GetPredictions(new ArrayList { "" }, "L1");
            Assert.Equal(new[] { "a2", "b" }, all.sPAT.intersections.IntersectionState.Select(s => s.name).OrderBy(n => n));
            Assert.Empty(task.GetPredictions(new ArrayList { "1" }, "L2").sPAT.intersections.IntersectionState);
        }
    }
}
