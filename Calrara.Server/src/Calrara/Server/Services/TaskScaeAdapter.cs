/*
 * Runs the link between the server core and the Scae peer over a CIPC channel that OnStart
 * creates, so OnStart must run before Work. Each Work call checks the link and sends a login when
 * it comes up. It then reassembles incoming byte chunks into frames in the persistent msgRecv
 * buffer and hands each complete frame to ReceiveMsg. ReceiveMsg validates the header, resolves
 * the controller and dispatches by message type to parsers, which post state, sensor, measurement
 * or signal messages into other tasks' inboxes. Work then drains this task's own inbox, turning
 * plan commands and data requests into outgoing Scae frames, and finally re-sends data requests
 * every two minutes for controllers flagged for signal feedback.
 */
using IPCLib;
using Calrara.Server.Database;
using Calrara.Server.OmniaIP;
using System;

namespace Calrara.Server.Services
{
    public class TaskScaeAdapter : OmniaCoreTask
    {
        const string strTraceFile = "ipcScae.log";
        public CIPC ipc = null;

        /// <summary>
        /// Link state seen at the previous Work call; comparing it with the current state detects
        /// connects and disconnects.
        /// </summary>
        bool bConnState = false;
        string strConnTo = "ScaeFE";

        /// <summary>
        /// Reassembly buffer kept across Work calls, so a frame split over several received chunks
        /// is completed later. Its iLen is the number of bytes stored so far.
        /// </summary>
        CScaeMsg msgRecv;
        /// <summary>
        /// Set at construction, so the first RefreshCommands call sends its requests at once.
        /// </summary>
        DateTime tRefreshCmd = DateTime.Now;
        /// <summary>
        /// Counts complete frames received, whether accepted or not. It wraps to 0 before reaching
        /// int.MaxValue and is shown in ConnectionsInfo.
        /// </summary>
        int iMsgCounter = 0;

        public override string TaskName { get { return "Scae Adapter"; } }

        public override string ConnectionsInfo
        {
            get
            {
                // Info_SPX returning 1 counts as connected, the same test Work uses.
                return strConnTo + (ipc.Info_SPX(strConnTo) == 1 ? " " + iMsgCounter + " recv" : " faulty");
            }
        }

        public TaskScaeAdapter(OmniaCoreService ocs)
            : base(ocs, 0, 0, 0)
        {
            msgRecv = new CScaeMsg();
            // The 512-byte receive buffer is allocated once here and reused for every incoming
            // frame.
            msgRecv.PrepareToReceive();
        }

        protected override void OnStart()
        {
            ipc = new CIPC(2048);
            ipc.EnableFullTrace(OmniaService.GetWorkingFolder() + strTraceFile);
            ipc.strInitFile = OmniaService.GetWorkingFolder() + "spxtcp.dat";
            // A non-zero result is only logged, and the task carries on with this ipc.
            if (ipc.Init_SPX("ScaeAdaptor") != 0)
            {
                Error(ipc.GetError_SPX(), null);
            }
        }

        protected override void OnStop()
        {
            if (ipc != null)
            {
                ipc.Close_SPX();
                // Nulled so that a second OnStop does nothing.
                ipc = null;
            }
        }

        public override void Work()
        {
            ipc.Gestore_SPX();
            bool bconn = (ipc.Info_SPX(strConnTo) == 1);

            // Only on the rising edge: the login is sent once per connection, not on every call
            // while connected.
            if (bconn && !bConnState)
            {
                // Just connected
                Info("New connection to " + strConnTo, null);
                CScaeMsg msglogin = new CScaeMsg();
                msglogin.SendLogin();
                ipc.SendData(msglogin.vBuffer, msglogin.iLen, strConnTo);
            }
            if (!bconn && bConnState)
            {
                Warning("Connection lost to " + strConnTo, null);
            }
            bConnState = bconn;


            // Check for new messages from ScaeE
            byte[] buffer;
            int len;
            // Drains every chunk currently available; a zero or negative length ends the loop.
            while ((len = ipc.ReceiveData(out buffer, strConnTo)) > 0)
            {
                // Trace
                string str = "";
                for (int j = 0; j < len; j++)
                {
                    str = str + buffer[j] + " ";
                }
                Debug(strConnTo + " st " + ipc.Info_SPX(strConnTo) + " << " + str, null);

                for (int idx = 0; idx < len; idx++)
                {
                    // Frame sync: the first byte must be DLE and the second STX, otherwise the
                    // partial frame is dropped. The offending byte is discarded as well. In 0x10
                    // 0x10 0x02, the second DLE resets the count and the following 0x02 is then
                    // rejected, so that frame is lost.
                    if ((msgRecv.iLen == 0 && (buffer[idx] != CScaeMsg.DLE))
                        || (msgRecv.iLen == 1 && (buffer[idx] != CScaeMsg.STX)))
                        msgRecv.iLen = 0;
                    else
                    {
                        msgRecv.vBuffer[msgRecv.iLen++] = buffer[idx];
                        // Length reports 12 until the header is in, then the declared length
                        // capped at 512, so this fires once the whole frame is stored.
                        if (msgRecv.iLen == msgRecv.Length())
                        {
                            try
                            {
                                int res = this.ReceiveMsg(msgRecv);
                                if (res < 0)
                                {    // Error, stop processing
                                    // On a rejected frame, the rest of this chunk is discarded,
                                    // but the outer loop still reads the next chunk.
                                    idx = len;
                                    Warning(strConnTo + " msg error " + res, null);
                                }
                                else
                                    Debug(strConnTo + " msg ok " + res, null);
                            }
                            catch (Exception e)
                            {
                                Error("Receiving Scae msg: " + e.Message, null);
                            }

                            iMsgCounter = (iMsgCounter + 1 == int.MaxValue) ? 0 : iMsgCounter + 1;
                            // Reset after every frame, whether it was accepted, rejected or threw,
                            // so the next byte must again be DLE.
                            msgRecv.iLen = 0;
                        }
                    }
                }
            }

            // Read mailbox
            this.ReadMailbox();

            // Called on every pass, but it only acts once the two-minute deadline has passed.
            RefreshCommands();
        }

        private void ProcessPlanCmd(OmniaMsgPlanCommand msg)
        {
            string str = "ScaeAdapter << plan " + msg.timestamp + " to " + msg.tExpiry + " contr " + msg.idAddressee +
                " st " + msg.bState + " mod " + msg.bOpMode + " plan " + msg.bPlan + " custom " + msg.bCustomMode;
            Debug(str, null);

            // Create Scae message
            int len = 20;
            // Body layout: type bytes 1, 4; addressee id little-endian in bytes 2-5; timestamp at
            // 6 and expiry at 12; state code at 18; plan at 19. Framing adds 12 header bytes,
            // giving a 32-byte frame.
            byte[] vScaeMsg = new byte[len];
            vScaeMsg[0] = 1;  // Set state
            vScaeMsg[1] = 4;
            vScaeMsg[2] = (byte)(msg.idAddressee & 0xff);
            vScaeMsg[3] = (byte)((msg.idAddressee >> 8) & 0xff);
            vScaeMsg[4] = (byte)((msg.idAddressee >> 16) & 0xff);
            vScaeMsg[5] = (byte)((msg.idAddressee >> 24) & 0xff);
            OmniaMsgHeader.PutTimestamp(vScaeMsg, 6, msg.timestamp);
            OmniaMsgHeader.PutTimestamp(vScaeMsg, 12, msg.tExpiry);
            // Plan 0 means a fixed state: the state and mode bytes are cast to the enums and
            // mapped by SetState, so ON with ISOL gives 0x0c. Any other plan sends 0x05, with the
            // plan number in byte 19.
            if (msg.bPlan == 0)
            {
                vScaeMsg[18] = CScaeMsg.SetState((EContrState)msg.bState, (EContrMode)msg.bOpMode);
            }
            else
            {
                vScaeMsg[18] = 0x05;  // Auto
            }
            vScaeMsg[19] = msg.bPlan;
            CScaeMsg msgScaeSet = new CScaeMsg();
            msgScaeSet.PrepareToSend(vScaeMsg, len);
            ipc.SendData(msgScaeSet.vBuffer, msgScaeSet.iLen, strConnTo);

            str = "Scae change plan ";
            for (int j = 0; j < msgScaeSet.iLen; j++)
            {
                str = str + msgScaeSet.vBuffer[j] + ", ";
            }
            Debug(str, null);
        }

        private void ProcessDataReq(OmniaMsgDataRequest msg)
        {
            string str = "ScaeAdapter << data req every " + msg.bReqPeriod + " s, contr " + msg.idAddressee;
            Debug(str, null);

            CController contr = OmniaDatabase.Instance.GetController(msg.idAddressee);
            if (contr != null)
            {
                // Only whether the period is zero matters here. The flag decides whether
                // RefreshCommands keeps re-requesting on its fixed two-minute cycle.
                contr.bSignalFeedback = (msg.bReqPeriod != 0);
            }

            // Send data request
            if (msg.bReqPeriod != 0)
            {
                // When the period is 0 nothing is sent; the controller just drops out of the
                // refresh scan.
                this.SendDataReq(msg.idAddressee);
            }
        }

        private void ReadMailbox()
        {
            OmniaMsgHeader inmsg = null;
            // Drains the inbox until ReadInbox returns null; each message is handled once.
            while ((inmsg = ReadInbox()) != null)
            {
                if (inmsg.bClass == eOmniaServerMsgType.ContrCommand && inmsg.bType == (byte)eOmniaServerMsgSubType.PLAN_COMMAND)
                {    // Plan command
                    ProcessPlanCmd((OmniaMsgPlanCommand)inmsg);
                }
                else if (inmsg.bClass == 1 && inmsg.bType == 3)
                {    // Sensor request
                    ProcessDataReq((OmniaMsgDataRequest)inmsg);
                }
                else
                {
                    Warning("Unexpected msg type " + inmsg.bClass + "." + inmsg.bType, null);
                }
            }
        }

        /// <summary>
        /// Return codes: -1 for bad DLE/STX, -2 when bytes 2-3 are not 0x04 0x00, -3 when bytes
        /// 10-11 are not 0x02 0x00, -4 for a short frame or handler failure, -5 for an unknown
        /// type, and -6 for an invalid timestamp.
        /// </summary>
        private int ReceiveMsg(CScaeMsg msgScae)
        {
            // Check message
            if (msgScae.vBuffer[0] != CScaeMsg.DLE || msgScae.vBuffer[1] != CScaeMsg.STX)
            {
                return -1;
            }
            if (msgScae.vBuffer[2] != 0x04 || msgScae.vBuffer[3] != 0x00)
            {
                return -2;
            }
            if (msgScae.vBuffer[10] != 0x02 || msgScae.vBuffer[11] != 0x00)
            {
                return -3;
            }
            // 24 bytes covers the header plus the type, controller id and timestamp fields read
            // below.
            if (msgScae.Length() < 24)
            {
                return -4;
            }

            // Little-endian: byte 12 = 0x01 and byte 13 = 0x02 give type 0x0201.
            ushort msgtype = (ushort)(msgScae.vBuffer[12] + 256 * (ushort)msgScae.vBuffer[13]);
            // Controller id in bytes 14-17, little-endian; bytes 0x39 0x30 0 0 give 12345.
            int idContr = (msgScae.vBuffer[14] + msgScae.vBuffer[15] * 256 + msgScae.vBuffer[16] * 256 * 256 + msgScae.vBuffer[17] * 256 * 256 * 256);
            string contrExternalCode= idContr.ToString();
            // The number is first looked up as an external code, as decimal text such as "12345".
            // A hit replaces idContr with the internal id; otherwise the number itself is tried as
            // an internal id.
            CController contr = OmniaDatabase.Instance.GetControllerExtCode(contrExternalCode);
                
            if (contr != null) // Search by Omnia ID
            {
                idContr =contr.id;
            }
            else
            {
                contr = OmniaDatabase.Instance.GetController(idContr);
            }

            // Any frame from a known controller sets its state timeout to 150, even if the frame
            // is rejected further down.
            if (contr != null)
                contr.iStateTimeout = 150;

            DateTime time = DateTime.Now;

            try
            {
                // The year is stored as an offset from 2000. An impossible date such as month 0
                // makes the constructor throw ArgumentOutOfRangeException, which is caught below
                // as ArgumentException.
                time = new DateTime(msgScae.vBuffer[18] + 2000,
                    msgScae.vBuffer[19], msgScae.vBuffer[20],
                    msgScae.vBuffer[21], msgScae.vBuffer[22], msgScae.vBuffer[23]);
                // A clock difference of more than 10 minutes is only logged with a hex dump; the
                // frame is still processed with its own timestamp.
                if (Math.Abs((DateTime.Now - time).TotalMinutes) > 10)
                {
                    string str = "Suspicious timestamp in Scae msg: ";
                    for (int j = 0; j < msgScae.Length(); j++)
                    {
                        str = str + String.Format(" {0:X2}", msgScae.vBuffer[j]);
                    }
                    Warning(str, null);
                }
            }
            catch (ArgumentException)
            {
                return -6;
            }

            // Any non-zero handler result becomes -4, so a -5 from ReceiveMsg23 also arrives at
            // Work as -4.
            switch (msgtype)
            {
                case 0x0201:
                    if (ReceiveMsg21(msgScae, idContr, time) != 0)
                        return -4;
                    break;

                case 0x0302:
                    if (ReceiveMsg32(msgScae, idContr, time) != 0)
                        return -4;
                    break;


                case 0x0203:
                    if (ReceiveMsg23(msgScae, idContr, time) != 0)
                        return -4;
                    break;

                default: return -5;
            }

            return 0;
        }

        int ReceiveMsg21(CScaeMsg msgScae, int idContr, DateTime tMsg)
        {
            // Contr state, 0x0201
            // Format: 2 bytes, "02 01"
            //  4 bytes, contr. ID little endian
            // if len >= 24:
            //  Timestamp: yr, mon, day, hh, mm, ss
            //  Contr state: 10 bits
            //  Plan
            //  Error mask byte 1. A repeat of last byte of contr state (seems not worth decoding)
            //  Error mask byte 2: 
            //     bit 0: cabinet open
            //     bit 1: power failure
            //     bit 2: no further data
            //     bit 3: pedestrian in ant
            //     bit 4: gruppo rosso (don't care)
            //     bit 5: gruppo blu (don't care)
            //     bit 6: frecce (don't care)
            //     bit 7: dark (don't care)
            // if len >= 32:
            //     Error mask byte 3:
            //        bit 0: plan end
            //        Others are don't care
            //     Error mask byte 4:
            //        bit 0: manual (SCAE to OMNIA, same values)
            //        bit 1: exclude from Vis (Omnia to SCAE, value 4, different from OMNIA value 2)
            //        Others are don't care
            //     Number of alarms 1 byte
            //     For each alarm: 1 byte, Priority (don't care) 1 byte, timestamp, except (don't care) 1 byte, reason (don't care)

            int ixdata = 24;
            // 32 bytes reach the alarm count: state bytes 24-26, plan at 27, error mask at 28-30
            // and alarm count at 31.
            if (msgScae.Length() < 32)
                return -4;

            OmniaMsgContrState msgOut = new OmniaMsgContrState();
            msgOut.PrepareToSend();
            msgOut.bSenderType = 3;     // Scae
            msgOut.idSender = idContr;

            msgOut.timestamp = tMsg;

            msgOut.bState = (byte)msgScae.GetState();
            msgOut.bOpMode = (byte)msgScae.GetOpMode();
            ixdata += 3; // Skip bytes for byte 0,1,2 up to Manual
            msgOut.bPlan = msgScae.vBuffer[ixdata++];

            msgOut.iErrorMask = msgScae.vBuffer[ixdata++];
            // The error mask is built as a 24-bit little-endian value from bytes 28-30.
            msgOut.iErrorMask = (uint)(msgOut.iErrorMask + msgScae.vBuffer[ixdata++] * 256);
            msgOut.iErrorMask = (uint)(msgOut.iErrorMask + msgScae.vBuffer[ixdata++] * 256 * 256);

            msgOut.bNAlarms = msgScae.vBuffer[ixdata++];
            // Each alarm occupies 5 bytes, of which 3 are copied and 2 skipped. With a 47-byte
            // frame, (47 - 32) / 5 = 3, so a declared count of 5 is cut to 3 and the loop cannot
            // read past the frame.
            int allowedAlarms = ((msgScae.iLen - ixdata) / 5);
            if (msgOut.bNAlarms > allowedAlarms)
                msgOut.bNAlarms = (byte)allowedAlarms;
            msgOut.vAlarmTerns = new byte[msgOut.bNAlarms * 3];
            int jdstidx = 0;
            for (int iAlarm = 0; iAlarm < msgOut.bNAlarms; iAlarm++)
            {
                msgOut.vAlarmTerns[jdstidx++] = msgScae.vBuffer[ixdata++];
                msgOut.vAlarmTerns[jdstidx++] = msgScae.vBuffer[ixdata++];
                msgOut.vAlarmTerns[jdstidx++] = msgScae.vBuffer[ixdata++];
                ixdata += 2;    // Skip priority, just as a double check
            }

            AppendToInbox(father.taskDiagno, msgOut);
            return 0;
        }

        int ReceiveMsg32(CScaeMsg msgScae, int idContr, DateTime tMsg)
        {
            // Response to signal feedback and data request, 0x0302
            // Format: 2 bytes, "03 02"
            //  4 bytes, contr. ID little endian
            // if len >= 25:
            //  Timestamp: yr, mon, day, hh, mm, ss
            //  Byte number of sensors. Max 20
            //  For each sensor 1 byte with Lane Status
            // If len >= 35:
            //  For each sensor 1 (2) bytes: Lane count, 1 byte. FF means no measurement
            //                                           Lane occup, 2 bytes if HD. 1 byte if normal FF means no measurement
            //                                           Lane speed, 2 bytes if HD. 1 byte if normal FF means no measurement

            int ixdata = 24;
            if (msgRecv.Length() < 25)
                return -4;

            OmniaMsgSensorState msgOut = new OmniaMsgSensorState();
            msgOut.PrepareToSend();
            msgOut.timestamp = tMsg;
            msgOut.bSenderType = 3;     // Scae
            msgOut.idSender = idContr;

            // Lane state
            int nSensors = msgScae.vBuffer[ixdata++];
            // Each sensor takes 3 bytes, so the count is clamped to the number of whole triples left.
            nSensors = Math.Min(nSensors, (msgScae.iLen - ixdata) / 3);
            msgOut.bNSensors = (byte)nSensors;
            msgOut.vState = new byte[msgOut.bNSensors];
            for (int i = 0; i < nSensors; i++)
            {
                // A sensor whose first byte is 0xff gets status 1; any other value gives 0.
                msgOut.vState[i] = (msgScae.vBuffer[ixdata] == 0xff) ? (byte)1 : (byte)0;
                ixdata += 3;
            }


            AppendToInbox(father.taskDiagno, msgOut);

            // Measurements
            ixdata = 25;
            // The same triples are read again from offset 25, so the first byte serves both as the
            // status above and as the count here. Example: the triple (0xff, 10, 50) gives status
            // 1, count -1 with accuracy 0, occupancy 10 and speed 50.
            OmniaMsgMeasurements msgMeas = new OmniaMsgMeasurements();
            msgMeas.PrepareToSend();
            msgMeas.timestamp = tMsg;
            msgMeas.bSenderType = 3;     // Scae
            msgMeas.idSender = idContr;

            msgMeas.bNSensors = (byte)nSensors;
            msgMeas.vsCount = new short[nSensors];
            msgMeas.vsOccup = new float[nSensors];
            msgMeas.vsSpeed = new float[nSensors];
            msgMeas.vsAccur = new float[nSensors];
            for (int i = 0; i < nSensors; i++)
            {

                byte measAux = msgScae.vBuffer[ixdata++];
                msgMeas.vsCount[i] = (measAux == 0xff) ? (short)(-1) : measAux;
                msgMeas.vsAccur[i] = (measAux == 0xff) ? (byte)0 : (byte)100;

                measAux = msgScae.vBuffer[ixdata++];
                msgMeas.vsOccup[i] = (measAux == 0xff) ? -1 : measAux;

                measAux = msgScae.vBuffer[ixdata++];
                msgMeas.vsSpeed[i] = (measAux == 0xff) ? -1 : measAux;

            }

            AppendToInbox(father.taskTrafColl, msgMeas);

            return 0;
        }

        int ReceiveMsg23(CScaeMsg msgScae, int idContr, DateTime tMsg)
        {
            // Signal detection, 0x0203
            // Format: 2 bytes, "02 03"
            //  4 bytes, contr. ID little endian
            // if len >= 25:
            //  Timestamp: yr, mon, day, hh, mm, ss
            //  Byte number of groups. Max 20
            //  For each group 1 (2) bytes: Group index (Group index 1 corresponds to OMNIA group index 0), byte  . 
            //  Group status is the same as in contr. plan command. 

            int ixdata = 24;
            if (msgScae.Length() < 25)
                return -4;

            OmniaMsgSignalDectPicture msgOut = new OmniaMsgSignalDectPicture();
            msgOut.PrepareToSend();
            msgOut.timestamp = tMsg;
            msgOut.bSenderType = 3;     // Scae
            msgOut.idSender = idContr;

            int nGroups = msgScae.vBuffer[ixdata++];
            // Groups arrive as (index, colour) pairs, and the count is cut to the whole pairs in
            // the frame.
            nGroups = Math.Min(nGroups, (msgScae.iLen - ixdata) / 2);


            byte maxg = 0;
            // The first pass finds the highest group index, which sizes the output; a maximum of 0
            // or above 100 rejects the frame.
            for (int i = 0; i < nGroups; i++)
            {
                maxg = Math.Max(maxg, msgScae.vBuffer[ixdata + i * 2]);
            }
            if (maxg <= 0 || 100 < maxg)
                return -5;

            msgOut.bGroups = maxg;
            msgOut.vGroupCol = new byte[maxg];

            for (int i = 0; i < nGroups; i++)
            {
                // Index 1 lands in slot 0. Example: pairs (1, 0x04) and (3, 0x10) give maxg 3 and
                // colours [1, 0, 2]; unlisted groups keep 0.
                int ig = msgScae.vBuffer[ixdata++] - 1;
                if (0 <= ig && ig < maxg)
                {
                    msgOut.vGroupCol[ig] = msgScae.ColourScaeToOmnia(msgScae.vBuffer[ixdata++]);
                }
            }

            AppendToInbox(father.taskSignal, msgOut);
            return 0;
        }


        void RefreshCommands()
        {
            DateTime tNow = DateTime.Now;
            // Runs at most once per two minutes, and the next deadline counts from this pass, not
            // from the previous deadline.
            if (tNow >= tRefreshCmd)
            {
                // Scan controllers with diagnostics enabled
                foreach (CController contr in OmniaDatabase.Instance.ControllerList.Values)
                {
                    if (contr.bSignalFeedback)
                    {
                        // Send request
                        SendDataReq(contr.id);
                    }
                }

                // Compute next instant
                tRefreshCmd = tNow.AddMinutes(2);
            }
        }

        void SendDataReq(int idcontr)
        {
            // Body: type 0x03 0x02, controller id from offset 2, the current time at 6, and the
            // time plus 10 minutes at 12, the slot a plan command uses for its expiry. Framing
            // gives a 30-byte frame.
            int len = 18;
            byte[] vScaeMsg = new byte[len];
            vScaeMsg[0] = 0x03;  // Request
            vScaeMsg[1] = 0x02;

            OmniaMsgHeader.IntToByteArray(vScaeMsg, 2, idcontr);
            OmniaMsgHeader.PutTimestamp(vScaeMsg, 6, DateTime.Now);
            OmniaMsgHeader.PutTimestamp(vScaeMsg, 12, DateTime.Now.AddMinutes(10));
            CScaeMsg msgScaeReq = new CScaeMsg();
            msgScaeReq.PrepareToSend(vScaeMsg, len);
            ipc.SendData(msgScaeReq.vBuffer, msgScaeReq.iLen, strConnTo);

            string str = "ScaeAdapter Request signal feedback to controller " + idcontr + ": ";
            for (int j = 0; j < msgScaeReq.iLen; j++)
            {
                str = str + msgScaeReq.vBuffer[j] + ", ";
            }
            Debug(str, null);

        }


    }
}
