/*
 * Reads one TCP connection asynchronously and splits the byte stream into length-prefixed frames.
 * The constructor starts the first receive into a 2048-byte buffer. Each completion appends the
 * new bytes after any partial frame kept from before and hands every complete frame to the
 * server's caller through ProcessMsg. It then shifts the leftover bytes to the start of the buffer
 * and starts the next receive into the free tail. _vRecv and _nRecv carry state between callbacks,
 * and the next receive is only started once the buffer has been processed.
 */
using System;
using System.Linq;
using System.Net.Sockets;

using Calrara.Server.OmniaIP;

namespace Calrara.Server.Services
{
    public class TCPReceiver
    {
        private TCPServer _tcp;
        public Socket _socket;
        int _nRecv = 0;
        byte[] _vRecv = new byte[2048];
        /// <summary>
        /// Set on every non-empty receive. It is public, so code outside this class can see how
        /// long the connection has been idle.
        /// </summary>
        public DateTime _tLastRecv = DateTime.Now;
        /// <summary>
        /// Stays "???" when the endpoint cannot be read, so log lines still carry a label.
        /// </summary>
        string _strRemote = "???";

        public TCPReceiver(Socket sk, TCPServer sv)
        {
            _tcp = sv;
            _socket = sk;
            try
            {
                _strRemote = _socket.RemoteEndPoint.ToString();
                _tcp.m_caller.Info("New connection from " + _strRemote);
                // Any failure here, including reading the endpoint, is swallowed and leaves the
                // socket with no pending receive.
                _socket.BeginReceive(this._vRecv, 0, this._vRecv.Length, SocketFlags.None,
                    new AsyncCallback(this.OnReceiveCallback), (object)this);
            }
            catch (Exception) { }
        }

        private void OnReceiveCallback(IAsyncResult ar)
        {
            // Any value of the server's check other than 2 returns without starting another
            // receive and without logging, so this connection is no longer read.
            if (_tcp.check != 2) return;

            bool bContinue = false;
            int nRecv = 0;
            try
            {
                nRecv = this._socket.EndReceive(ar);
                // A receive of zero bytes means the peer closed the connection.
                bool bOpen = nRecv > 0;
                if (nRecv > 0)
                {
                    _tLastRecv = DateTime.Now;
                    _nRecv += nRecv;
                    // Loops because one receive can hold several frames; three bytes are the least
                    // a frame can have.
                    while (_nRecv >= 3)
                    {
                        // The length is little-endian and counts the whole frame, prefix and
                        // terminator included. For example, bytes 0x0C 0x00 give 12, so 12 bytes
                        // must be buffered and byte 11 must be 3.
                        int iMsgLength = _vRecv[0] | (_vRecv[1] << 8);
                        // A length above the buffer size could never complete, so all buffered
                        // data is dropped and framing restarts with the next received byte.
                        if (iMsgLength < 3 || iMsgLength > _vRecv.Length)
                        {
                            _tcp.m_caller.Warning("invalid msg length " + iMsgLength + " from " + _strRemote);
                            _nRecv = 0;
                            break;
                        }
                        if (iMsgLength > _nRecv) // partial message received, we need more data
                            break;
                        if (_vRecv[iMsgLength - 1] != 3)
                        {
                            _tcp.m_caller.Warning("missing message terminator from " + _strRemote);
                            _nRecv = 0;
                            break;
                        }
                        // A negative result is only logged; the frame is still consumed so the
                        // following frames stay aligned.
                        int iPos = _tcp.m_caller.ProcessMsg(_vRecv, iMsgLength);
                        if (iPos < 0)
                        { // something went wrong
                            _tcp.m_caller.Warning("invalid message from " + _strRemote);
                        }
                        _nRecv -= iMsgLength;
                        // nRecv is reused as the copy index; bOpen was taken from it earlier, so
                        // the reopen check is unaffected.
                        nRecv = 0;
                        while (nRecv < _nRecv)
                        {
                            _vRecv[nRecv] = _vRecv[nRecv + iMsgLength];
                            nRecv++;
                        }
                        if (_nRecv != 0)
                            _tcp.m_caller.Debug(_nRecv + " bytes left from " + _strRemote);
                    }
                }
                if (bOpen && this._socket.Connected)
                {
                    // A kept partial frame is shorter than its length, which is at most the buffer
                    // size, so the free space passed here is at least one byte.
                    this._socket.BeginReceive(this._vRecv, _nRecv, this._vRecv.Length - _nRecv, SocketFlags.None,
                        new AsyncCallback(this.OnReceiveCallback), (object)this);
                    bContinue = true;
                }
            }
            catch (Exception e)
            {
                _tcp.m_caller.Debug("CClientSocket error: " + e.ToString());
            }
            // Reached when the peer closed, the socket is no longer connected, or an exception
            // occurred.
            if (!bContinue)
                _tcp.m_caller.Warning("Close connection to " + _strRemote);
        }
    }
}
