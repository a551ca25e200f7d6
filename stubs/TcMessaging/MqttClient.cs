// Stand-in for the maker's MQTT client. The served MQTT package (MQTTnet 5) does not target net48,
// so this speaks MQTT 3.1.1 itself over TCP: CONNECT/CONNACK, SUBSCRIBE, UNSUBSCRIBE, PUBLISH
// (QoS 0 out, QoS 0/1 in) and PINGREQ every half keep-alive.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Swarco.Mizar.TC.Libs.Abstractions.Messaging;
using Swarco.Mizar.TC.Libs.Messaging.Abstractions;
using Swarco.Mizar.TC.Libs.Messaging.Models;

namespace Swarco.Mizar.TC.Libs.Messaging.Mqtt
{
    public class MqttClient : IMessageClientWithTopic
    {
        private const int KeepAlive = 60;
        private readonly MessageBrokerConfiguration _cfg;
        private TcpClient _tcp;
        private Stream _stream;
        private readonly object _writeLock = new object();
        private ushort _packetId = 0;
        private List<string> _topics = new List<string>();
        private Timer _ping;

        public event EventHandler<MessageBrokerConnectionArgs> Connected;
        public event EventHandler<MessageBrokerConnectionArgs> Disconnected;
        public event EventHandler<MessageArgsWithTopic> MessageReceived;

        public MqttClient(MessageBrokerConfiguration cfg)
        {
            _cfg = cfg;
        }

        private static void PutString(List<byte> b, string s)
        {
            byte[] v = Encoding.UTF8.GetBytes(s ?? "");
            b.Add((byte)(v.Length >> 8)); b.Add((byte)v.Length);
            b.AddRange(v);
        }

        private void Write(byte header, List<byte> body)
        {
            var p = new List<byte> { header };
            int len = body.Count;
            do
            {
                byte d = (byte)(len % 128);
                len /= 128;
                if (len > 0) d |= 0x80;
                p.Add(d);
            } while (len > 0);
            p.AddRange(body);
            lock (_writeLock)
                _stream.Write(p.ToArray(), 0, p.Count);
        }

        private byte[] ReadExactly(int n)
        {
            byte[] b = new byte[n];
            for (int i = 0; i < n;)
            {
                int r = _stream.Read(b, i, n - i);
                if (r <= 0) throw new IOException("connection closed by the broker");
                i += r;
            }
            return b;
        }

        /// <summary>Reads one packet: returns its first byte and fills body.</summary>
        private byte ReadPacket(out byte[] body)
        {
            byte header = ReadExactly(1)[0];
            int len = 0, mul = 1;
            byte d;
            do
            {
                d = ReadExactly(1)[0];
                len += (d & 0x7f) * mul;
                mul *= 128;
            } while ((d & 0x80) != 0);
            body = ReadExactly(len);
            return header;
        }

        private ushort NextId()
        {
            return ++_packetId == 0 ? ++_packetId : _packetId;
        }

        public void Connect()
        {
            _cfg.GetHostPort(1883, out string host, out int port);
            _tcp = new TcpClient(host, port);
            _stream = _tcp.GetStream();
            var b = new List<byte>();
            PutString(b, "MQTT");
            b.Add(4);                                   // protocol level 3.1.1
            bool auth = _cfg.UseAuthentication;
            b.Add((byte)(0x02 | (auth ? 0xC0 : 0)));    // clean session, user name and password
            b.Add(KeepAlive >> 8); b.Add(KeepAlive & 0xff);
            PutString(b, string.IsNullOrEmpty(_cfg.ProducerID) ? "client-" + Guid.NewGuid().ToString("N") : _cfg.ProducerID);
            if (auth)
            {
                PutString(b, _cfg.CredentialUserName);
                PutString(b, _cfg.CredentialPassword);
            }
            Write(0x10, b);
            byte header = ReadPacket(out byte[] ack);
            if (header != 0x20 || ack.Length < 2 || ack[1] != 0)
                throw new IOException("connection refused by the broker, code " + (ack.Length > 1 ? ack[1] : -1));
            new Thread(ReadLoop) { IsBackground = true, Name = "mqtt reader" }.Start();
            _ping = new Timer(_ => { try { Write(0xC0, new List<byte>()); } catch (Exception) { } }, null, KeepAlive * 500, KeepAlive * 500);
            Connected?.Invoke(this, new MessageBrokerConnectionArgs { Reason = "connected to " + host + ":" + port });
        }

        private void ReadLoop()
        {
            try
            {
                while (true)
                {
                    byte header = ReadPacket(out byte[] body);
                    if ((header & 0xF0) != 0x30)
                        continue;                       // SUBACK, UNSUBACK, PINGRESP
                    int qos = (header >> 1) & 3;
                    int tlen = (body[0] << 8) | body[1];
                    string topic = Encoding.UTF8.GetString(body, 2, tlen);
                    int pos = 2 + tlen;
                    if (qos > 0)
                    {
                        var puback = new List<byte> { body[pos], body[pos + 1] };
                        pos += 2;
                        Write(0x40, puback);
                    }
                    byte[] payload = new byte[body.Length - pos];
                    Array.Copy(body, pos, payload, 0, payload.Length);
                    MessageReceived?.Invoke(this, new MessageArgsWithTopic { Topic = topic, Message = payload });
                }
            }
            catch (Exception e)
            {
                _ping?.Dispose();
                Disconnected?.Invoke(this, new MessageBrokerConnectionArgs { Reason = e.Message });
            }
        }

        public void Subscribe(IEnumerable<string> topics)
        {
            _topics = topics.ToList();
            var b = new List<byte>();
            ushort id = NextId();
            b.Add((byte)(id >> 8)); b.Add((byte)id);
            foreach (string t in _topics)
            {
                PutString(b, t);
                b.Add(0);                               // QoS 0
            }
            Write(0x82, b);
        }

        public void Unsubscribe()
        {
            if (_topics.Count == 0)
                return;
            var b = new List<byte>();
            ushort id = NextId();
            b.Add((byte)(id >> 8)); b.Add((byte)id);
            foreach (string t in _topics)
                PutString(b, t);
            Write(0xA2, b);
            _topics.Clear();
        }

        public void Send(string topic, byte[] message)
        {
            var b = new List<byte>();
            PutString(b, topic);
            b.AddRange(message);
            Write(0x30, b);
        }
    }
}
