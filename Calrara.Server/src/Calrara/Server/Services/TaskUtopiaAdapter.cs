/*
 * Bridges an IPC link to the core server. OnStart opens the IPC endpoint and starts a background
 * thread that reloads an intersection-to-controller table from the database every minute. Each
 * Work call then drains pending messages from the "preval" peer. In each received message the
 * intersection ID at bytes 18–21 is replaced by the controller ID looked up in that table,
 * signal-group messages get their numeric fields appended as text, and the result is queued to
 * either the signal task or the priority task. The loader thread and the message path share the
 * table through hashTableLock, and OnStop closes the IPC and aborts the loader.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using Calrara.Server.OmniaIP;
using IPCLib;
using Calrara.Server.Util;

namespace Calrara.Server.Services
{
    public class TaskUtopiaAdapter : OmniaCoreTask, OmniaBaseAdapter
    {
        #region vars and costants

        /// <summary>
        /// Created in OnStart and set to null in OnStop; Work and ConnectionsInfo use it without a
        /// null check, so they rely on OnStart having run first.
        /// </summary>
        CIPC ipc = null;
        /// <summary>
        /// Name passed to Init_SPX for this process; _strConnectTo names the peer whose messages
        /// Work reads and whose link state ConnectionsInfo reports.
        /// </summary>
        private const string _processName = "uta";
        private const string _strConnectTo = "preval";

        /// <summary>
        /// Counts every message handled by managePriorityMsg, including rejected ones, and is shown
        /// in ConnectionsInfo; incrementIpcMsgCounter wraps it to 0 after Int32.MaxValue instead of
        /// overflowing.
        /// </summary>
        private int _ipcMsgCounter;
        private Thread _dbConnector;
        /// <summary>
        /// Maps boxed int IntersectionID to nullable int ControllerID; getDBdata replaces it
        /// wholesale and getControllerFromIntersection reads it. It is null until the first load
        /// succeeds, so messages arriving earlier find no controller.
        /// </summary>
        private Hashtable _htControllers;
        private event EventHandler MessageComingEvent;
        private readonly Object eventMessageLock = new object();
        private readonly Object hashTableLock = new object();

        #endregion

        /// <summary>
        /// Initializes an instance of the class.
        /// </summary>
        /// <param name="ocs">the omnia core service to give for the references</param>
        public TaskUtopiaAdapter(OmniaCoreService ocs)
            : base(ocs, 0, 0, 0)
        {

        }

        protected override void OnStart()
        {
            ipc = new CIPC(2048);
            // strInitFile is assigned before Init_SPX so that the initialisation call can use it.
            ipc.strInitFile = OmniaService.GetWorkingFolder() + "Utatcp.ini";
            // added for debugging purposes: determine names of requestor, responder, buffer
            ipc.EnableFullTrace(OmniaService.GetWorkingFolder() + "ipcUta.log");
            // A nonzero return is reported through Error, but startup continues and the loader
            // thread is still started.
            if (ipc.Init_SPX(_processName) != 0)
            {
                Error(ipc.GetError_SPX(), null);
            }            

            try
            {
                // The loader needs its own thread because getDBdata loops forever with a 60 s
                // sleep; OnStop ends it with Abort.
                _dbConnector = new Thread(getDBdata);
                _dbConnector.Start();
            }
            catch (Exception exc)
            {
                Calrara.Server.Util.Logger.Instance.Error("UtopiaAdapter ex on db connection start: " + exc.Message);
            }
        }

        protected override void OnStop()
        {
            // Each teardown step has its own try, so a failure closing the IPC still lets the
            // loader thread be stopped.
            try
            {
                if (ipc != null)
                {
                    ipc.Close_SPX();
                    ipc = null;
                }
            }
            catch (Exception exc)
            {
                Calrara.Server.Util.Logger.Instance.Error("UtopiaAdapter ex on close IPC: " + exc.Message);
            }
            try
            {
                if (_dbConnector != null)
                {
                    _dbConnector.Abort();
                    _dbConnector = null;
                }
            }
            catch (Exception exc)
            {

                Calrara.Server.Util.Logger.Instance.Error("UtopiaAdapter ex on db connection closure: " + exc.Message);
            }
        }

        private void incrementIpcMsgCounter()
        {
            if (_ipcMsgCounter != Int32.MaxValue)
            {
                _ipcMsgCounter++;
            }
            else
            {
                _ipcMsgCounter = 0;
            }
        }

        /// <summary>
        /// OmniaCoreTask Name implementation
        /// </summary>
        public override String TaskName
        {
            get
            {
                return "Utopia Adapter";
            }
        }

        /// <summary>
        /// OmniaCoreTask ConnectionsInfo implementation
        /// </summary>
        public override String ConnectionsInfo
        {
            get
            {
                // Yields, for example, "preval 42 recv" when Info_SPX returns 1, and "preval
                // faulty" for any other result.
                return _strConnectTo + (ipc.Info_SPX(_strConnectTo) == 1 ? (" " + _ipcMsgCounter.ToString() + " recv") : " faulty");
            }
        }

        /// <summary>
        /// OmniaCoreTask Work implementation
        /// </summary>
        public override void Work()
        {
            // Gestore_SPX is called once per Work pass before reading. The loop then drains
            // messages until ReceiveData returns 0 or less, so one Work call may handle many
            // messages or none.
            ipc.Gestore_SPX();
            
            byte[] msg;
            int len;

            while ((len = ipc.ReceiveData(out msg, _strConnectTo)) > 0)
            {
                managePriorityMsg(msg);
            }
        }

        /// <summary>
        /// Builds a new table off to the side and swaps it in under the lock, so readers never see
        /// it half filled. It reloads every 60 s until the thread is stopped.
        /// </summary>
        private void getDBdata()
        {
            String query = @"SELECT IntersectionID, ControllerID FROM Intersections";

            while (true)
            {
            try
            {
                OmniaDatabaseLink db = new OmniaDatabaseLink();
                db.CommandType = System.Data.CommandType.Text;
                DataTable dt = db.ExecuteQuery(query);

                if (dt != null)
                {
                    Hashtable newHashTable = new Hashtable();

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow row = dt.Rows[i];
                        if(row["IntersectionID"] != DBNull.Value)
                        {
                            int intersectionID;
                            Int32? controllerID;

                            controllerID = null;
                            // The (int) unbox needs the column to hold an Int32; any other type
                            // throws into the catch below, which sets the table to null until the
                            // next successful load.
                            intersectionID = (int)row["IntersectionID"];
                            if (row["ControllerID"] != DBNull.Value)
                                controllerID = (Int32?)row["ControllerID"];

                            // A duplicate IntersectionID keeps the controller of its last row.
                            newHashTable[intersectionID] = controllerID;
                        }

                    }
                    lock (hashTableLock)
                    {
                        this._htControllers = newHashTable;
                    }
                }
            }
            catch (Exception ex)
            {
                this._htControllers = null;
                Calrara.Server.Util.Logger.Instance.Error("Exception on getDBdata thread (UTA): " + ex.Message);
            }
            // Sleep runs after both success and failure, so a failed load is retried a minute
            // later.
            System.Threading.Thread.Sleep(60000);
            }
        }

        private void managePriorityMsg(byte[] vMsg)
        {
            // 22 bytes is the minimum that covers the intersection ID at bytes 18–21; shorter or
            // null messages are counted and dropped.
            if (vMsg == null || vMsg.Length < 22)
            {
                Warning("in msg from Preval, message too short (" + (vMsg == null ? 0 : vMsg.Length) + " bytes)", null);
                incrementIpcMsgCounter();
                return;
            }

            OmniaMsg newMsg = new OmniaMsg();
            // if requesting a signal group we may need to adapt the upper part 
            // of the field to normalize the controller port

            int idIntx = vMsg[18] + (256 * (vMsg[19] + (256 * (vMsg[20] + 256 * vMsg[21]))));
            // idIntx is assembled little-endian from bytes 18–21, e.g. bytes 0x10, 0x27, 0, 0 give
            // 16 + 256×39 = 10000. The lookup returns null both for an unknown ID and for one
            // whose ControllerID is null.
            Int32? idController = getControllerFromIntersection(idIntx);
            
            if (idController == null)
            {
                Warning("in msg from Preval, controller " + idIntx + " not found", null);
            }
            else
            {
                int idSender = (int)idController;
                // Writes at offset 18, the same place the intersection ID was read from, so
                // downstream tasks see the controller ID in that field.
                OmniaMsgHeader.IntToByteArray(vMsg, 18, idSender);

                // id resp 7 is for signal groups
                if ((7 == vMsg[0]) && (vMsg.Length==44))
                {
                    // A 44-byte type-7 message is read as SG in 4 little-endian bytes at 28–31 and
                    // OFF and AMX in 2 bytes each at 32–35. Each value is appended after the
                    // original 44 bytes as decimal ASCII with a trailing NUL.
                    int SG = vMsg[28] + 256 * (vMsg[29] + 256 * (vMsg[30] + 256 * vMsg[31]));
                    int OFF = vMsg[32] + 256 * vMsg[33];
                    int AMX = vMsg[34] + 256 * vMsg[35];
                    String field1 = SG.ToString();
                    String field2 = OFF.ToString();
                    String field3 = AMX.ToString();
                    byte[] txt1 = Encoding.ASCII.GetBytes(field1 + "\0");
                    byte[] txt2 = Encoding.ASCII.GetBytes(field2 + "\0");
                    byte[] txt3 = Encoding.ASCII.GetBytes(field3 + "\0");
                    // Example: SG 12, OFF 0 and AMX 300 give "12\0", "0\0" and "300\0", so the
                    // array is 44 + 3 + 2 + 4 = 53 bytes and byte 7 is set to 53.
                    byte[] newMsgBytes = new byte[44 + txt1.Length + txt2.Length + txt3.Length];
                    Array.Copy(vMsg, newMsgBytes, vMsg.Length);
                    newMsgBytes[7] = (byte)newMsgBytes.Length;
                    Array.Copy(txt1, 0, newMsgBytes, 44, txt1.Length);
                    Array.Copy(txt2, 0, newMsgBytes, 44 + txt1.Length, txt2.Length);
                    Array.Copy(txt3, 0, newMsgBytes, 44 + txt1.Length + txt2.Length, txt3.Length);

                    vMsg = newMsgBytes;
                }
                newMsg.PacketBytes = vMsg;
                newMsg.bClass = eOmniaServerMsgType.BusPriority;
                newMsg.bType = vMsg[0];
                newMsg.bAddresseeType = 0;
                newMsg.bSenderType = 3;   // intended UTOPIA
                newMsg.idAddressee = 0; // broadcast
                // For rewritten signal-group messages, byte 7 now holds the new total length set
                // above.
                newMsg.iDataLen = vMsg[7];
                newMsg.idSender = idSender;
                // take timestamp from sender
                try
                {
                    // Bytes 12–17 are read as year minus 2000, month, day, hour, minute and
                    // second. Out-of-range values make the DateTime constructor throw, and the
                    // catch falls back to the local time now.
                    int year = vMsg[12] + 2000;
                    int month = vMsg[13];
                    int day = vMsg[14];
                    int hour = vMsg[15];
                    int minute = vMsg[16];
                    int second = vMsg[17];
                    newMsg.timestamp = new DateTime(year, month, day, hour, minute, second);
                }
                catch
                {
                    newMsg.timestamp = DateTime.Now;
                }
                // Type 7 goes to the signal task's inbox; all other types go to the priority
                // task's inbox.
                if (newMsg.bType == (byte)0x7)
                {
                    AppendToInbox(father.taskSignal, newMsg);
                }
                else
                {
                    AppendToInbox(father.taskPriority, newMsg);
                }
            }
            // Counted whether or not a controller was found.
            incrementIpcMsgCounter();
        }
        
        private Int32? getControllerFromIntersection(Int32 intersectionID)
        {
            Int32? controllerId = null;

            // The lock keeps the null check, ContainsKey and read on one table instance while
            // getDBdata may swap it.
            lock(hashTableLock)
            {
                if (_htControllers != null && _htControllers.ContainsKey(intersectionID))
                {
                    controllerId = (Int32?)_htControllers[intersectionID];
                }
            }
            return controllerId;
        }

        /// <summary>
        /// Occurs when a message is coming
        /// </summary>
        public event EventHandler MessageComing
        {
            add
            {
                // Add and remove are serialized on eventMessageLock, so concurrent subscribers
                // cannot lose each other's delegate updates.
                lock (eventMessageLock)
                {
                    this.MessageComingEvent += value;
                }
            }
            remove
            {
                lock (eventMessageLock)
                {
                    this.MessageComingEvent -= value;
                }
            }
        }

        /// <summary>
        /// Invokes the message coming event
        /// </summary>
        /// <param name="message">the message</param>
        protected virtual void OnMessageComing(OmniaMsg message)
        {
            EventHandler handler;
            // The handler is copied under the lock and invoked outside it, so a handler that
            // subscribes or unsubscribes cannot deadlock on eventMessageLock. The message object
            // itself is passed as the sender.
            lock (eventMessageLock)
            {
                handler = this.MessageComingEvent;
            }

            if (handler != null)
            {
                handler(message, EventArgs.Empty);
            }
        }
    }

}
