/*
 * Runs a task that listens for TCP connections and turns classification reports into
 * OmniaMsgClassification messages for the traffic collector task. OnStart reads the listen address
 * and port from processi.ini in the directory named by the dbase environment variable. It then
 * starts a TCPServer that is given this task. Work asks that server for a periodic check at most
 * every ten seconds. ProcessMsg takes one whole frame and dispatches on its type byte to
 * ProcessMsg202, which parses the body and appends the result to the inbox of father.taskTrafColl.
 */
using Calrara.Server.OmniaIP;
using System;
using System.Linq;
using System.Net;

namespace Calrara.Server.Services
{
    public class TaskClassCentre : OmniaCoreTask
    {
        private TCPServer tcpserver;
        /// <summary>
        /// Starts at construction time, so the first Work call runs a check at once.
        /// </summary>
        private DateTime _tNextCheck = DateTime.Now;

        public TaskClassCentre(OmniaCoreService ocs) : base(ocs, 0, 0, 0)
        {
        }

        #region virtual

        public override string TaskName { get { return "Classification Centre"; } }

        public override string ConnectionsInfo { get { return tcpserver.nConnections.ToString() + " connections"; } }

        protected override void OnStart()
        {
            try
            {
                int port = 0;
                string ipaddr = "127.0.0.1";

                string dbase = Environment.GetEnvironmentVariable("dbase");
                // dbase is treated as a directory, and processi.ini is looked up there with a
                // backslash separator.
                Ini.IniFile pini = new Ini.IniFile(dbase + "\\processi.ini");

                string val = pini.IniReadValue("PROCESSI", "classcentre");
                // The value is read as an address followed by a port. For example, an address then
                // "7000" gives port 7000, while a missing or non-numeric port leaves port at 0.
                string[] tokens = val.Split(new char[] { ' ', '\t' });
                if (tokens.GetLength(0) >= 1)
                {
                    ipaddr = tokens[0];
                    if (tokens.GetLength(0) >= 2)
                    {
                        try { port = (Convert.ToInt32(tokens[1])); }
                        catch (Exception) { }
                    }
                }

                IPAddress ipa = null;
                try
                {
                    ipa = IPAddress.Parse(ipaddr);
                }
                catch (Exception)
                {
                    // A host name that does not parse as an IP address is resolved through DNS,
                    // and the first returned address is used.
                    IPHostEntry ipe = Dns.GetHostEntry(ipaddr);
                    ipa = new IPAddress(ipe.AddressList[0].GetAddressBytes());
                }
                // Port 0 counts as not configured and is replaced by 6001.
                if (port == 0)
                {
                    Warning("Port not found for <classcentre> in %dbase%\\processi.ini");
                    port = 6001;
                }
                tcpserver = new TCPServer(this);
                tcpserver.Start(ipa, port);
                Info("Start listening to port " + ipa + ":" + port);
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing ini value or a DNS error, is only logged.
                Error("starting tcp server: " + ex.Message);
            }
        }

        protected override void OnStop()
        {
            tcpserver.Stop();
        }

        public override void Work()
        {
            if (_tNextCheck <= DateTime.Now)
            {
                // The next deadline is set before the check runs, so checks are spaced at least
                // ten seconds apart however often Work is called.
                _tNextCheck = DateTime.Now.AddSeconds(10);
                tcpserver.PeriodicCheck();
            }
        }
        #endregion

        #region public
        /// <summary>
        /// Returns the handler's result, or -1 for any type other than 202; rec[2] is the type byte
        /// after the two-byte length.
        /// </summary>
        public int ProcessMsg(byte[] rec, int iLen)
        {
            int iMsgLength = 0;
            byte bMsgType = rec[2];
            if (bMsgType == 202)
                iMsgLength = ProcessMsg202(rec, iLen);
            else
            {
                Warning("unexpected message type " + bMsgType);
                iMsgLength = -1;
            }
            return (iMsgLength);
        }

        public int ProcessMsg202(byte[] vMsg, int iLen)
        {
            OmniaMsgClassification msg = new OmniaMsgClassification();
            msg.PrepareToSend();

            // Body layout after the 4-byte header: a 4-byte sender id, six timestamp bytes, a
            // class count and a sensor count. Then each sensor has 2+1+1+2 bytes, followed by 3
            // bytes per class.
            int iPos = 4; // skip header
            // 16 bytes is the smallest frame that holds the header, the sender id, the timestamp
            // and both counts.
            if (iLen > vMsg.Length || iLen < iPos + 4 + 6 + 2)
            {
                Warning("received msg 202 too short");
                return (-2);
            }
            msg.bSenderType = OmniaMsgHeader.eObjectTypeDet1; // tell that come from det.unit
            msg.idSender = OmniaMsgHeader.ByteArrayToInt(vMsg, iPos); iPos += 4;
            try
            {
                // The year is stored as an offset from 2000. An out-of-range month, day or time
                // makes the DateTime constructor throw, which is answered by -3.
                msg.timestamp = new DateTime(2000 + vMsg[iPos], (Int32)vMsg[iPos + 1], (Int32)vMsg[iPos + 2],
                    (Int32)vMsg[iPos + 3], (Int32)vMsg[iPos + 4], (Int32)vMsg[iPos + 5]);
                iPos += 6;
            }
            catch (Exception)
            {
                return (-3);
            }
            msg.nclasses = vMsg[iPos++];
            msg.nsensors = vMsg[iPos++];

            for (int i = 0; i < msg.nsensors; i++)
            {
                // Sensors beyond the capacity of msg.sensors stop the parse; their bytes stay
                // unread and later count as a too-long message.
                if (i == msg.sensors.Length)
                {
                    Warning("Too many sensors from det.unit " + msg.idSender);
                    break;
                }
                // Each sensor needs 6 + 3 * nclasses bytes; with 4 classes that is 18 bytes.
                if (iPos + 6 + 3 * (int)msg.nclasses > iLen)
                {
                    Warning("received msg 202 too short");
                    return (-2);
                }
                msg.sensors[i].occup = OmniaMsgHeader.ByteArrayToShort(vMsg, iPos); iPos += 2;
                msg.sensors[i].accur = vMsg[iPos++];
                msg.sensors[i].length = vMsg[iPos++];
                msg.sensors[i].headway = OmniaMsgHeader.ByteArrayToShort(vMsg, iPos); iPos += 2;
                for (int j = 0; j < msg.nclasses; j++)
                {
                    // Classes beyond the array capacity are skipped by their 3 bytes, so the next
                    // sensor still starts at the right offset.
                    if (j >= msg.sensors[i].classes.Length)
                    {
                        iPos += 2 + 1;
                        continue;
                    }
                    msg.sensors[i].classes[j].count = OmniaMsgHeader.ByteArrayToShort(vMsg, iPos); iPos += 2; ;
                    msg.sensors[i].classes[j].speed = vMsg[iPos++];
                }
            }
            // One byte, the terminator, must remain after iPos. Without it the message is not
            // forwarded, but iPos is still returned as a non-negative result.
            if (iLen <= iPos)
                Warning("received msg 202 too short");
            else
            {
                // Bytes past the terminator position are only logged at debug level; the message
                // is still forwarded.
                if (iLen > (iPos + 1))
                    Debug("received msg 202 too long");
                if (!AppendToInbox(father.taskTrafColl, msg))
                    Warning("failure sending to Traffic Collector");
            }
            return (iPos);
        }
        #endregion
    }
}
