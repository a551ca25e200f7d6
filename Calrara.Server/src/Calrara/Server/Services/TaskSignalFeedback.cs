/*
 * Receives traffic-controller feedback over an IPC link and from the task inbox, passes it on to
 * subscribed online clients and other stations, and queues signal, detector and I/O changes for a
 * background writer thread that stores them in the database. Work reads IPC messages and
 * dispatches them by their first byte. It turns inbox picture messages into the same byte layout:
 * class in byte 0, client IP in bytes 1–4, port in 5–6, length in 7, hundredths of a second in 8,
 * timestamp at 12 and controller id at 18. Every feedback message goes through ManageTlcMessage,
 * which checks chronology, fills the locked save lists and stops a controller's feedback when it
 * has no clients left. Work also starts and watches the scheduler and Save threads, and OnStart
 * must run first because it creates the IPC object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Threading;
using IPCLib;
using Calrara.Server.Database;
using Calrara.Server.OmniaIP;
using Calrara.Server.Util;


namespace Calrara.Server.Services
{

    /// <summary>
    /// Arriva dal servizio di comunicazionie gestisce i messaggi relativi ai semafori
    /// </summary>
    public class TaskSignalFeedback : OmniaCoreTask
    {
			const string strTraceFile = "ipcSGM.log";
			/// <summary>
			/// Name of the client-facing connection. ConnectionsInfo, the per-client copies in
			/// ManageTlcMessage and ForwardToWCM all use it, and station forwarding skips it. It is
			/// also a switch case label, so it must stay a const.
			/// </summary>
			const string strConnTo = "WCM";
			private IPCLib.CIPC ipc;
			/// <summary>
			/// Counts IPC messages read by Work and is shown in ConnectionsInfo; Work resets it to
			/// 0 when it reaches Int32.MaxValue.
			/// </summary>
			int		iMsgCounter = 0;
			/// <summary>
			/// Detector table filled by LoadDetectors, sorted by controller, detection unit and
			/// progress; FindDetector's binary search depends on that order. It stays null when the
			/// query returns nothing, and then no detector rows are stored.
			/// </summary>
			private CDet[] _vDet;
			private CScheduleManager m_scheduler;
			/// <summary>
			/// Both threads are created lazily by Work under m_lockCheckThreads, and Work clears
			/// them when it kills a thread that stopped reporting.
			/// </summary>
			private Thread threadSched;
			private Thread threadSave;
			private GreenPeriod greenPeriod;

			/// <summary>
			/// Both default to true and OnStart overwrites them from the registry. bStopFeedback
			/// enables stop commands for controllers with no clients; bSaveMessages enables queuing
			/// of class 2/3 messages and the Save thread.
			/// </summary>
			bool	bStopFeedback = true;
			bool    bSaveMessages = true;

			public override string		TaskName							{ get { return "Signal Feedback"; } }
			/// <summary>
			/// Shows the received count only when ipc exists and Info_SPX reports the WCM
			/// connection as 1; otherwise, including before OnStart, it shows "faulty".
			/// </summary>
			public override string		ConnectionsInfo						{ get { return strConnTo + (ipc != null && ipc.Info_SPX(strConnTo)==1 ? " " + iMsgCounter.ToString() + " recv" : " faulty"); } }
			private object m_lockCheckThreads = new object();
			/// <summary>
			/// Raw class 2 and 3 messages waiting for Save. ManageTlcMessage adds to it on Work's
			/// thread and Save removes from it on its own thread, so every access locks the list
			/// itself.
			/// </summary>
			private List<byte[]> m_listMsgToSave = new List<byte[]>();
			/// <summary>
			/// Pictures whose I/O part ManageTlcMessage accepted; Save hands them to SaveIOActivity
			/// under the same kind of per-list lock.
			/// </summary>
			private List<OmniaMsgSignalDectPicture> m_listOmniaIpToSave = new List<OmniaMsgSignalDectPicture>();
			/// <summary>
			/// Heartbeat that Save writes on every pass; Work aborts the writer when it is more
			/// than 30 seconds old.
			/// </summary>
			private DateTime m_tSaveKick = DateTime.Now;
			private DateTime _tNextCheck = DateTime.Now.AddSeconds(10);

			private enum ESessionType
			{
				NEW_DIAGRAM = 1,
				PLAYBACK = 2,
				NEW_TIMESPACE = 3,
			}


        /// <summary>
        /// Only GreenPeriod is created here, with a back-reference to this task; IPC, detectors and
        /// threads are set up later by OnStart and Work.
        /// </summary>
        public TaskSignalFeedback(OmniaCoreService ocs)
					: base(ocs, 0, 0, 0)
				{
					greenPeriod = new GreenPeriod(this);
				}

        #region Override Base Methods

        protected override void	OnStart()
				{
					try
					{
						// The key path is built from the service name and TaskName, so renaming
						// TaskName changes where these settings are read. A stored value of 0
						// disables the flag, and a missing key counts as 1.
						this.bStopFeedback = (int)OmniaRegistry.Instance.GetKey(father.ServiceName + "\\" + TaskName, "stop feedback", 1) != 0;
						this.bSaveMessages = (int)OmniaRegistry.Instance.GetKey(father.ServiceName + "\\" + TaskName, "save messages", 1) != 0;
					}
					catch (Exception ex)
					{
						// On a registry error both flags keep their previous values, which are
						// true on first start.
						Error("Error loading registry keys: " + ex.Message);
					}

					// Detectors are loaded before IPC starts, so the table is in place before any
					// detector message can arrive.
					LoadDetectors();

					ipc = new IPCLib.CIPC(2048);
					ipc.EnableTraceSuFile(OmniaService.GetWorkingFolder() + strTraceFile);
					ipc.strInitFile = OmniaService.GetWorkingFolder() + "SGMtcp.ini";
					int iRet = ipc.Init_SPX("SGM");
					

					// An init failure is only logged: ipc stays assigned and Work will still call
					// into it.
					if (iRet != 0)
						Error(ipc.GetError_SPX(), null);
				}


				/// <summary>
				/// Writer loop run on threadSave. Each pass takes at most one raw message and one
				/// picture FIFO, turns them into rows, then flushes the bulk tables when the period
				/// has elapsed. After bRunning goes false it keeps going while the last pass
				/// dequeued something, so it ends on the first pass that finds both lists empty.
				/// </summary>
				void Save()
				{
					DateTime	tLastSave = DateTime.Now;
					// Column order in these schemas must match the r[0..] index assignments in
					// SaveSignalFeedback, SaveDetectorActivity and SaveIOActivity.
					DataTable	dtSignal = OmniaDatabase.MakeDataTable("TM_SignalGroupStatus(int SignalGroupID, DateTime StatusTime, int SignalGroupColorID)");
					DataTable	dtDetector = OmniaDatabase.MakeDataTable("TM_DetectorRecords(int DetectorID, DateTime RecordTime, bool Calling)");
					DataTable	dtIO = OmniaDatabase.MakeDataTable("TM_IOActivity(int ControllerID, tinyint IOType, int ProgressID, datetime Timestamp, bool Active)");

					byte[] msg = null;
					OmniaMsgSignalDectPicture omniamsg = null;
					while (bRunning || (msg != null || omniamsg != null))
					{
						#region To save DB process
						msg = null;
						lock (m_listMsgToSave)
						{
							// Caps the backlog: above 10000 pending raw messages the whole list is
							// discarded at once, so memory stays bounded when the database can't
							// keep up.
							if (m_listMsgToSave.Count > 10000)
							{
								m_listMsgToSave.Clear();
								Error("Too many feedback data waiting to be saved. Cleared!");
							}
							if (m_listMsgToSave.Count > 0)
							{
								// Removing from index 0 keeps arrival order, which
								// SaveSignalFeedback and SaveDetectorActivity rely on when they
								// compare against the last stored change time.
								msg = m_listMsgToSave[0];
								m_listMsgToSave.RemoveAt(0);
							}
						}

						if (msg != null)
						{
							switch (msg[0])
							{
								// Class 2 also updates GreenPeriod before saving. Class 11 never
								// reaches this list, because ManageTlcMessage enqueues only 2 and
								// 3.
								case 2: greenPeriod.RecvSignalFeedback(msg); SaveSignalFeedback(dtSignal, msg); break;		// signal feedback.
								case 3: SaveDetectorActivity(dtDetector, msg); break;		// detector feedback
								default: Warning("Save feedback, unexpected msg " + msg[0]); break;
							}
						}

						omniamsg = null;
						lock (m_listOmniaIpToSave)
						{
							if (m_listOmniaIpToSave.Count > 0)
							{
								omniamsg = m_listOmniaIpToSave[0];
								m_listOmniaIpToSave.RemoveAt(0);
							}
						}
						if (omniamsg != null)
						{
							SaveIOActivity(dtIO, omniamsg);
						}
						#endregion

						try
						{
							// Flushes only in bulk mode (period not 0) and once the period has
							// passed; e.g. with a period of 5 and the last save at 10:00:00, the
							// first pass at or after 10:00:05 flushes.
							if (OmniaDatabase.Instance.BulkInsertPeriod != 0 && tLastSave.AddSeconds(OmniaDatabase.Instance.BulkInsertPeriod) <= DateTime.Now)
							{
								if (dtSignal.Rows.Count > 0)
								{
									// On a BulkCopy failure the rows are dropped anyway, so the
									// tables can't grow without bound. Their content goes to the
									// debug log only while the database still reports connected.
									if (OmniaDatabase.Instance.BulkCopy(dtSignal))
										dtSignal.Clear();
									else
									{
										// jump lost inserts
										if (OmniaDatabase.Instance.IsConnected())
											Debug(PrintTable(dtSignal));
										dtSignal.Clear();
									}
								}
								if (dtDetector.Rows.Count > 0)
								{
									if (OmniaDatabase.Instance.BulkCopy(dtDetector))
										dtDetector.Clear();
									else
									{
										// jump lost inserts
										if (OmniaDatabase.Instance.IsConnected())
											Debug(PrintTable(dtDetector));
										dtDetector.Clear();
									}
								}
								if (dtIO.Rows.Count > 0)
								{
									if (OmniaDatabase.Instance.BulkCopy(dtIO))
										dtIO.Clear();
									else
									{
										// jump lost inserts
										if (OmniaDatabase.Instance.IsConnected())
											Debug(PrintTable(dtIO));
										dtIO.Clear();
									}
								}
								// Reset even when every table was empty, so the next flush is one
								// full period later.
								tLastSave = DateTime.Now;
							}
							else if (bRunning && msg == null && omniamsg == null)
								Thread.Sleep(100);
						}
						catch (Exception e)
						{
							Error("Exception on bulk save, ex: " + e.Message);
						}

						// Updated on every pass, even after an exception, so only a stuck pass
						// trips Work's watchdog.
						m_tSaveKick = DateTime.Now;
					}

				}

				/// <summary>
				/// Builds one line per row of name:value pairs written back to back with no
				/// separator. DateTime columns use an invariant format with milliseconds; other
				/// columns use ToString.
				/// </summary>
				static string PrintTable(DataTable dt)
				{
					StringBuilder strb = new StringBuilder();
					DataTableReader dtReader = dt.CreateDataReader();

					strb.Append(String.Format("Table {0}: ", dt.TableName));
					strb.Append(Environment.NewLine);

					while(dtReader.Read())
					{
						for (int n=0; n<dtReader.FieldCount; ++n)
						{
							if (dtReader.GetDataTypeName(n)=="DateTime")
							{
								strb.Append(dtReader.GetName(n).Trim() + ":" + ((DateTime)dtReader.GetValue(n)).ToString("yyyyMMdd HH:mm:ss.fff", CultureInfo.InvariantCulture).Trim());
							}
							else
							{
								strb.Append(dtReader.GetName(n).Trim() + ":" + dtReader.GetValue(n).ToString().Trim());
							}
						}
						strb.Append(Environment.NewLine);
					}

					dtReader.Close();

					return strb.ToString();
				}


        /// <summary>
        /// On each call it runs the IPC processing step, drains every available IPC message, then
        /// drains the inbox, and finally checks the helper threads. ipc must already exist, so
        /// OnStart has to run before this.
        /// </summary>
        public override void	Work()
				{
					int		vLen, readCnt;
					byte[]	vRec;	// data received from TCP socket
					OmniaMsgHeader	omniamsg;

					ipc.Gestore_SPX();

					// from signals:
					while (bRunning && (readCnt = ipc.ReceiveData(out vRec, "anysender")) > 0)
					{
						++iMsgCounter;
						if (iMsgCounter == Int32.MaxValue)
							iMsgCounter = 0;

						// Byte 0 selects the handler: 1 is a client request; 2, 3 and 7 go to
						// ManageTlcMessage; 6 is ignored; anything else is logged.
						switch (vRec[0])
						{
							case 1:     ManageRequest(vRec); break;			// client request data
							case 2:
							case 3:		ManageTlcMessage(vRec); break;		// impaired signal feedback message, detector activity message
							case 7:		ManageTlcMessage(vRec); break;		// detection picture at standard interval (keep alive)
							case 6:		break;
							default:
								Warning("Unexpected message type " + vRec[0]);
								break;
						}
					}

					// The three tests are separate ifs, not else-ifs. BusPriority type 7 packets
					// go through ManageTlcMessage unchanged, and VBID requests are forwarded to
					// WCM untouched.
					while (bRunning && (omniamsg = ReadInbox()) != null)
					{
						if (omniamsg.bClass == 2 && omniamsg.bType == 4)		// signal, detector and input/output activity
						{
							RecvSignalDectPicture((OmniaMsgSignalDectPicture)omniamsg);
						}

						if (omniamsg.bClass == eOmniaServerMsgType.BusPriority && omniamsg.bType == 7)		// only output activity
						{
							OmniaMsg ev = (OmniaMsg)omniamsg;
							ManageTlcMessage(ev.PacketBytes);
						}

						if (omniamsg.bClass == OmniaMsgClasses.MSG_VBID &&  omniamsg.bType == OmniaVBidMessageTypes.MSG_VBID)		// vbid request from vra
						{
							OmniaMsgVbidToWCM vbidReq = (OmniaMsgVbidToWCM)omniamsg;
							ForwardToWCM(vbidReq.vRec);
						}
					}

					lock (m_lockCheckThreads)
					{
						if (this.m_scheduler == null)
						{
							// start CScheduleManager thread
							this.m_scheduler = new CScheduleManager(this);
							this.threadSched = new System.Threading.Thread(this.m_scheduler.Work);
							this.threadSched.Start();
							Info("Start log scheduler");
						}
						else if (this.m_scheduler.m_tLastKick.AddSeconds(60) < DateTime.Now)
						{
							this.threadSched.Abort();
							this.threadSched = null;
							this.m_scheduler = null;
							Error("Log scheduler not replying... killed!");
						}

						if (bSaveMessages)
						{
							if (threadSave == null)
							{
								// start save thread
								threadSave = new Thread(this.Save);
								threadSave.Start();
								// The heartbeat is reset at start, so a new writer gets a full 30
								// seconds before the check below can kill it.
								m_tSaveKick = DateTime.Now;
								Info("Start database writing thread");
							}
							else if (m_tSaveKick.AddSeconds(30) < DateTime.Now)
							{
								Error("Database writing thread not replying... killing him!");
								threadSave.Abort();
								threadSave = null;
								Error("Database writing thread not replying... killed!");
							}
						}
					}
				}

        /// <summary>
        /// Asks the scheduler to stop, then closes and releases IPC. The Save thread is not joined
        /// here; it ends through its own bRunning loop condition.
        /// </summary>
        protected override void	OnStop()
				{
					if (this.m_scheduler != null)
						this.m_scheduler.RequestStop();

					if (ipc != null)
					{
						ipc.Close_SPX();
						ipc = null;
					}
				}

        #endregion

				/// <summary>
				/// Receiving a signal diagram from a controller
				/// </summary>
				/// <param name="omniamsg">The received message</param>
        private void RecvSignalDectPicture(OmniaMsgSignalDectPicture omniamsg)
				{
					// diffTag is the new tag minus the last processed tag. A value from 2 to 99
					// means tags in between are missing, so the message may wait in the
					// controller's queue for up to SignalDiagramMaxWait seconds. Example with last
					// tag 10: tag 11 gives 1 and is processed; tag 14 gives 4 and is queued; tag 5
					// gives −5.
					CController	contr = OmniaDatabase.Instance.GetController(omniamsg.idSender);
					if (contr == null)
					{
						Warning("Signal feedback from unknown controller " + omniamsg.idSender.ToString());
						return;
					}

					int diffTag = omniamsg.iIncrementalTag - contr.iLastTag;
					bool bOldRecord = (1 < diffTag && diffTag < 100);
					// && binds tighter than ||: the message goes straight on when it leaves no
					// gap, or when the queue is empty and the last processed message is older than
					// the wait limit.
					if (!bOldRecord || contr.listSDMsgs.Count == 0 && contr.tLastSDMsg.AddSeconds(OmniaDatabase.Instance.SignalDiagramMaxWait) < DateTime.Now)
					{
						#region No previous in queue, process now

						// 1. check incremental tag to find old Records that arrive out of order

						if (diffTag < -100 || diffTag >= 0 || contr.listSDMsgs.Count > 0)		// no message in queue, no repetition check
						{
							contr.iLastTag = omniamsg.iIncrementalTag;
							contr.tLastSDMsg = omniamsg.timestamp;
							ProcessSignalDectPicture(omniamsg);
						}
						else
							Info("repetition rejected from controller " + omniamsg.idSender + " at " + omniamsg.timestamp.ToString("s"));
						#endregion
					}

					else
					{
						#region There are previous in queue (or we should wait)
						// 2. save new message in queue to let a chance at missing message to be received
						Info("feedback in wrong order from controller " + omniamsg.idSender);

						bool bInserted = false;
						// Keeps the queue sorted by timestamp; a message with the same timestamp
						// as a queued one goes after it.
						for (int i = 0; !bInserted && i < contr.listSDMsgs.Count; ++i)
						{
							OmniaMsgSignalDectPicture omniamsgi = contr.listSDMsgs[i];

							if (omniamsg.timestamp < omniamsgi.timestamp)
							{
								contr.listSDMsgs.Insert(i, omniamsg);
								bInserted = true;
							}
						}
						if (!bInserted)
							contr.listSDMsgs.Add(omniamsg);
						#endregion
					}

					// 3. check queue
					while (contr.listSDMsgs.Count > 0)
					{
						// Drains the queue head while it leaves no tag gap or has waited past
						// SignalDiagramMaxWait. It stops at the first entry that must still wait,
						// and later arrivals run this loop again.
						OmniaMsgSignalDectPicture omtofix = contr.listSDMsgs[0];	// the first predecessor

						diffTag = omtofix.iIncrementalTag - contr.iLastTag;
						bOldRecord = (1 < diffTag && diffTag < 100);
						if (!bOldRecord || omtofix.timestamp <= DateTime.Now.AddSeconds( -OmniaDatabase.Instance.SignalDiagramMaxWait))
						{
							contr.listSDMsgs.RemoveAt(0);	// delete old messages that arrive out of order after max wait time

							// The last tag only moves for a forward step or a restart jump, so
							// releasing an older queued tag doesn't lower it.
							if (diffTag < -100 || diffTag > 0)		//	no repetition check
								contr.iLastTag = omtofix.iIncrementalTag;
							contr.tLastSDMsg = omtofix.timestamp;
							ProcessSignalDectPicture(omtofix);
						}
						else
							break;			// find a remained outoforder feedback, and we've to wait!
					}
				}

				/// <summary>
				/// Splits one picture into up to three synthetic messages: class 3 detectors, class
				/// 11 I/O and class 2 signals. Each uses the shared header layout and goes to
				/// ManageTlcMessage. A part is built only when its count is non-zero and its masks
				/// hold enough bytes.
				/// </summary>
				private void ProcessSignalDectPicture(OmniaMsgSignalDectPicture omniamsg)
				{
					if (omniamsg.bSensors != 0 && FitsMask(omniamsg.vDectMask, omniamsg.bSensors))
					{
						// convert into detector msg
						byte[] vMsg = new byte[100];
						vMsg[0] = 3;
						// Bits are rounded up to whole bytes; e.g. 12 sensors give (12+7)/8 = 2
						// mask bytes and a length of 23+2 = 25.
						byte bMaskLen = (byte)((omniamsg.bSensors + 7) / 8);
						vMsg[7] = (byte)(23 + bMaskLen);
						// Only hundredths of a second are stored: 457 ms gives 45, which readers
						// turn back into 450 ms. A value of 0 adds nothing.
						vMsg[8] = (byte)(omniamsg.timestamp.Millisecond / 10);
						OmniaMsgHeader.PutTimestamp(vMsg, 12, omniamsg.timestamp);
						OmniaMsgHeader.IntToByteArray(vMsg, 18, omniamsg.idSender);

						// SaveDetectorActivity reads the id at 18 as the controller and, with no
						// unit block after it, looks these bits up with detection unit 0.
						vMsg[22] = bMaskLen;						// detector section (more MSBs then LSBs)
						for (int n = 0; n < bMaskLen; ++n)
							vMsg[23 + n] = omniamsg.vDectMask[n];

						ManageTlcMessage(vMsg);		// feedback managing
					}

					if ((omniamsg.bInputs != 0 || omniamsg.bOutputs != 0) && FitsMask(omniamsg.vInputMask, omniamsg.bInputs) && FitsMask(omniamsg.vOutputMask, omniamsg.bOutputs))
					{
						// convert into i/o activity message
						byte[] vMsg = new byte[100];
						vMsg[0] = 11;							// "i/o activity"
						vMsg[8] = (byte)(omniamsg.timestamp.Millisecond / 10);
						OmniaMsgHeader.PutTimestamp(vMsg, 12, omniamsg.timestamp);
						OmniaMsgHeader.IntToByteArray(vMsg, 18, omniamsg.idSender);

						// Layout from byte 22: input mask length, input bytes, output mask length,
						// output bytes. Byte 7 gets the end position, e.g. 10 inputs and 3 outputs
						// give 22+1+2+1+1 = 27.
						int bMaskLen = (omniamsg.bInputs + 7) / 8;
						int iBufPos = 22;
						vMsg[iBufPos++] = (byte)bMaskLen;						// detector section (more MSBs then LSBs)
						for (int n = 0; n < bMaskLen; ++n)
							vMsg[iBufPos++] = omniamsg.vInputMask[n];
						
						bMaskLen = (omniamsg.bOutputs + 7) / 8;
						vMsg[iBufPos++] = (byte)bMaskLen;						// detector section (more MSBs then LSBs)
						for (int n = 0; n < bMaskLen; ++n)
							vMsg[iBufPos++] = omniamsg.vOutputMask[n];

						vMsg[7] = (byte)iBufPos;

						// The picture itself, not these bytes, is queued for SaveIOActivity, and
						// only when ManageTlcMessage accepted the message.
						if (ManageTlcMessage(vMsg))		// feedback managing
						{
							lock (m_listOmniaIpToSave)
							{
								m_listOmniaIpToSave.Add(omniamsg);
							}
						}
					}

					// header (22) + groups count and offset (2) + counters and stage (8) must fit in the message buffer
					if (omniamsg.bGroups != 0 && (omniamsg.vGroupCol == null || omniamsg.vGroupCol.Length < omniamsg.bGroups || 32 + omniamsg.bGroups > 100))
						Warning("Signal picture from controller " + omniamsg.idSender + " with unexpected groups count " + omniamsg.bGroups);
					else if (omniamsg.bGroups != 0)
					{
						// convert into signal feedback msg
						byte[] vMsg = new byte[100];
						vMsg[0] = 2;							// signal
						vMsg[8] = (byte)(omniamsg.timestamp.Millisecond / 10);
						OmniaMsgHeader.PutTimestamp(vMsg, 12, omniamsg.timestamp);
						OmniaMsgHeader.IntToByteArray(vMsg, 18, omniamsg.idSender);

						int iBufPos = 22;
						vMsg[iBufPos++] = omniamsg.bGroups;			// groups count
						// SaveSignalFeedback turns this 1-based offset into position 0.
						vMsg[iBufPos++] = 1;            // offset group number. always 1

						int i;

						for (i = 0; i < omniamsg.bGroups; i++)				// groups colors
							vMsg[iBufPos++] = omniamsg.vGroupCol[i];

						// After the colours come cycle, base counter, work counter, four zero
						// bytes and stage. SaveSignalFeedback reads the stage 7 bytes past the
						// colours, and byte 7 ends up as 32 plus the group count.
						vMsg[iBufPos++] = 0;					// total cycle is not valuable: in pegasus logs is always 0
						vMsg[iBufPos++] = omniamsg.bBaseCnt;
						vMsg[iBufPos++] = omniamsg.bWorkCnt;
						vMsg[iBufPos++] = 0;
						vMsg[iBufPos++] = 0;
						vMsg[iBufPos++] = 0;
						vMsg[iBufPos++] = 0;
						vMsg[iBufPos++] = omniamsg.bStage;		// stage (zero if no stage active)

						vMsg[7] = (byte)iBufPos;

						ManageTlcMessage(vMsg);		// feedback managing
					}
				}

				#region Loading and searching process detector activity

				// true if the mask holds at least nBits bits
				private static bool FitsMask(byte[] vMask, int nBits)
				{
					// A null mask counts as 0 bytes, so it fits only 0 bits; e.g. 9 bits need
					// (9+7)/8 = 2 bytes.
					return (nBits + 7) / 8 <= (vMask == null ? 0 : vMask.Length);
				}

				/// <summary>
				/// The query's ORDER BY matches FindDetector's comparison order. Null controller,
				/// unit or progress values keep the CDet field defaults, while the detector id must
				/// not be null. On an empty result or an error the previous table is kept.
				/// </summary>
				private void LoadDetectors()
				{
					try
					{
						DateTime	tNow = DateTime.Now;

						// load configurations data
						DataTable dt =OmniaDatabase.Instance.Select("select ControllerID, DetectionUnitID, ProgressID, DetectorID from detectors order by ControllerID, DetectionUnitID, ProgressID");
						if (dt == null || dt.Rows.Count == 0)
							return;

						int i, max = dt.Rows.Count;
						_vDet = new CDet[max];
						for (i = 0; i < max; ++i)
						{
							_vDet[i] = new CDet();
							if(dt.Rows[i][0] != System.DBNull.Value)
								_vDet[i].idContr = (int)dt.Rows[i][0];
							if (dt.Rows[i][1] != System.DBNull.Value)
								_vDet[i].idDetUnit = (int)dt.Rows[i][1];
							if (dt.Rows[i][2] != System.DBNull.Value)
								_vDet[i].idProgress = (int)dt.Rows[i][2];
							_vDet[i].idDet = (int)dt.Rows[i][3];
							_vDet[i].bActive = false;
							_vDet[i].tChange = tNow;
						}
					}
					catch (Exception e)
					{
						Error("Error loading detector list: " + e.ToString());
					}
				}

				// Finds a detector with given controller index, detection unit and progress number.
				// pos is the initial search position. if detector found, pos contains its position
				private CDet FindDetector(int contr, int du, int pid, ref int pos)
				{
					if (_vDet == null)
						return null;

					// Fast path for callers that scan progress numbers upward: it first tries the
					// entry after pos. If the next entry belongs to another unit while the
					// previous one is the same unit with a lower progress, the progress can't be
					// in the table. pos is then restored and null returned without a search.
					// Example: entries (5,0,1), (5,0,2), (6,…) with pos 1; looking up progress 3
					// returns null and leaves pos at 1.
					if (pos >= 0 && pos < _vDet.Length - 1)
					{
						++pos;
						if (_vDet[pos].idContr == contr && _vDet[pos].idDetUnit == du)
						{
							if (_vDet[pos].idProgress == pid)
								return _vDet[pos];
						}
						else if (_vDet[pos - 1].idContr == contr && _vDet[pos - 1].idDetUnit == du && _vDet[pos - 1].idProgress < pid)
						{
							--pos;
							return null;
						}
					}

					// Binary search in vDet: controller index must be [contr, du, pid]
					int b = 0, e = _vDet.Length;
					while (b != e)
					{
						int c = (b + e) / 2;
						if (_vDet[c].idContr == contr)
						{
							if (_vDet[c].idDetUnit == du)
							{
								if (_vDet[c].idProgress == pid)
								{
									pos = c;
									return _vDet[c];
								}
								else if (_vDet[c].idProgress < pid)
									b = c + 1;
								else
									e = c;
							}
							else if (_vDet[c].idDetUnit < du)
								b = c + 1;
							else
								e = c;
						}
						else if (_vDet[c].idContr < contr)
							b = c + 1;
						else
							e = c;
					}
					return null;
				}

				private bool ManageTlcMessage(byte[] vRec)
				{
					// Returns false when no controllers are loaded, when the controller is
					// unknown, or when the timestamp is rejected; otherwise true.
					// ProcessSignalDectPicture uses the result to decide whether to queue I/O for
					// saving.
					if (!OmniaDatabase.Instance.HasControllers)
						return false;

					CController	contr;
					int			contrID;

					contrID = OmniaMsgHeader.ByteArrayToInt(vRec, 18);
					contr = OmniaDatabase.Instance.GetController(contrID);
					if (contr == null)
					{
						Warning("Msg received from unknown controller " + contrID);
						return false;
					}

					// Only classes 2, 3 and 11 are timestamp-checked. Other classes, such as
					// keep-alive pictures and BusPriority packets, skip the checks but still reach
					// the clients below.
					if (vRec[0] == 2 || vRec[0] == 3 || vRec[0] == 11)	// update last activity time (manually routed msgs doesnt count)
					{
						DateTime tLastAct = OmniaMsgHeader.GetTimestamp(vRec, 12);
						int iFraction = vRec[8];
						// A fraction of 1–99 adds 10–990 ms to the whole-second-or-coarser
						// timestamp.
						if (0 < iFraction && iFraction < 100)
							tLastAct = tLastAct.AddMilliseconds(iFraction * 10);

						// check correctess of timestamp
						if (tLastAct > DateTime.Now.AddHours(1))
						{
							Warning("Msg from controller " + contrID + " rejected because timestamped too far away: " + tLastAct.ToString("s", CultureInfo.InvariantCulture));
							return false;
						}

						// check correct chronological order
						if (tLastAct < contr.picture.m_tLastTimestamp)
						{
							Warning("Msg from controller " + contrID + " rejected for wrong chronological order. Last " + contr.picture.m_tLastTimestamp.ToString("s", CultureInfo.InvariantCulture) + ", new " + tLastAct.ToString("s", CultureInfo.InvariantCulture));
							return false;
						}

						// Store the timestamp to check for next messages chronological order
						contr.picture.m_tLastTimestamp = tLastAct;
						contr.picture.m_tLastFeedback = DateTime.Now;

						#region Save into DB
						// Classes 2 and 3 go to Save's queue; class 11 is stored through
						// m_listOmniaIpToSave instead.
						if (vRec[0] == 2 || vRec[0] == 3)
						{
							if (bSaveMessages)
							{
                              lock (m_listMsgToSave)
                              {
                                  m_listMsgToSave.Add(vRec);
                              }
							}

							// forward to any other connected station that requests diagram graphic (LightSpy)
							if (contr.bToLightSpy)
							{
								// Sends to every connection in state 1 except WCM, OCF and UCM,
								// using byte 7 as the length.
								for (int n = 0; n < this.ipc.ConnectionCount; ++n)
								{
									CConnectionInfo conn = this.ipc.Info_SPX(n);
									if (conn.state == 1)
									{ 
										switch (conn.name)			// don't forward to
										{
											case strConnTo:			// Wcm
											case "OCF":					// OmniaConfigurator
											case "UCM":					// UrbanCockpitManager
												break;
											default:
												int snd = ipc.SendData(vRec, vRec[7], conn.name);
												if (GreenPeriod.IsEnabledLogContr(contr.id))
													GreenPeriod.LogContr(contr.id, "Forward msg " + vRec[0] + " @" + tLastAct.ToString("H:mm:ss.fff") + " to " + conn.name + " -> " + snd);
												break;
										}
									}
								}
							}
						} 
						#endregion
					}

					// send to all clients, if any
					DateTime	tTimeout;
					COnLineClient client;
					int			iPos;

					// Clients silent for more than 60 seconds are dropped. Every other client gets
					// its own copy through WCM, with its IP written into bytes 1–4 and its port
					// into 5–6 before each send. Save reads only byte 0 and bytes 7 onward, so
					// these writes don't change saved data.
					tTimeout = DateTime.Now.AddSeconds(-60);
					iPos = 0;
					while ((client = contr.picture.GetNextOnLineClient(ref iPos)) != null)
					{
						if (client.m_tLastReq < tTimeout)		// SGC timed out
						{
							Info("Client timed out on controller " + contrID);
							contr.picture.RemoveClient(client);
						}
						else
						{
							vRec[1] = client.m_vbIpAddr[0];
							vRec[2] = client.m_vbIpAddr[1];
							vRec[3] = client.m_vbIpAddr[2];
							vRec[4] = client.m_vbIpAddr[3];
							OmniaMsgHeader.ShortToByteArray(vRec, 5, (short)client.m_iTcpPort);
							int snd = ipc.SendData(vRec, vRec[7], strConnTo);
							if (snd < 0)
								Error("Error sending msg to " + strConnTo);
						}
					}

					// A stop is sent only for data classes, and at most once every 10 seconds per
					// controller, through m_tLastCommand.
					if (bStopFeedback &&  contr.picture.nClients == 0 && (vRec[0] == 2 || vRec[0] == 3 || vRec[0] == 11))
					{
						if (contr.picture.m_tLastCommand.AddSeconds(10) <= DateTime.Now)			// avoid multiple request
						{
							contr.picture.m_tLastCommand = DateTime.Now;
							SendTlcCommand(contr, false);		// stop diagram if no clients are connected
							OmniaDatabase.Instance.ExecSQL("exec UpdateRecordingSessionEndTime " + contr.id, true);
						}
					}

					return true;
				}

				/// <summary>
				/// Runs on the Save thread. A message more than 100 ms older than the last stored
				/// change is dropped; one within that margin is moved 10 ms after it, so stored
				/// times strictly increase. Example with the last change at .500: a message at .450
				/// becomes .510, one at .350 is dropped.
				/// </summary>
				private void SaveSignalFeedback(DataTable dtSignal, byte[] vMsg)
				{
					try
					{
						int contrId = OmniaMsgHeader.ByteArrayToInt(vMsg, 18);
						CController contr = OmniaDatabase.Instance.GetController(contrId);

						if (contr == null)
							return;

						DateTime tUpdate = OmniaMsgHeader.GetTimestamp(vMsg, 12);
						int iFraction = vMsg[8];
						if (0 < iFraction && iFraction < 100)
							tUpdate = tUpdate.AddMilliseconds(iFraction * 10);

						if (tUpdate.AddMilliseconds(100) < contr.picture.m_tAnySignalChange)
						{
							Error("Attempt to save signal feedback out of chronological order, contr " + contr.id + " " + contr.picture.m_tAnySignalChange.ToString("s") + " then " + tUpdate.ToString("s"));
							return;
						}
						if (tUpdate <= contr.picture.m_tAnySignalChange)
							tUpdate = contr.picture.m_tAnySignalChange.AddMilliseconds(10);

						string strUpdate = CastSQL.ToSQL(tUpdate);
						int iGroupsCnt = vMsg[22];
						// Turns the 1-based offset into a position; 0 stays 0.
						int iGrpOffset = vMsg[23];			// all signal groups contain atleast one head turned on, so must be > 0
						if (iGrpOffset > 0)
							--iGrpOffset;

						// refresh already known signal group
						contr.picture.CheckNSignals(iGrpOffset + iGroupsCnt);   // update controllerPicture.m_iGrpSignalID[] with signals in the controller db table

						// When no group has been written for SignalWritePeriodPerController
						// seconds, the first group with a known id is written even if unchanged.
						// Any write clears the flag.
						bool bForceSave = contr.picture.m_tAnySignalChange.AddSeconds(OmniaDatabase.Instance.SignalWritePeriodPerController) <= tUpdate;
						string commandInsert;
						for (int i = 0; i < iGroupsCnt; ++i)
						{
							int iTmpGrpPos = iGrpOffset + i;
							int iTmpGrpID = contr.picture.GetSignalGroupID(iTmpGrpPos);
							if (iTmpGrpID > 0)
							{
								// Otherwise a group is written when its colour changed or its own
								// last write is at least SignalDiagramWritePeriod seconds old.
								// Groups with id 0 or less are skipped.
								if ((vMsg[24 + i] != contr.picture.GetGroupStatus(iTmpGrpPos) || contr.picture.m_tChange[iTmpGrpPos].AddSeconds(OmniaDatabase.Instance.SignalDiagramWritePeriod) <= tUpdate) || bForceSave)
								{
									bForceSave = false;
									contr.picture.m_tChange[iTmpGrpPos] = tUpdate;
									contr.picture.m_tAnySignalChange = tUpdate;
									// A period of 0 means direct inserts; otherwise rows wait in
									// dtSignal until Save flushes them.
									if (OmniaDatabase.Instance.BulkInsertPeriod == 0)
									{
										commandInsert = "insert into TM_SignalGroupStatus (SignalGroupID, StatusTime, SignalGroupColorID) values(" + iTmpGrpID + ", " + strUpdate + ", " + vMsg[24 + i] + ")";
										OmniaDatabase.Instance.ExecSQL(commandInsert, true);
									}
									else
									{
										DataRow r = dtSignal.NewRow();
										r[0] = iTmpGrpID;
										r[1] = tUpdate;
										r[2] = vMsg[24 + i];
										dtSignal.Rows.Add(r);
									}

								}
							}
						}

						// Stored after the loop, so the GetGroupStatus comparisons above still see
						// the previous colours.
						contr.picture.StoreGroupStatus(vMsg, 24, iGrpOffset, iGroupsCnt);	// for ordinal log messages
						// Store total cycle and stages update
						if (contr.picture.m_tLastCounter != tUpdate)
						{
							int iBufPos = iGroupsCnt + 24;
							int recLen = vMsg[7];
							// Counters need 3 bytes after the colours, and the stage needs 8. A
							// cycle row is written when the base counter drops, when CheckWorkCnt
							// reports a change, or when the stage changes. It always uses a direct
							// insert, and zero counters that were already zero are stored as NULL.
							if (recLen >= iBufPos + 3)		// enough room for counters
							{
								byte cycleTime = vMsg[iBufPos];
								byte baseCounter = vMsg[iBufPos + 1];
								byte workCounter = vMsg[iBufPos + 2];
								int iStage = 0;
								if (recLen >= iBufPos + 3 + 1 + 4)
									iStage = vMsg[iBufPos + 3 + 4];

								/**
								 * Attingere solo se è cambiato il contatore ... altrimenti inserisco record superflui!
								 */
								if ((baseCounter < contr.picture.m_iLastBaseCounter) || contr.picture.CheckWorkCnt(workCounter, tUpdate) || (iStage != contr.picture.m_iLastStage))
								{
									contr.picture.m_iLastStage = iStage;
									string strBaseCounter = baseCounter == 0 && contr.picture.m_iLastBaseCounter == 0 ? "NULL" : baseCounter.ToString();
									string strWorkCounter = workCounter == 0 && contr.picture.m_iLastWorkCounter == 0 ? "NULL" : workCounter.ToString();
									commandInsert = "INSERT INTO D_ControllerCycles (ControllerID, StatusTime, CycleLen, BaseCounter, WorkCounter, Stage) VALUES(" + contrId + ", " + strUpdate + ", " + cycleTime + ", " + strBaseCounter + ", " + strWorkCounter + ", " + iStage + ")";
									OmniaDatabase.Instance.ExecSQL(commandInsert, true);
								}
								contr.picture.m_iLastBaseCounter = baseCounter;
								contr.picture.m_iLastWorkCounter = workCounter;
								contr.picture.m_tLastCounter = tUpdate;
							}
						}
					}
					catch (Exception ex)
					{
						Warning("SaveSignalFeedback() exception: " + ex.ToString());
					}
				}

				/// <summary>
				/// Walks blocks from byte 18: a 4-byte id, a 1-byte mask length and the mask. The
				/// first non-zero id is the controller and later ids are detection units. Bit i,
				/// lowest bit first, is progress i+1; e.g. a mask byte of 0x05 means progress 1 and
				/// 3 are calling.
				/// </summary>
				private void SaveDetectorActivity(DataTable dtDetector, byte[] vMsg)
				{
					string command = "";
					try
					{
						DateTime tUpdate = OmniaMsgHeader.GetTimestamp(vMsg, 12);
						int iFraction = vMsg[8];
						if (0 < iFraction && iFraction < 100)
							tUpdate = tUpdate.AddMilliseconds(iFraction * 10);

						string strUpdate = CastSQL.ToSQL(tUpdate);

						try
						{

							CDet det;
							int iDetPos = -1;
							int contr = 0, du = 0;
							int iBufPos = 18;
							// Byte 7 is capped at the array size, so a wrong length can't index
							// past the buffer.
							int msgLen = Math.Min((int)vMsg[7], vMsg.Length);
							while (iBufPos + 4 < msgLen)
							{
								if (contr == 0)
									contr = OmniaMsgHeader.ByteArrayToInt(vMsg, iBufPos);
								else
									du = OmniaMsgHeader.ByteArrayToInt(vMsg, iBufPos);
								byte bMaskLen = vMsg[iBufPos + 4];
								int iMaskPos = iBufPos + 5;
								// Stops when a mask would run past the message end.
								if (iMaskPos + bMaskLen > msgLen)
									break;
								for (int i = 0; i < bMaskLen * 8; ++i)					// for every detector in the message
								{
									bool bAct = (vMsg[iMaskPos + i / 8] >> (i % 8) & 0x01) != 0;
									det = FindDetector(contr, du, i + 1, ref iDetPos);
									if (det != null)			// not be declared in DB
									{
										// A record is written on a state change with a later time,
										// or when the detector's last record is at least
										// SignalDiagramWritePeriod seconds old.
										if ((det.bActive != bAct && tUpdate > det.tChange) || tUpdate >= det.tChange.AddSeconds(OmniaDatabase.Instance.SignalDiagramWritePeriod))		// add record to table if different from last
										{
											if (OmniaDatabase.Instance.BulkInsertPeriod == 0)
											{
												command = "insert into TM_DetectorRecords (DetectorID, RecordTime, Calling) values (" + det.idDet + ", " + strUpdate + ", " + (bAct ? "1" : "0") + ")";
												OmniaDatabase.Instance.ExecSQL(command, true);
											}
											else
											{
												DataRow r = dtDetector.NewRow();
												r[0] = det.idDet;
												r[1] = tUpdate;
												r[2] = bAct;
												dtDetector.Rows.Add(r);
											}

											det.bActive = bAct;
											det.tChange = tUpdate;
										}
									}
								}

								// Each block advances by its header plus two masks of the same
								// length.
								iBufPos += 5 + bMaskLen * 2;						// jump detectors masks
							}
						}
						catch (Exception e)
						{
							Error("Error saving det. activity: " + command);
							Info(e.ToString());
						}
					}
					catch (Exception e)
					{
						Warning("Saving det. activity: " + e.ToString());
					}
				}

				/// <summary>
				/// Stores one row per input (IOType 1) or output (IOType 0) whose state changed or
				/// whose last record is at least SignalDiagramWritePeriod seconds old. It uses the
				/// picture's full timestamp. The masks were checked by FitsMask before the picture
				/// was queued.
				/// </summary>
				private void SaveIOActivity(DataTable dtIO, OmniaMsgSignalDectPicture omniamsg)
				{
					string command = "";
					try
					{
						string strUpdate = CastSQL.ToSQL(omniamsg.timestamp);
						int contrId = omniamsg.idSender;

						CController contrClass = OmniaDatabase.Instance.GetController(contrId);
						if (contrClass == null)
							return;

						// inputs
						if (omniamsg.bInputs > 0)
						{
							// A state array smaller than the reported count is replaced, which
							// discards the earlier per-entry states.
							if (contrClass.picture.m_vInput == null || contrClass.picture.m_vInput.Length < omniamsg.bInputs)
							{
								contrClass.picture.m_vInput = new CIOActivity[omniamsg.bInputs];
                                for (int i = 0; i < contrClass.picture.m_vInput.Length; ++i)
                                    contrClass.picture.m_vInput[i] = new CIOActivity();
                            }
							for (int i = 0; i < omniamsg.bInputs; ++i)					// for every input in the message
							{
								CIOActivity act = contrClass.picture.m_vInput[i];
								bool bAct = (omniamsg.vInputMask[i / 8] >> (i % 8) & 0x01) != 0;
								if ((act.bActive != bAct && omniamsg.timestamp > act.tChange) || (act.tChange.AddSeconds(OmniaDatabase.Instance.SignalDiagramWritePeriod) <= omniamsg.timestamp))		// add record to table if different from last
								{
									if (OmniaDatabase.Instance.BulkInsertPeriod == 0)
									{
										command = "insert into TM_IOActivity (ControllerID, IOType, ProgressID, [Timestamp], Active) values (" + contrId + ", 1, " + (i + 1) + ", " + strUpdate + ", " + (bAct ? "1" : "0") + ")";
										OmniaDatabase.Instance.ExecSQL(command, true);
									}
									else
									{
										DataRow r = dtIO.NewRow();
										r[0] = contrId;
										r[1] = 1;	// INPUT
										r[2] = i + 1;
										r[3] = omniamsg.timestamp;
										r[4] = bAct;
										dtIO.Rows.Add(r);
									}
									act.bActive = bAct;
									act.tChange = omniamsg.timestamp;
								}
							}
						}

						// outputs
						if (omniamsg.bOutputs > 0)
						{
							if (contrClass.picture.m_vOutput == null || contrClass.picture.m_vOutput.Length < omniamsg.bOutputs)
							{
								contrClass.picture.m_vOutput = new CIOActivity[omniamsg.bOutputs];
								for (int i = 0; i < contrClass.picture.m_vOutput.Length; ++i)
									contrClass.picture.m_vOutput[i] = new CIOActivity();
							}
							for (int i = 0; i < omniamsg.bOutputs; ++i)					// for every output in the message
							{
								CIOActivity act = contrClass.picture.m_vOutput[i];
								bool bAct = (omniamsg.vOutputMask[i / 8] >> (i % 8) & 0x01) != 0;
								if ((act.bActive != bAct && omniamsg.timestamp > act.tChange) || omniamsg.timestamp >= act.tChange.AddSeconds(OmniaDatabase.Instance.SignalDiagramWritePeriod))		// add record to table if different from last
								{
									if (OmniaDatabase.Instance.BulkInsertPeriod == 0)
									{
										command = "insert into TM_IOActivity (ControllerID, IOType, ProgressID, [Timestamp], Active) values (" + contrId + ", 0, " + (i + 1) + ", " + strUpdate + ", " + (bAct ? "1" : "0") + ")";
										OmniaDatabase.Instance.ExecSQL(command, true);
									}
									else
									{
										DataRow r = dtIO.NewRow();
										r[0] = contrId;
										r[1] = 0; // OUTPUT
										r[2] = i + 1;
										r[3] = omniamsg.timestamp;
										r[4] = bAct;
										dtIO.Rows.Add(r);
									}
									act.bActive = bAct;
									act.tChange = omniamsg.timestamp;
								}
							}
						}

					}
					catch (Exception e)
					{
						Error("Error saving i/o activity: " + command);
						Info(e.ToString());
					}
				}

				#endregion

				#region Processing Incoming Controller Requests

				/// <summary>
				/// Request layout: client address and port in bytes 1–6, then from 18 service,
				/// start flag, 4-byte controller id and period, then 6 skipped bytes. The optional
				/// config starts at 31 and is read only when the record has at least 35 bytes.
				/// Input and output id lists are read only when their count is 1–254 and they fit
				/// in the record.
				/// </summary>
				private void ManageRequest(byte[] vRec)
				{
					int iRecLen = Math.Min((int)vRec[7], vRec.Length);
					ushort iTcpPort = (ushort)OmniaMsgHeader.ByteArrayToShort(vRec, 5);
					COnLineClient client = new COnLineClient(vRec, 1, iTcpPort);
					int iBufPos = 18;
					// get request parameters
					int iReqService = vRec[iBufPos++];
					bool bReqStart = vRec[iBufPos++] != 0;
                    int reqController = OmniaMsgHeader.ByteArrayToInt(vRec, iBufPos);
					iBufPos += 4;
					byte bReqPeriod = vRec[iBufPos++];
					iBufPos += 6;		// one real, one myself, four spares bytes, skip and go on

					if (iRecLen >= iBufPos + 4)
					{
						client.conf.signals = vRec[iBufPos++] != 0;
						client.conf.detectors = vRec[iBufPos++] != 0;
						int iInputLen = vRec[iBufPos++];
						client.conf.input = iInputLen != 0;
						int iOutputLen = vRec[iBufPos++];
						client.conf.output = iOutputLen != 0;

						if (0 < iInputLen && iInputLen < 255 && iRecLen >= iBufPos + iInputLen)
						{
							client.conf.vInput = new short[iInputLen];
							for (int i = 0; i < iInputLen; ++i)
								client.conf.vInput[i] = vRec[iBufPos++];
						}

						if (0 < iOutputLen && iOutputLen < 255 && iRecLen >= iBufPos + iOutputLen)
						{
							client.conf.vOutput = new short[iOutputLen];
							for (int i = 0; i < iOutputLen; ++i)
								client.conf.vOutput[i] = vRec[iBufPos++];
						}
					}

					Debug("new msg 1 service " + iReqService + " controller " + reqController);

					// Only services 1 and 3 are handled. A stop from a client that isn't
					// registered changes nothing.
					if (iReqService == 1 || iReqService == 3)
					{
						CController contr = OmniaDatabase.Instance.GetController(reqController);

						if (contr == null)
						{
							Warning("Data request for unknown controller " + reqController);
							return;
						}

						COnLineClient cli = contr.picture.FindClient(client);

						if (cli != null)
						{
							if (bReqStart)
							{
								// update last request time
								cli.m_tLastReq = DateTime.Now;

								// send command to start feedback if none received recently or the configuration changed
								if (contr.picture.m_tLastFeedback < DateTime.Now.AddSeconds(-60) || !cli.conf.Equals(client.conf))
									SendTlcCommand(contr, true);
							}
							else
							{
								contr.picture.RemoveClient(cli);
								if (bStopFeedback && contr.picture.nClients == 0)
								{
									// no more clients on controller: stop feedback
									SendTlcCommand(contr, false);
									OmniaDatabase.Instance.ExecSQL("exec UpdateRecordingSessionEndTime " + contr.id, true);
								}
							}
						}
						else if (bReqStart)
						{
							// update last request time
							client.m_tLastReq = DateTime.Now;

							// The first client opens a recording session; the last one leaving
							// closes it through UpdateRecordingSessionEndTime.
							if (contr.picture.nClients == 0)
							{
								// no clients: start a new session
								OmniaDatabase.Instance.ExecSQL("exec InsertRecordingSession2 " + contr.id + ", NULL, NULL", true);
							}
							contr.picture.AddClient(client);
							// now: send command to start on TLC
							SendTlcCommand(contr, true);
						}
					}
				}

				/// <summary>
				/// Impart a request command to a TLC controller: start diagram, stop diagram (no more clients)
				/// </summary>
				/// <param name="contr">the concerning controller</param>
				/// <param name="bStart">true to start diagram, false to stop</param>
              /// <returns>always true</returns>
				public bool SendTlcCommand(CController contr, bool bStart)
				{
					//Turn on SGA Controller Real Time Data for this TLC - configurator task
					CRequestConfig reqConfig = contr.picture.GetConfUnion();
					// A 24-byte class 1 request goes to OCF with a start/stop flag and the
					// controller id. A data request built from the union of all clients' configs
					// goes to the communication service inbox, and also to taskScae for type 2000
					// controllers.
					byte[] vMsg = new byte[0x18];
					vMsg[0] = 1;					// msg class
					vMsg[7] = 0x18;				// msg len
					OmniaMsgHeader.PutTimestamp(vMsg, 12, DateTime.Now);
					vMsg[18] = 1;					// service: real time data
					vMsg[19] = System.Convert.ToByte(bStart);  // 0 -> stop, 1 -> start
					OmniaMsgHeader.IntToByteArray(vMsg, 20, contr.id);
					ipc.SendData(vMsg, 0x18, "OCF", "OMNIAMAIL");


					// forward to FtpManager and Comm service
					OmniaMsgDataRequest req = new OmniaMsgDataRequest();		// data request from equipment
					req.PrepareToSend();
					req.bAddresseeType = (byte)OmniaMsgHeader.EMsgAddresseeType.century;  // 3
					req.idAddressee = contr.id;
					req.bReqItems = 1;				// always 1, since only one controller
					req.bReqClass = (byte)EOmniaIpClass.events;  // 2
					req.bReqType = (byte)EOmniaIpType.evInputOutputActivity;  // 3

					if(reqConfig != null)
					{
						// A stop only sets the period to 0 and keeps the union's enable flags.
						// With no union, everything is disabled.
						if (bStart)
							req.bReqPeriod = reqConfig.period;
						else
							req.bReqPeriod = 0;

						req.enableSignals		= reqConfig.signals;
						req.enableDetectors		= reqConfig.detectors;
						req.enableInput			= reqConfig.input;
						req.enableOutput		= reqConfig.output;
						req.vInputs				= reqConfig.vInput;
						req.vOutputs			= reqConfig.vOutput;
					}
					else
					{
						req.bReqPeriod = 0;
						req.enableSignals = false;
						req.enableDetectors = false;
						req.enableInput = false;
						req.enableOutput = false;
						req.vInputs = null;
						req.vOutputs = null;
					}

					if(contr.iType == 2000)					// predestruttura
						AppendToInbox((OmniaCoreTask)father.taskScae, req);
					AppendToInbox((OmniaCoreTask)father.taskCommunicationService, req);
					return true;
				}

        /// <summary>
        /// Send a message to WCM using IPCLib
        /// </summary>
        /// <param name="vRec">the message bytes</param>
				private void ForwardToWCM(byte[] vRec)
				{
					// Sends byte 7 bytes of the message to WCM; a negative result is logged.
					if (ipc.SendData(vRec, vRec[7], strConnTo) < 0)
						Error("sending message 13 to " + strConnTo);
				} 

				#endregion
    }
}
