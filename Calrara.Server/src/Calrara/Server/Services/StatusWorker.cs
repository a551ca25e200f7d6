/*
 * Polls the database for the latest status and active alarms of one kind of inventory object, and
 * sends an equipment status change message whenever a device appears or its status or alarm set
 * changes. The constructor runs the polling loop itself, so it blocks until the cancellation token
 * fires or an exception ends the loop. On each pass, GetCurrentStatus builds and runs the SQL,
 * GetStatusData folds its rows into one StatusData per device ID, and CheckData compares that
 * result against m_statusMap. InitStatusMap seeds m_statusMap once without sending anything, and
 * all logging goes through the owning TaskWatcher.
 */
using Calrara.Server.OmniaIP;
using Calrara.Server.Services;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System;
using System.Text.RegularExpressions;
using SolvaNix.Util;

namespace Calrara.Server.Services
{
    class StatusWorker : ILogger
    {
        #region ForFields
        /// <summary>
        /// Owner of this worker; it receives every log call and, through AppendToInbox, the
        /// outgoing messages.
        /// </summary>
        private TaskWatcher m_watcher;
        /// <summary>
        /// Only its taskCommunicationService is used here, as the destination of status messages.
        /// </summary>
        private OmniaCoreService m_ocs;
        private CancellationToken m_ct;
        /// <summary>
        /// Object kind, such as "Controller" or "Camera"; it is interpolated into table and column
        /// names, so GetCurrentStatus accepts only letters, digits and underscores.
        /// </summary>
        private string m_objectName;
        private OmniaDatabaseLink m_db;
        /// <summary>
        /// Last floored time at which CheckData ran; it starts at DateTime.MinValue, so the first
        /// loop pass checks at once.
        /// </summary>
        private DateTime m_checkTime;

        /// <summary>
        /// Last seeded or reported state per device ID; CheckData compares new results against it
        /// and replaces an entry only when a change is sent.
        /// </summary>
        Dictionary<int, StatusData> m_statusMap;

        /// <summary>
        /// Milliseconds that Thread.Sleep waits between clock polls when no check is due.
        /// </summary>
        private int m_RunSleep = 10;
        /// <summary>
        /// Passed to the Floor extension on the current UTC time; a new check runs only when the
        /// floored value advances.
        /// </summary>
        private int m_checkPeriod = 10;
        /// <summary>
        /// Item type stamped on every outgoing message, derived from the object name in the
        /// constructor.
        /// </summary>
        private InventoryItemType m_itemType = InventoryItemType.CONTROLLER;

        #endregion

        /// <summary>
        /// A checkPeriod or runSleep of zero or less keeps the default of 10.
        /// </summary>
        public StatusWorker(OmniaCoreService ocs, TaskWatcher service, CancellationToken ct, String objectName, int checkPeriod = 0, int runSleep = 0)
        {
            m_ocs = ocs;                //OmniaCoreService reference
            m_watcher = service;    //Service that started this worker
            m_ct = ct;                          //CancellationToken to stop Worker
            m_objectName = objectName;          //ObjectName we work for
            m_itemType = GetItemType(m_objectName);
            if (runSleep > 0)
            {
                m_RunSleep = runSleep;
            }
            if (checkPeriod > 0)
            {
                m_checkPeriod = checkPeriod;
            }
            m_db = new OmniaDatabaseLink();
            m_statusMap = new Dictionary<int, StatusData>();
            // DoWork blocks until cancellation or an error, so whoever constructs this worker is
            // held for the worker's whole life.
            DoWork();
        }

        private void DoWork()
        {
            try
            {
                Debug($"Starting StatusWorker on {m_objectName}");
                // Seeds the baseline without sending messages, so devices present at start are not
                // announced; if the query yields null, the map stays empty and the first CheckData
                // announces every device.
                InitStatusMap();
                while (true)
                {
                    if (m_ct.IsCancellationRequested)
                    {
                        Debug($"Cancel StatusWorker ({m_objectName})");
                        // Cancellation surfaces as OperationCanceledException, which the catch
                        // below logs through Error before DoWork, and with it the constructor,
                        // returns.
                        m_ct.ThrowIfCancellationRequested();
                        break;
                    }

                    DateTime now = DateTime.UtcNow.Floor(m_checkPeriod);
                    // m_checkTime is set only after CheckData, so further passes inside the same
                    // floored period sleep instead of querying again.
                    if (now > m_checkTime)
                    {
                        CheckData();
                        m_checkTime = now;
                    }
                    else
                    {
                        Thread.Sleep(m_RunSleep);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from the database or from ToDictionary, ends the loop for
                // good; there is no retry.
                Error("StatusWorker DoWork", ex);
            }
        }

        /// <summary>
        /// Returns null when GetCurrentStatus refuses the object name or the query gives null;
        /// callers then leave m_statusMap untouched.
        /// </summary>
        private Dictionary<int, StatusData> GetStatusData()
        {
            DataTable tab = GetCurrentStatus();

            if (tab != null)
            {
                // The query returns one row per device per active alarm, or a single row with null
                // alarm columns when the LEFT JOIN finds none; grouping on the device columns
                // folds those rows back into one StatusData. Controller rows carry four extra mode
                // columns, so they get a wider key.
                if ("Controller" == m_objectName)
                {
                    // Rows with a null AlarmInstanceID are filtered out, which leaves an empty
                    // list for a device with no active alarm. ToDictionary throws if one ID ends
                    // up in two groups, for example when two status rows share the newest
                    // StatusTime but have different StatusIDs.
                    return tab.AsEnumerable()
                    .GroupBy(c => new
                    {
                        ID = c.Field<int>("ID"),
                        GUID = c.Field<Guid>("GUID"),
                        StatusTime = c.Field<DateTime?>("StatusTime"),
                        StatusID = c.Field<int?>("StatusID"),
                        ControllerOpModeID = c.Field<int?>("ControllerOpModeID"),
                        ControllerStatusSourceID = c.Field<int?>("ControllerStatusSourceID"),
                        CustomModeID = c.Field<int?>("CustomModeID"),
                        PlanID = c.Field<int?>("PlanID")
                    }).Select(g => new { g, list = g.ToList() })
                    .Select(a => new StatusData
                    {
                        ID = a.g.Key.ID,
                        GUID = a.g.Key.GUID,
                        StatusTime = a.g.Key.StatusTime,
                        StatusID = a.g.Key.StatusID,
                        ControllerOpModeID = a.g.Key.ControllerOpModeID,
                        ControllerStatusSourceID = a.g.Key.ControllerStatusSourceID,
                        CustomModeID = a.g.Key.CustomModeID,
                        PlanID = a.g.Key.PlanID,
                        Alarms = a.list.Where(z => z.Field<int?>("AlarmInstanceID") != null).Select(z => new AlarmData
                        {
                            AlarmInstanceID = z.Field<int>("AlarmInstanceID"),
                            AlarmCount = z.Field<int>("AlarmCount")
                        })
                        .ToList()
                    }).ToDictionary(x => x.ID);
                }

                // This is the same folding for the other object kinds; the controller-only fields
                // stay null, so CompareItemState always sees them as equal.
                return tab.AsEnumerable()
                .GroupBy(c => new
                {
                    ID = c.Field<int>("ID"),
                    GUID = c.Field<Guid>("GUID"),
                    StatusTime = c.Field<DateTime?>("StatusTime"),
                    StatusID = c.Field<int?>("StatusID")
                }).Select(g => new { g, list = g.ToList() })
                .Select(a => new StatusData
                {
                    ID = a.g.Key.ID,
                    GUID = a.g.Key.GUID,
                    StatusTime = a.g.Key.StatusTime,
                    StatusID = a.g.Key.StatusID,
                    Alarms = a.list.Where(z => z.Field<int?>("AlarmInstanceID") != null).Select(z => new AlarmData
                    {
                        AlarmInstanceID = z.Field<int>("AlarmInstanceID"),
                        AlarmCount = z.Field<int>("AlarmCount")
                    })
                    .ToList()
                }).ToDictionary(x => x.ID); ;
            }
            return null;
        }

        private void InitStatusMap()
        {
            var responses = GetStatusData();

            if (responses != null)
            {
                m_statusMap = responses;
            }
        }

        private void CheckData()
        {
            var responses = GetStatusData();

            if (responses != null)
            {
                // Devices absent from the new result are neither reported nor removed from m_statusMap,
                // so a device that disappears and returns is compared against its old state, not
                // announced as new.
                List<int> newitem = new List<int>(responses.Keys.Except(m_statusMap.Keys));    //Check if New unit exist
                // Only IDs present in both snapshots are compared for changes.
                List<int> existitem = new List<int>(m_statusMap.Keys.Intersect(responses.Keys)); //Check if exist.

                //First Check if New unit exist
                if (newitem != null)
                {
                    foreach (var i in newitem)
                    {
                        var item = responses[i];
                        // The message carries only the device GUID and item type, not the status
                        // values.
                        OmniaMsgEquipmentStatusChange mail = new OmniaMsgEquipmentStatusChange()
                        {
                            GUID = item.GUID,
                            ItemType = m_itemType
                        };
                        mail.PrepareToSend();
                        // The entry is added before SendMail, so even when the send only logs a
                        // warning, the device counts as known and is not announced again.
                        m_statusMap.Add(i, item);
                        SendMail(mail);
                    }
                }

                //Now Check stauses of seened units...
                if (existitem != null)
                {
                    foreach (var i in existitem)
                    {
                        // StatusTime and GUID are not compared, so a newer status row with the
                        // same values sends nothing, and the stored entry keeps its older
                        // StatusTime.
                        if (CompareItemState(m_statusMap[i], responses[i]))
                        {
                            OmniaMsgEquipmentStatusChange mail = new OmniaMsgEquipmentStatusChange()
                            {
                                GUID = m_statusMap[i].GUID,
                                ItemType = m_itemType
                            };
                            mail.PrepareToSend();
                            // The map is updated before sending, so a change that could not be
                            // delivered is not retried on the next pass.
                            m_statusMap[i] = responses[i];
                            SendMail(mail);
                        }
                    }
                }
            }
        }

        private DataTable GetCurrentStatus()
        {
            // Names outside letters, digits and underscore are rejected so the interpolated
            // identifiers stay plain names; null here makes GetStatusData return null.
            if (m_objectName == null || !Regex.IsMatch(m_objectName, "^[A-Za-z0-9_]+$"))
            {
                return null;
            }

            m_db.CommandType = CommandType.Text;
            // For "Camera", this reads Cameras joined to D_CameraStatus on CameraID, keeping only
            // each device's newest StatusTime, plus D_CameraAlarms rows whose AlarmEndTime is null
            // or later than the server's GetDate(). The INNER JOIN drops devices with no status
            // row, and Deleted = 0 excludes flagged ones.
            string query =
                $@"SELECT
				O.{m_objectName}ID AS ID,
				O.GUID,
				D.StatusTime,
				D.{m_objectName}StatusID AS StatusID,
				A.{m_objectName}AlarmInstanceID AS AlarmInstanceID,
				A.AlarmCount
				FROM
				{m_objectName}s O
				INNER JOIN
				D_{m_objectName}Status D ON D.{m_objectName}ID = O.{m_objectName}ID
				AND D.StatusTime = (SELECT TOP 1 StatusTime FROM D_{m_objectName}Status WHERE {m_objectName}ID = O.{m_objectName}ID ORDER BY StatusTime DESC)
				LEFT JOIN D_{m_objectName}Alarms A ON A.{m_objectName}ID = O.{m_objectName}ID AND (A.AlarmEndTime IS NULL OR A.AlarmEndTime > GetDate())
				WHERE O.Deleted = 0";

            if ("Controller" == m_objectName)
            {
                // Controllers use a fixed query that adds op mode, plan, status source and custom
                // mode columns, and that aliases ControllerAlarmID as the alarm instance column.
                query =
                    @"SELECT
				C.ControllerID AS ID,
				C.GUID,
				CS.StatusTime,
				CS.ControllerStatusID AS StatusID,
				CS.ControllerOpModeID,
				CS.PlanID,
				CS.ControllerStatusSourceID,
				CS.CustomModeID,
				A.ControllerAlarmID AS AlarmInstanceID,
				A.AlarmCount
				FROM
				Controllers C
				INNER JOIN
				D_ControllerStatus CS ON CS.ControllerID = C.ControllerID 
				AND CS.StatusTime = (SELECT TOP 1 StatusTime FROM D_ControllerStatus WHERE ControllerID = C.ControllerID ORDER BY StatusTime DESC)
				LEFT JOIN D_ControllerAlarms A ON A.ControllerID = C.ControllerID AND (A.AlarmEndTime IS NULL OR A.AlarmEndTime > GetDate())
				WHERE C.Deleted = 0";
            }

            // READ UNCOMMITTED lets the poll read without waiting on writers' locks, but it may
            // then see status rows that are not yet committed.
            query = @"
				SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED
				
			" + query;
            return m_db.ExecuteQuery(query);
        }

        private void SendMail(OmniaMsgEquipmentStatusChange mail)
        {
            //Send this mail
            if (m_ocs.taskCommunicationService != null)
            {
                // Without a communication service, the message is dropped after a warning; the
                // callers have already updated m_statusMap by this point.
                m_watcher.AppendToInbox(m_ocs.taskCommunicationService, mail);
            }
            else
            {
                m_watcher.Warning("Unable to send Equipment Status change, taskCommunicationService is down");
            }
        }

        #region Extended Methods
        /// <summary>
        /// Convert ObjectName to ItemType.
        /// </summary>
        /// <param name="objectName">Name as in object. Example: "Controller"</param>
        /// <returns></returns>
        private InventoryItemType GetItemType(String objectName)
        {
            // Matching is exact and case-sensitive; any unlisted name, including "Controller",
            // falls back to CONTROLLER at the end, and "ParkingSign" maps to PARKINGVMS.
            if ("Camera" == objectName)  { return InventoryItemType.CAMERA;  }
            if ("DetectionUnit" == objectName)  { return InventoryItemType.DETECTIONUNIT;  }
            if ("Detector" == objectName)  { return InventoryItemType.DETECTOR;  }
            if ("EnvironmentSensor" == objectName)  { return InventoryItemType.ENVIRONMENTSENSOR;  }
            if ("LprUnit" == objectName)  { return InventoryItemType.LPRUNIT;  }
            if ("ParkingHouse" == objectName)  { return InventoryItemType.PARKINGHOUSE;  }
            if ("ParkingSign" == objectName)  { return InventoryItemType.PARKINGVMS;  }
            if ("SignalGroup" == objectName)  { return InventoryItemType.SIGNALGROUP;  }
            if ("VariableMessageSign" == objectName)  { return InventoryItemType.VARIABLEMESSAGESIGN;  }
            if ("VbidUnit" == objectName)  { return InventoryItemType.VBIDUNIT;  }
            if ("Vehicle" == objectName)  { return InventoryItemType.VEHICLE;  }
            return InventoryItemType.CONTROLLER;
        }

        /// <summary>
        /// Check Item State
        /// </summary>
        /// <param name="itemOld">Old Item</param>
        /// <param name="itemNew">Current Item</param>
        /// <returns>bool (true - if statuses are different)</returns>
        private bool CompareItemState(StatusData itemOld, StatusData itemNew)
        {
            // The checks stop at the first difference, and for objects other than controllers only
            // StatusID and alarms can differ. Example: old alarms [(7,1)] and new alarms [(7,2)]
            // have equal counts, so CheckIfEquals decides, finds them unequal, and the result is
            // true.
            if (itemOld.ControllerOpModeID != itemNew.ControllerOpModeID)
            {
                return true; //OperationMode changed
            }
            if (itemOld.ControllerStatusSourceID != itemNew.ControllerStatusSourceID)
            {
                return true; //StatusSource changed
            }
            if (itemOld.CustomModeID != itemNew.CustomModeID)
            {
                return true; //CustomMode changed
            }
            if (itemOld.PlanID != itemNew.PlanID)
            {
                return true; //PlanID changed
            }
            if (itemOld.StatusID != itemNew.StatusID)
            {
                return true; //StatusID changed
            }
            if (itemOld.Alarms == null && itemNew.Alarms != null)
            {
                return true; //Alarms not exist for old item, but exist in new...
            }
            if (itemOld.Alarms != null && itemNew.Alarms == null)
            {
                return true; //Alarms existed for old item, but not for new...
            }
            if (itemOld.Alarms != null && itemNew.Alarms != null)
            {
                //Both exist...
                if (itemOld.Alarms.Count != itemNew.Alarms.Count)
                {
                    return true; //For example, if one alarm count if countdowning...
                }
                // The count check above already catches lists of different length; CheckIfEquals
                // then compares the lists as multisets, ignoring order.
                return !CheckIfEquals(itemOld.Alarms, itemNew.Alarms, new EqualityComparer());
            }
            return false;
        }

        /// <summary>
        /// If two lists have the same elements in the same number, then the result will be true, regardless of the order of the elements
        /// </summary>
        /// <typeparam name="T">Type of items in list.</typeparam>
        /// <param name="list1">list1</param>
        /// <param name="list2">list2</param>
        /// <param name="comparer">Comparer function</param>
        /// <returns></returns>
        private bool CheckIfEquals<T>(IEnumerable<T> list1, IEnumerable<T> list2, IEqualityComparer<T> comparer)
        {
            // Counts up for each item of list1 and down for each item of list2, under the
            // comparer. Example: [A,A,B] against [A,B,B] gives A=2, B=1, then A=1, B=-1, so not
            // every count is zero and the result is false. An item of list2 absent from list1
            // returns false at once, and two empty lists give true.
            var cnt = new Dictionary<T, int>(comparer);
            foreach (T s in list1)
            {
                if (cnt.ContainsKey(s))
                {
                    cnt[s]++;
                }
                else
                {
                    cnt.Add(s, 1);
                }
            }
            foreach (T s in list2)
            {
                if (cnt.ContainsKey(s))
                {
                    cnt[s]--;
                }
                else
                {
                    return false;
                }
            }
            return cnt.Values.All(c => c == 0);
        }

        /// <summary>
        /// Status Data
        /// </summary>
        private class StatusData
        {
            public int ID;
            public Guid GUID;
            public DateTime? StatusTime;
            public int? StatusID;
            /// <summary>
            /// Filled only for Controller; null for every other object kind.
            /// </summary>
            public int? ControllerOpModeID;
            public int? PlanID;
            public int? ControllerStatusSourceID;
            public int? CustomModeID;
            /// <summary>
            /// Built by GetStatusData as a list that is empty when the device has no active alarm.
            /// </summary>
            public List<AlarmData> Alarms;
        }

        /// <summary>
        /// One Alarm Data
        /// </summary>
        private class AlarmData
        {
            /// <summary>
            /// Read from the {name}AlarmInstanceID column, or from ControllerAlarmID for
            /// controllers.
            /// </summary>
            public int AlarmInstanceID;
            public int AlarmCount;
        }

        /// <summary>
        /// Comparer for Alarm Data
        /// </summary>
        private class EqualityComparer : IEqualityComparer<AlarmData>
        {
            public bool Equals(AlarmData b1, AlarmData b2)
            {
                // Items are equal only when both instance ID and count match, so a changed count
                // on the same alarm counts as a different element.
                if (b1.AlarmInstanceID == b2.AlarmInstanceID
                        && b1.AlarmCount == b2.AlarmCount)
                {
                    return true;
                }
                return false;
            }

            public int GetHashCode(AlarmData obj)
            {
                // Hashes on the ID alone, which stays consistent with Equals because equal items
                // always share an ID; items that differ only in count fall into the same bucket.
                return obj.AlarmInstanceID.GetHashCode();
            }
        }

        #endregion

        #region ILogger Implementation
        /// <summary>
        /// Each ILogger method forwards to the owning TaskWatcher, so this worker's logs go through
        /// the watcher's logger.
        /// </summary>
        public void Debug(string what, Exception ex = null)
        {
            m_watcher.Debug(what, ex);
        }
        public void Info(string what, Exception ex = null)
        {
            m_watcher.Info(what, ex);
        }
        public void Warning(string what, Exception ex = null)
        {
            m_watcher.Warning(what, ex);
        }
        public void Error(string what, Exception ex = null)
        {
            m_watcher.Error(what, ex);
        }
        public void Fatal(string what, Exception ex = null)
        {
            m_watcher.Fatal(what, ex);
        }

        #endregion
    }
}
