/*
 * Watches one database table of inventory objects and reports each addition, deletion, undeletion
 * or edit as an equipment-change message. The constructor runs the polling loop in DoWork on the
 * calling thread. DoWork first loads the table into m_objects. Then, whenever the flag from
 * DateTimeExtensions.Floor moves past m_checkTime, it calls CheckData to reread the table and
 * compare it with that cache. GetItemState decides the change for rows present in both reads, and
 * SendMail hands each message to the task watcher's inbox. m_objects is the state shared between
 * reads and is updated as messages are produced.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Calrara.Server.OmniaIP;
using SolvaNix.Util;

namespace Calrara.Server.Services
{
	internal class InventoryWorker : ILogger
	{
		private TaskWatcher m_watcher;
		private OmniaCoreService m_ocs;
		private CancellationToken m_ct;
		private string m_objectName;
		private OmniaDatabaseLink m_db;
		/// <summary>
		/// Milliseconds slept between loop passes when no check is due; constructor values of zero
		/// or less keep the default of 10.
		/// </summary>
		private int m_RunSleep = 10;
		/// <summary>
		/// Period passed to DateTimeExtensions.Floor to decide when the next check runs;
		/// constructor values of zero or less keep 10.
		/// </summary>
		private int m_checkPeriod = 10;
		/// <summary>
		/// Starts at DateTime.MinValue and then holds the last flag for which CheckData ran.
		/// </summary>
		private DateTime m_checkTime;
		private InventoryItemType m_itemType = InventoryItemType.CONTROLLER;
		/// <summary>
		/// Cache of the last seen row per ID that each new read is compared against; rows flagged
		/// Deleted are kept too, so a later undelete can be detected.
		/// </summary>
		private Dictionary<int, ObjectData> m_objects;

		public InventoryWorker(OmniaCoreService ocs, TaskWatcher service, CancellationToken ct, string objectName, int checkPeriod = 0, int runSleep = 0)
		{
			m_ocs = ocs;
			m_watcher = service;
			m_ct = ct;
			m_objectName = objectName;
			m_itemType = GetItemType(m_objectName);
			if (runSleep > 0) { m_RunSleep = runSleep; }
			if (checkPeriod > 0) { m_checkPeriod = checkPeriod; }
			m_db = new OmniaDatabaseLink();
			m_objects = new Dictionary<int, ObjectData>();
			// DoWork blocks here, so the constructor does not return until the loop ends through
			// cancellation or an exception.
			DoWork();
		}

		/// <summary>
		/// Thread main method
		/// </summary>
		private void DoWork()
		{
			try
			{
				InitObjectsList();
				Debug($"Starting InventoryWorker on {m_objectName}");
				while (true)
				{
					if (m_ct.IsCancellationRequested == true)
					{
						Debug($"Cancel InventoryWorker ({m_objectName})");
						// The thrown exception lands in the catch below, so a cancelled worker
						// ends by logging through Error.
						m_ct.ThrowIfCancellationRequested();
						break;
					}
					var timeFlag = DateTimeExtensions.Floor(DateTime.Now, m_checkPeriod);
					// A check runs only when the flag exceeds the last checked one, so there is at
					// most one CheckData per flag value; otherwise the loop sleeps m_RunSleep
					// milliseconds.
					if (timeFlag > m_checkTime)
					{
						CheckData();
						m_checkTime = timeFlag;
					}
					else
					{
						Thread.Sleep(m_RunSleep);
					}
				}
			}
			catch (Exception e)
			{
				// Any exception ends the worker, including a duplicate ID from ToDictionary or a
				// NULL in a non-nullable column during a read.
				Error("InventoryWorker DoWork", e);
			}
		}

		/// <summary>
		/// Checks that the object name is a plain identifier usable as table name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private static bool IsValidObjectName(string name)
		{
			// The name is spliced into SQL as both the column prefix and the table name, so it
			// must be an identifier; for example "Camera" yields SELECT CameraID ... FROM Cameras.
			return !string.IsNullOrEmpty(name) && Regex.IsMatch(name, "^[A-Za-z_][A-Za-z0-9_]*$");
		}

		/// <summary>
		/// Fills the object list
		/// </summary>
		private void InitObjectsList()
		{
			if (!IsValidObjectName(m_objectName))
			{
				// With an invalid name the cache stays empty and CheckData returns at once, so the
				// loop keeps polling without doing anything.
				Warning($"InventoryWorker: invalid object name ({m_objectName})");
				return;
			}
			m_db.CommandType = CommandType.Text;
			var t = m_db.ExecuteQuery($"SELECT {m_objectName}ID AS ID, Deleted, LastUpdate, GUID FROM {m_objectName}s");
			if (t != null)
			{
				// LastUpdate is read as nullable, so NULL becomes null; ID, GUID and Deleted must
				// be non-NULL.
				var tl = t.AsEnumerable().Select(d => new ObjectData() { ID = d.Field<int>("ID"), GUID = d.Field<Guid>("GUID"), Deleted = d.Field<bool>("Deleted"), LastUpdate = d.Field<DateTime?>("LastUpdate") });
				var latest = tl.ToDictionary(x => x.ID, x => x);
				if (latest != null)
				{
					m_objects = latest;
				}
			}
		}

		/// <summary>
		/// Checks the objects changes comparing the list with the database
		/// </summary>
		private void CheckData()
		{
			if (!IsValidObjectName(m_objectName))
			{
				return;
			}
			m_db.CommandType = CommandType.Text;
			var t = m_db.ExecuteQuery($"SELECT {m_objectName}ID AS ID, Deleted, LastUpdate, GUID FROM {m_objectName}s");
			if (t != null)
			{
				var tl = t.AsEnumerable().Select(d => new ObjectData() { ID = d.Field<int>("ID"), GUID = d.Field<Guid>("GUID"), Deleted = d.Field<bool>("Deleted"), LastUpdate = d.Field<DateTime?>("LastUpdate") });
				var latest = tl.ToDictionary(x => x.ID, x => x);
				if (latest != null)
				{
					// The key lists are materialized before the loops, because the loops below add
					// to and remove from m_objects.
					var newItems = new List<int>(latest.Keys.Except(m_objects.Keys));
					var deletedItems = new List<int>(m_objects.Keys.Except(latest.Keys));
					var equalItems = new List<int>(m_objects.Keys.Intersect(latest.Keys));
					if (deletedItems != null)
					{
						foreach (var item in deletedItems)
						{
							var mail = new OmniaMsgEquipmentChange()
							{
								GUID = m_objects[item].GUID,
								ItemType = m_itemType,
								StateType = EquipmentChangeType.DELETE
							};
							mail.PrepareToSend();
							SendMail(mail);
							// Rows that vanished from the table get a DELETE message and leave the
							// cache.
							m_objects.Remove(item);
						}
					}
					if (newItems != null)
					{
						foreach (var item in newItems)
						{
							var ni = latest[item];
							// A new row already marked deleted sends nothing but is still cached,
							// so clearing its flag later is reported as NEW by GetItemState.
							if (!ni.Deleted)
							{
								var mail = new OmniaMsgEquipmentChange()
								{
									GUID = ni.GUID,
									ItemType = m_itemType,
									StateType = EquipmentChangeType.NEW
								};
								mail.PrepareToSend();
								SendMail(mail);
							}
							m_objects.Add(item, ni);
						}
					}
					if (equalItems != null)
					{
						foreach (var item in equalItems)
						{
							var change = GetItemState(m_objects[item], latest[item]);
							if (change != null)
							{
								// The cache is refreshed only when a message is produced; a
								// LastUpdate that goes back or becomes null leaves the old row
								// cached.
								m_objects[item] = latest[item];
								SendMail(change);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Send the change signal to Task Manager
		/// </summary>
		/// <param name="mail"></param>
		private void SendMail(OmniaMsgEquipmentChange mail)
		{
			// Without a task communication service the message is only logged as a warning and is
			// not sent again later.
			if (m_ocs.taskCommunicationService != null)
			{
				m_watcher.AppendToInbox(m_ocs.taskCommunicationService, mail);
			}
			else
			{
				m_watcher.Warning($"Unable to send Equipment change, taskCommunicationService is down");
			}
		}

		/// <summary>
		/// Gets the InventoryItemType parsing the object name
		/// </summary>
		/// <param name="objectName"></param>
		/// <returns></returns>
		private InventoryItemType GetItemType(string objectName)
		{
			// Matching is exact and case-sensitive; any other name, including "Controller", gives
			// CONTROLLER.
			var ret = InventoryItemType.CONTROLLER;
			switch (objectName)
			{
				case "Camera": ret = InventoryItemType.CAMERA; break;
				case "DetectionUnit": ret = InventoryItemType.DETECTIONUNIT; break;
				case "Detector": ret = InventoryItemType.DETECTOR; break;
				case "EnvironmentSensor": ret = InventoryItemType.ENVIRONMENTSENSOR; break;
				case "LprUnit": ret = InventoryItemType.LPRUNIT; break;
				case "ParkingHouse": ret = InventoryItemType.PARKINGHOUSE; break;
				case "ParkingSign": ret = InventoryItemType.PARKINGVMS; break;
				case "SignalGroup": ret = InventoryItemType.SIGNALGROUP; break;
				case "VariableMessageSign": ret = InventoryItemType.VARIABLEMESSAGESIGN; break;
				case "VbidUnit": ret = InventoryItemType.VBIDUNIT; break;
				case "Vehicle": ret = InventoryItemType.VEHICLE; break;
			}

			return ret;
		}

		/// <summary>
		/// Compares the objects and get the change type
		/// </summary>
		/// <param name="itemOld"></param>
		/// <param name="itemNew"></param>
		/// <returns></returns>
		private OmniaMsgEquipmentChange GetItemState(ObjectData itemOld, ObjectData itemNew)
		{
			OmniaMsgEquipmentChange ret = null;
			// A flip of Deleted wins over any LastUpdate change: false to true gives DELETE, and
			// true to false gives NEW.
			if (itemOld.Deleted != itemNew.Deleted)
			{
				// Item undeleted
				ret = new OmniaMsgEquipmentChange()
				{
					GUID = itemNew.GUID,
					ItemType = m_itemType,
					StateType = EquipmentChangeType.NEW
				};
				ret.PrepareToSend();
				if (itemNew.Deleted)
				{
					// Item deleted
					ret.StateType = EquipmentChangeType.DELETE;
				}
			}
			else 
			if (itemOld.LastUpdate != null)
			{
				// The item has not been deleted and their change date is not null
				if (itemNew.LastUpdate != null)
				{
					// LastUpdate new version is not null so...
					if (itemNew.LastUpdate > itemOld.LastUpdate)
					{
						// The item has been modified
						ret = new OmniaMsgEquipmentChange()
						{
							GUID = itemNew.GUID,
							ItemType = m_itemType,
							StateType = EquipmentChangeType.EDIT
						};
						ret.PrepareToSend();
					}
				}
			}
			else
			{
				// The item has not been deleted but their change date is null
				if (itemNew.LastUpdate != null)
				{
					// The item has been modified
					ret = new OmniaMsgEquipmentChange()
					{
						GUID = itemNew.GUID,
						ItemType = m_itemType,
						StateType = EquipmentChangeType.EDIT
					};
					ret.PrepareToSend();
				}
			}
			return ret;
		}

		/// <summary>
		/// Each ILogger member forwards to the task watcher's method of the same level.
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

		/// <summary>
		/// Snapshot of one table row as read by InitObjectsList or CheckData, stored in the cache
		/// under its ID.
		/// </summary>
		private class ObjectData
		{
			public int ID;
			public Guid GUID;
			public DateTime? LastUpdate;
			public bool Deleted;
		}
	}
}
