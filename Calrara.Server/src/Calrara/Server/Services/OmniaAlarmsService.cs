using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Calrara.Server.OmniaIP;
using Calrara.Server.Util;
using Calrara.Communication.Interop.Data.SoftwareModule;

namespace Calrara.Server.Services
{
	/// <summary>
	/// Receives the alarm sets of the adapters' objects (LPR, VBID, vehicle, area) and of the
	/// software modules, and keeps the open alarms of each object in D_{type}Alarms: an alarm of
	/// the set that is not open is opened, an open alarm missing from the set (or ended) is closed.
	/// </summary>
	internal class OmniaAlarmsService : OmniaWatchableService
	{
		private readonly BlockingCollection<object> m_inbox = new BlockingCollection<object>();
		private Thread m_worker;
		private volatile bool m_running;

		public OmniaAlarmsService()
		{
			this.ServiceName = "Omnia Alarms Service";
		}

		protected override void StartService()
		{
			m_running = true;
			m_worker = new Thread(Work) { IsBackground = true, Name = ServiceName };
			m_worker.Start();
		}

		protected override void StopService()
		{
			m_running = false;
			m_inbox.Add(null);
			m_worker?.Join(5000);
		}

		/// <summary>
		/// Queues the alarm set of one object (ObjTypeName, GUID)
		/// </summary>
		public void AppendToInbox(OmniaMsgGenericAlarm msg)
		{
			m_inbox.Add(msg);
		}

		/// <summary>
		/// Queues the alarm set of one software module; an empty set clears its alarms
		/// </summary>
		public void AddSoftwareModuleAlarms(SoftwareModuleAlarmData data)
		{
			m_inbox.Add(data);
		}

		private void Work()
		{
			while (m_running)
			{
				object item = m_inbox.Take();
				try
				{
					if (item is OmniaMsgGenericAlarm msg)
					{
						Store(msg.ObjTypeName, "GUID", msg.GUID, msg.Alarms ?? new List<GenericAlarm>());
						Forward(msg.ObjTypeName, msg.GUID, msg.Alarms ?? new List<GenericAlarm>());
					}
					else if (item is SoftwareModuleAlarmData data)
					{
						List<GenericAlarm> alarms = (data.Alarms ?? new List<SoftwareModuleAlarm>()).Select(a => new GenericAlarm
						{
							Code = a.Code, Description = a.Description, StartTime = a.StartTime, EndTime = a.EndTime,
							AlarmSeverity = a.AlarmSeverity, AlarmType = a.AlarmType,
							Parameters = (a.Parameters ?? new List<Calrara.Communication.Interop.Data.AlarmParameter>()).Select(p => new GenericAlarmParameter { Name = p.Name, Value = p.Value }).ToList()
						}).ToList();
						Store("SoftwareModule", "Code", data.Code, alarms);
						Forward("SoftwareModule", data.Code, alarms);
					}
				}
				catch (Exception ex)
				{
					Logger.Instance.Error(ServiceName + ": unable to store alarms", ex);
				}
			}
		}

		/// <summary>
		/// With Global FORWARD_ALARMS_TO_MESSAGE_BROKER = 1, hands the alarms to the core's
		/// message broker task, which pushes them to the fault topics
		/// </summary>
		private void Forward(string objType, object key, List<GenericAlarm> alarms)
		{
			if ((int)OmniaRegistry.Instance.GetKey("Global Settings", "FORWARD_ALARMS_TO_MESSAGE_BROKER", 0) != 1)
				return;
			OmniaCoreService core = FindKnownService(typeof(OmniaCoreService)) as OmniaCoreService;
			if (core == null || core.taskMessageBroker == null || !core.taskMessageBroker.IsRunning)
			{
				Logger.Instance.Warning(ServiceName + ": alarms not forwarded, the message broker task is not running");
				return;
			}
			OmniaMsgAlarmToPushAsServiceRequest push = new OmniaMsgAlarmToPushAsServiceRequest();
			push.PrepareToSend();
			push.AlarmCollectionData = new Swarco.Mizar.TC.Libs.DataModels.Protobuf.AlarmCollection();
			Func<DateTime, Google.Protobuf.WellKnownTypes.Timestamp> utc = t => Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(t.ToUniversalTime());
			foreach (GenericAlarm a in alarms)
			{
				Swarco.Mizar.TC.Libs.DataModels.Protobuf.Alarm item = new Swarco.Mizar.TC.Libs.DataModels.Protobuf.Alarm
				{
					AssociatedAsset = Convert.ToString(key), AssetType = objType, Code = a.Code ?? "", Description = a.Description ?? "",
					StartTime = utc(a.StartTime), EndTime = a.EndTime.HasValue ? utc(a.EndTime.Value) : null, Severity = a.AlarmSeverity ?? "", Type = a.AlarmType ?? ""
				};
				foreach (GenericAlarmParameter p in a.Parameters ?? new List<GenericAlarmParameter>())
					item.Parameters.Add(new Swarco.Mizar.TC.Libs.DataModels.Protobuf.Parameter { Key = p.Name ?? "", Value = Swarco.Mizar.TC.Libs.DataModels.Protobuf.AnyExtensions.ToAny(p.Value) });
				push.AlarmCollectionData.Items.Add(item);
			}
			core.taskMessageBroker.AppendToInbox(push);
		}

		/// <summary>
		/// Writes one object's alarm set: closes the open alarms not in the set, opens the new ones
		/// </summary>
		internal bool Store(string objType, string keyColumn, object key, List<GenericAlarm> alarms)
		{
			// The type becomes part of table names, so it is checked like Common does for objName.
			if (string.IsNullOrEmpty(objType) || objType.Any(ch => !char.IsLetterOrDigit(ch)))
			{
				Logger.Instance.Warning(ServiceName + ": alarms of unknown object type '" + objType + "' dropped");
				return false;
			}
			DateTime now = DateTime.Now;
			List<GenericAlarm> active = alarms.Where(a => !a.EndTime.HasValue || a.EndTime.Value > now).ToList();
			string openAlarms = string.Format(@"from D_{0}Alarms D
				inner join {0}Alarms A on A.{0}AlarmID = D.{0}AlarmID
				inner join {0}s O on O.{0}ID = D.{0}ID
				where O.{1} = @Key and (D.AlarmEndTime is null or D.AlarmEndTime > GetDate())", objType, keyColumn);

			// Close the open alarms whose code is not active any more.
			OmniaDatabaseLink link = new OmniaDatabaseLink();
			link.AddParameter("@Key", key);
			link.AddParameter("@Now", now, SqlDbType.DateTime);
			string notIn = "";
			for (int i = 0; i < active.Count; i++)
			{
				link.AddParameter("@Code" + i, active[i].Code, SqlDbType.VarChar);
				notIn += (i == 0 ? "" : ", ") + "@Code" + i;
			}
			string close = "update D set AlarmEndTime = @Now " + openAlarms + (notIn.Length > 0 ? " and A.AlarmCode not in (" + notIn + ")" : "");
			if (!link.ExecuteNonQuery(close))
				return false;

			// Open the active alarms that are not open yet, with their parameters.
			foreach (GenericAlarm alarm in active)
			{
				link.AddParameter("@Key", key);
				link.AddParameter("@Code", alarm.Code, SqlDbType.VarChar);
				link.AddParameter("@Description", alarm.Description, SqlDbType.NVarChar);
				link.AddParameter("@StartTime", alarm.StartTime == DateTime.MinValue ? now : alarm.StartTime, SqlDbType.DateTime);
				string insert = string.Format(@"if not exists (select 1 {1} and A.AlarmCode = @Code)
					begin
					declare @Instance table (ID int)
					insert into D_{0}Alarms ({0}AlarmID, {0}ID, GUID, Description, AlarmTime, Acknowledged, Blocked)
					output inserted.{0}AlarmInstanceID into @Instance
					select A.{0}AlarmID, O.{0}ID, NEWID(), @Description, @StartTime, 0, 0 from {0}Alarms A, {0}s O where A.AlarmCode = @Code and O.{2} = @Key", objType, openAlarms, keyColumn);
				List<GenericAlarmParameter> parameters = alarm.Parameters ?? new List<GenericAlarmParameter>();
				for (int i = 0; i < parameters.Count; i++)
				{
					link.AddParameter("@Name" + i, parameters[i].Name, SqlDbType.VarChar);
					link.AddParameter("@Value" + i, parameters[i].Value, SqlDbType.NVarChar);
					insert += string.Format("\n insert into D_{0}AlarmsParameters ({0}AlarmInstanceID, ParameterProgressID, ParameterName, ParameterValue) select ID, {1}, @Name{1}, @Value{1} from @Instance", objType, i);
				}
				if (!link.ExecuteNonQuery(insert + "\n end", useTransaction: true))
					return false;
			}
			return true;
		}
	}
}
