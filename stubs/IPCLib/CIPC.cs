// Stand-in for IPCLib, the inter-process (SPX) link of the traffic-light system, written from its
// callers: named processes exchange messages over TCP on this machine or a near one.
//
// The init file (strInitFile) has one line per process: "name host port". The line of the own
// process (the name given to Init_SPX) is the port this process listens on; every other line is a
// peer this process connects to (and reconnects to, from Gestore_SPX). Lines starting with ';' or
// '#' are comments. On the wire each message is: 4-byte little-endian length of what follows,
// 1-byte length of the sender name, the sender name, the data. The first message on a connection
// carries no data and tells the other side who is calling.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace IPCLib
{
    public class CConnectionInfo
    {
        public string name;
        /// <summary>1 connected, 0 not.</summary>
        public int state;
    }

    public class CIPC
    {
        private class Link
        {
            public string name;
            public string host;
            public int port;
            public Socket socket;
            public bool outgoing;
            public DateTime tNextTry = DateTime.MinValue;
            public MemoryStream recv = new MemoryStream();
            public Queue<byte[]> inbox = new Queue<byte[]>();
        }

        public string strInitFile;

        private readonly int m_bufferSize;
        private string m_name;
        private string m_error = "";
        private string m_traceFile;
        private bool m_fullTrace;
        private Socket m_listener;
        private readonly List<Link> m_links = new List<Link>();

        public CIPC(int bufferSize)
        {
            m_bufferSize = bufferSize;
        }

        public void EnableTraceSuFile(string file)
        {
            m_traceFile = file;
        }

        public void EnableFullTrace(string file)
        {
            m_traceFile = file;
            m_fullTrace = true;
        }

        private void Trace(string what, byte[] data = null, int len = 0)
        {
            if (m_traceFile == null)
                return;
            try
            {
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + what;
                if (m_fullTrace && data != null)
                    line += " " + BitConverter.ToString(data, 0, Math.Min(len, data.Length));
                File.AppendAllText(m_traceFile, line + Environment.NewLine);
            }
            catch (Exception) { }
        }

        public string GetError_SPX()
        {
            return m_error;
        }

        /// <summary>Reads the init file and starts listening; 0 on success, -1 (see GetError_SPX) if not.</summary>
        public int Init_SPX(string processName)
        {
            m_name = processName;
            try
            {
                foreach (string raw in File.ReadAllLines(strInitFile))
                {
                    string line = raw.Trim();
                    if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#"))
                        continue;
                    string[] t = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (t.Length < 3)
                        continue;
                    int port = int.Parse(t[2]);
                    if (t[0] == processName)
                    {
                        IPAddress addr = Dns.GetHostAddresses(t[1])[0];
                        m_listener = new Socket(addr.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                        m_listener.Bind(new IPEndPoint(addr, port));
                        m_listener.Listen(10);
                        m_listener.Blocking = false;
                        Trace("listening on " + addr + ":" + port);
                    }
                    else
                        m_links.Add(new Link { name = t[0], host = t[1], port = port, outgoing = true });
                }
                return 0;
            }
            catch (Exception e)
            {
                m_error = "Init_SPX " + processName + " (" + strInitFile + "): " + e.Message;
                return -1;
            }
        }

        private static byte[] Frame(string sender, byte[] data, int len)
        {
            byte[] name = Encoding.ASCII.GetBytes(sender ?? "");
            byte[] f = new byte[4 + 1 + name.Length + len];
            BitConverter.GetBytes(1 + name.Length + len).CopyTo(f, 0);
            f[4] = (byte)name.Length;
            name.CopyTo(f, 5);
            if (len > 0)
                Array.Copy(data, 0, f, 5 + name.Length, len);
            return f;
        }

        private void Drop(Link l, string why)
        {
            Trace("connection " + l.name + " closed: " + why);
            try { l.socket?.Close(); } catch (Exception) { }
            l.socket = null;
            l.recv.SetLength(0);
            l.tNextTry = DateTime.Now.AddSeconds(5);
        }

        /// <summary>Pump: accepts callers, (re)connects peers and reads what arrived. Never blocks long.</summary>
        public void Gestore_SPX()
        {
            while (m_listener != null && m_listener.Poll(0, SelectMode.SelectRead))
            {
                try
                {
                    Socket s = m_listener.Accept();
                    m_links.Add(new Link { name = "?", socket = s });
                }
                catch (Exception) { break; }
            }
            foreach (Link l in m_links.ToArray())
            {
                if (l.socket == null)
                {
                    if (!l.outgoing)
                    {
                        m_links.Remove(l);
                        continue;
                    }
                    if (l.tNextTry > DateTime.Now)
                        continue;
                    try
                    {
                        Socket s = new Socket(SocketType.Stream, ProtocolType.Tcp);
                        IAsyncResult ar = s.BeginConnect(l.host, l.port, null, null);
                        if (!ar.AsyncWaitHandle.WaitOne(200) || !s.Connected)
                        {
                            s.Close();
                            l.tNextTry = DateTime.Now.AddSeconds(5);
                            continue;
                        }
                        s.EndConnect(ar);
                        l.socket = s;
                        byte[] hello = Frame(m_name, null, 0);
                        s.Send(hello);
                        Trace("connected to " + l.name + " " + l.host + ":" + l.port);
                    }
                    catch (Exception)
                    {
                        l.tNextTry = DateTime.Now.AddSeconds(5);
                        continue;
                    }
                }
                try
                {
                    while (l.socket != null && l.socket.Available > 0)
                    {
                        byte[] buf = new byte[Math.Max(m_bufferSize, l.socket.Available)];
                        int n = l.socket.Receive(buf);
                        l.recv.Write(buf, 0, n);
                    }
                    if (l.socket != null && l.socket.Poll(0, SelectMode.SelectRead) && l.socket.Available == 0)
                    {
                        Split(l);
                        Drop(l, "closed by peer");
                        continue;
                    }
                }
                catch (Exception e)
                {
                    Split(l);
                    Drop(l, e.Message);
                    continue;
                }
                Split(l);
            }
        }

        private void Split(Link l)
        {
            byte[] all = l.recv.ToArray();
            int pos = 0;
            while (all.Length - pos >= 5)
            {
                int len = BitConverter.ToInt32(all, pos);
                if (len < 1 || len > 16 * 1024 * 1024)
                {
                    Drop(l, "bad frame length " + len);
                    return;
                }
                if (all.Length - pos - 4 < len)
                    break;
                int nameLen = all[pos + 4];
                string sender = Encoding.ASCII.GetString(all, pos + 5, nameLen);
                int dataLen = len - 1 - nameLen;
                if (l.name == "?")
                    l.name = sender;
                if (dataLen > 0)
                {
                    byte[] data = new byte[dataLen];
                    Array.Copy(all, pos + 5 + nameLen, data, 0, dataLen);
                    l.inbox.Enqueue(data);
                    Trace("<< " + sender, data, dataLen);
                }
                pos += 4 + len;
            }
            l.recv.SetLength(0);
            l.recv.Write(all, pos, all.Length - pos);
        }

        /// <summary>Next message from the named process ("anysender": from any); its length, 0 if none.</summary>
        public int ReceiveData(out byte[] data, string from)
        {
            data = null;
            foreach (Link l in m_links)
            {
                if ((from == "anysender" || l.name == from) && l.inbox.Count > 0)
                {
                    data = l.inbox.Dequeue();
                    return data.Length;
                }
            }
            return 0;
        }

        /// <summary>Sends len bytes to the named process; len on success, -1 if it is not connected.</summary>
        public int SendData(byte[] data, int len, string to)
        {
            Link l = m_links.Find(x => x.name == to && x.socket != null);
            if (l == null)
            {
                m_error = "SendData: " + to + " not connected";
                return -1;
            }
            try
            {
                l.socket.Send(Frame(m_name, data, len));
                Trace(">> " + to, data, len);
                return len;
            }
            catch (Exception e)
            {
                // not dropped here: Gestore_SPX drops it once it has read what the peer sent before closing
                m_error = "SendData to " + to + ": " + e.Message;
                return -1;
            }
        }

        /// <summary>Sends to a mailbox of a process; a mailbox is reached through its process's link.</summary>
        public int SendData(byte[] data, int len, string to, string mailbox)
        {
            return SendData(data, len, to);
        }

        /// <summary>1 if the named process is connected, 0 if not.</summary>
        public int Info_SPX(string name)
        {
            return m_links.Exists(x => x.name == name && x.socket != null) ? 1 : 0;
        }

        public CConnectionInfo Info_SPX(int n)
        {
            Link l = m_links[n];
            return new CConnectionInfo { name = l.name, state = l.socket != null ? 1 : 0 };
        }

        public int ConnectionCount
        {
            get { return m_links.Count; }
        }

        public void Close_SPX()
        {
            foreach (Link l in m_links)
                try { l.socket?.Close(); } catch (Exception) { }
            m_links.Clear();
            try { m_listener?.Close(); } catch (Exception) { }
            m_listener = null;
        }
    }
}
