/*
 * Accepts TCP connections for the classification centre. Start binds and listens, then begins an
 * asynchronous accept chain. In that chain each OnAccept registers the new socket's TCPReceiver
 * and starts the next accept. PeriodicCheck prunes the receiver list, and Stop sets check to 0 and
 * closes everything. _receivers is locked on every access because accept callbacks run on other
 * threads than these callers.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace Calrara.Server.Services
{
    /// <summary>
    /// Listening socket of the classification centre: accepts connections and gives each one a
    /// TCPReceiver, which hands the framed messages to m_caller.ProcessMsg.
    /// </summary>
    public class TCPServer
    {
        /// <summary>Idle time after which PeriodicCheck closes a connection.</summary>
        private const int iIdleTimeout = 300;

        public TaskClassCentre m_caller;
        /// <summary>0 stopped, 1 starting, 2 listening.</summary>
        public int check = 0;

        private Socket _listener;
        private readonly List<TCPReceiver> _receivers = new List<TCPReceiver>();

        public TCPServer(TaskClassCentre caller)
        {
            m_caller = caller;
        }

        public int nConnections
        {
            get { lock (_receivers) return _receivers.Count; }
        }

        public void Start(IPAddress address, int port)
        {
            check = 1;
            _listener = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            _listener.Bind(new IPEndPoint(address, port));
            _listener.Listen(10);
            check = 2;
            _listener.BeginAccept(OnAccept, null);
        }

        private void OnAccept(IAsyncResult ar)
        {
            // Once Stop has set check to 0, the callback returns without starting another accept,
            // which ends the chain.
            if (check != 2) return;
            try
            {
                Socket sk = _listener.EndAccept(ar);
                lock (_receivers) _receivers.Add(new TCPReceiver(sk, this));
            }
            catch (Exception e)
            {
                m_caller.Debug("accept error: " + e.Message);
            }
            // The next accept is started even after a failed one, so one bad connection does not
            // stop listening; if the listener is already closed, the exception is swallowed.
            try { _listener.BeginAccept(OnAccept, null); }
            catch (Exception) { }
        }

        /// <summary>Forgets closed connections and closes the ones silent for too long.</summary>
        public void PeriodicCheck()
        {
            lock (_receivers)
            {
                // Iterates a copy so receivers can be removed from the list inside the loop.
                foreach (TCPReceiver r in _receivers.ToArray())
                {
                    // iIdleTimeout is in seconds: a receiver last heard at 10:00:00 is closed by
                    // the first check after 10:05:00.
                    if (!r._socket.Connected || r._tLastRecv.AddSeconds(iIdleTimeout) < DateTime.Now)
                    {
                        try { r._socket.Close(); } catch (Exception) { }
                        _receivers.Remove(r);
                    }
                }
            }
        }

        public void Stop()
        {
            check = 0;
            try { _listener?.Close(); } catch (Exception) { }
            lock (_receivers)
            {
                foreach (TCPReceiver r in _receivers)
                    try { r._socket.Close(); } catch (Exception) { }
                _receivers.Clear();
            }
        }
    }
}
