/*
 * Runs the message broker task of a test core against an in-process MQTT broker and checks traffic
 * in both directions. MiniMqttBroker accepts one TCP client on a loopback port and answers CONNECT
 * and SUBSCRIBE on a background thread. It queues each subscribed topic and each received
 * publication in blocking collections, which the test drains with timeouts. The test points the
 * core's registry settings at that port and posts an alarm set to the alarms service, then decodes
 * what arrives on the outgoing topic. Last, it publishes a wrapped command response on the
 * incoming topic and waits for the command service to log it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Calrara.Server.OmniaIP;
using Calrara.Server.Services;
using Calrara.Server.Util;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Swarco.Mizar.TC.Libs.DataModels.Protobuf;
using Xunit;

namespace Calrara.Tests.Core
{
    /// <summary>
    /// The least of an MQTT 3.1.1 broker on 127.0.0.1 for one client: acknowledges CONNECT and
    /// SUBSCRIBE, records the subscriptions and the publications, and publishes to the client.
    /// </summary>
    public class MiniMqttBroker : IDisposable
    {
        /// <summary>
        /// Port 0 lets the operating system choose a free port. Port reads the chosen one back,
        /// which works because the constructor has already started the listener.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private NetworkStream stream;
        public readonly BlockingCollection<string> Subscribed = new BlockingCollection<string>();
        public readonly BlockingCollection<KeyValuePair<string, byte[]>> Published = new BlockingCollection<KeyValuePair<string, byte[]>>();

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public MiniMqttBroker()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Reads exactly n bytes, looping because one network read may return fewer. A read of zero
        /// or less means the peer closed, and the IOException ends Serve through its catch.
        /// </summary>
        private byte[] Read(int n)
        {
            byte[] b = new byte[n];
            for (int i = 0; i < n;)
            {
                int r = stream.Read(b, i, n - i);
                if (r <= 0) throw new IOException();
                i += r;
            }
            return b;
        }

        /// <summary>
        /// Frames a packet as the header byte, the body length in MQTT's variable-length form, then
        /// the body. The length goes out seven bits per byte, low bits first, with 0x80 set on
        /// every byte but the last. A 200-byte body gives 0xC8 (72 plus the flag) then 0x01, and an
        /// empty body gives the single byte 0x00.
        /// </summary>
        private void Write(byte header, List<byte> body)
        {
            var p = new List<byte> { header };
            for (int len = body.Count; ; len /= 128)
            {
                p.Add((byte)(len % 128 | (len >= 128 ? 0x80 : 0)));
                if (len < 128) break;
            }
            p.AddRange(body);
            // The lock keeps an acknowledgement from the Serve thread and a Publish from the test
            // thread from interleaving their bytes. It needs stream, which exists only after Serve
            // has accepted the client.
            lock (listener) stream.Write(p.ToArray(), 0, p.Count);
        }

        /// <summary>
        /// Reads an MQTT string: a two-byte big-endian length, then that many UTF-8 bytes, moving
        /// pos past both. For the length bytes 0x00 0x0A followed by "in.command", pos advances by
        /// 12.
        /// </summary>
        private static string Str(byte[] b, ref int pos)
        {
            int len = (b[pos] << 8) | b[pos + 1];
            string s = Encoding.UTF8.GetString(b, pos + 2, len);
            pos += 2 + len;
            return s;
        }

        private void Serve()
        {
            try
            {
                stream = listener.AcceptTcpClient().GetStream();
                while (true)
                {
                    byte header = Read(1)[0];
                    int len = 0, mul = 1;
                    byte d;
                    // Decodes the remaining length, the inverse of Write: each byte adds its low
                    // seven bits times the next power of 128 while its top bit is set. So 0x8A
                    // 0x01 yields 10 + 1 × 128 = 138.
                    do { d = Read(1)[0]; len += (d & 0x7f) * mul; mul *= 128; } while ((d & 0x80) != 0);
                    byte[] body = Read(len);
                    int pos = 0;
                    switch (header & 0xF0)
                    {
                        case 0x10: Write(0x20, new List<byte> { 0, 0 }); break;
                        case 0x80:
                            // The body starts with a two-byte packet identifier. Each topic filter
                            // after it is followed by one requested-QoS byte, which pos++ skips.
                            pos = 2;
                            while (pos < body.Length) { Subscribed.Add(Str(body, ref pos)); pos++; }
                            // The SUBACK echoes the packet identifier and carries one return code,
                            // 0.
                            Write(0x90, new List<byte> { body[0], body[1], 0 });
                            break;
                        case 0x30:
                            // Reads the body as a QoS 0 publication: the topic string, then all
                            // the rest as payload, with no packet identifier between.
                            string topic = Str(body, ref pos);
                            Published.Add(new KeyValuePair<string, byte[]>(topic, body.Skip(pos).ToArray()));
                            break;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Sends a QoS 0 PUBLISH: header 0x30, the topic with its big-endian length (the byte casts
        /// keep the high and low bytes), then the raw payload.
        /// </summary>
        public void Publish(string topic, byte[] payload)
        {
            var b = new List<byte>();
            byte[] t = Encoding.UTF8.GetBytes(topic);
            b.Add((byte)(t.Length >> 8)); b.Add((byte)t.Length);
            b.AddRange(t);
            b.AddRange(payload);
            Write(0x30, b);
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }

    [Collection("NoDatabase")]
    public class MessageBrokerTests
    {
        /// <summary>
        /// Packs a message the way the alarm output is checked below: the payload bytes go in an
        /// AnyObject tagged with the type's assembly-qualified name, inside a Message with header
        /// version 1.
        /// </summary>
        private static byte[] Wrap(IMessage m)
        {
            var any = new AnyObject { Type = m.GetType().AssemblyQualifiedName, Value = ByteString.CopyFrom(m.ToByteArray()) };
            return new Message { Head = new MessageHeader { Version = 1 }, Body = Any.Pack(any) }.ToByteArray();
        }

        [Fact]
        public void BrokerTaskPublishesTheForwardedAlarmsAndHandsCommandResponsesToTheCommandService()
        {
            using (var broker = new MiniMqttBroker())
            {
                var core = TestCore.Plain();
                string section = core.ServiceName + "\\Message Broker Service";
                OmniaRegistry.Instance.WriteKey(section, "MESSAGE_BROKER_TYPE", "Mqtt");
                OmniaRegistry.Instance.WriteKey(section, "MESSAGE_BROKER_SERVER", "127.0.0.1:" + broker.Port);
                OmniaRegistry.Instance.WriteKey(section, "MESSAGE_BROKER_INCOMING_TOPICS", "in.command");
                OmniaRegistry.Instance.WriteKey(section, "MESSAGE_BROKER_OUTGOING_FAULT_FOR_EAMS_TOPICS", "out.alarms");
                // The global forwarding flag is saved so the finally block can write it back after
                // the test turns forwarding on.
                object forward = OmniaRegistry.Instance.GetKey("Global Settings", "FORWARD_ALARMS_TO_MESSAGE_BROKER");
                OmniaRegistry.Instance.WriteKey("Global Settings", "FORWARD_ALARMS_TO_MESSAGE_BROKER", 1);
                var alarms = new OmniaAlarmsService();
                alarms.SetKnownServices(new OmniaService[] { core });
                core.taskCommandService = new TaskCommandService(core);
                core.taskMessageBroker = new TaskMessageBroker(core);
                core.taskCommandService.Start();
                core.taskMessageBroker.Start();
                TestCore.Run(alarms, true);
                try
                {
                    string topic;
                    Assert.True(broker.Subscribed.TryTake(out topic, 10000));
                    Assert.Equal("in.command", topic);

                    // a camera's alarm set as the communication task hands it to the alarms service
                    Guid camera = Guid.NewGuid();
                    DateTime start = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
                    var set = new OmniaMsgGenericAlarm { GUID = camera, ObjTypeName = "Camera", Alarms = new List<GenericAlarm> { new GenericAlarm { Code = "CAM01",
                        Description = "lens", StartTime = start, AlarmSeverity = "HIGH", AlarmType = "FAULT", Parameters = new List<GenericAlarmParameter> { new GenericAlarmParameter { Name = "lane", Value = 2 } } } } };
                    set.PrepareToSend();
                    alarms.AppendToInbox(set);
                    KeyValuePair<string, byte[]> sent;
                    Assert.True(broker.Published.TryTake(out sent, 10000));
                    Assert.Equal("out.alarms", sent.Key);
                    Message msg = Message.Parser.ParseFrom(sent.Value);
                    Assert.Equal(1, msg.Head.Version);
                    // The type tag names AlarmCollection, so the value is decoded as one. Its
                    // single item carries the camera GUID as associated asset and the alarm's
                    // fields unchanged.
                    Assert.Equal(typeof(AlarmCollection).AssemblyQualifiedName, msg.Body.Unpack<AnyObject>().Type);
                    Alarm item = AlarmCollection.Parser.ParseFrom(msg.Body.Unpack<AnyObject>().Value).Items.Single();
                    Assert.Equal(new[] { camera.ToString(), "Camera", "CAM01", "lens", "HIGH", "FAULT" }, new[] { item.AssociatedAsset, item.AssetType, item.Code, item.Description, item.Severity, item.Type });
                    Assert.Equal(start, item.StartTime.ToDateTime());
                    Assert.Null(item.EndTime);
                    Assert.Equal("lane", item.Parameters.Single().Key);
                    Assert.Equal(2, item.Parameters.Single().Value.ToObject());

                    // No command with uid 77 is pending, so the command service logs the response
                    // as a reply to an unknown command. The response code 1 shows up in that log
                    // as EXECUTED.
                    broker.Publish("in.command", Wrap(new TrafficLightControllerCommandResponse { CommandUid = "77", Response = 1 }));
                    Assert.True(TestCore.Logged(core.taskCommandService, "reply to unknown command 77: EXECUTED"));
                }
                finally
                {
                    TestCore.Run(alarms, false);
                    core.taskMessageBroker.Stop();
                    core.taskCommandService.Stop();
                    OmniaRegistry.Instance.WriteKey("Global Settings", "FORWARD_ALARMS_TO_MESSAGE_BROKER", forward);
                    Cleanup.Delete(core.ServiceName);
                }
            }
        }
    }
}
