using System.Xml.Serialization;
using System;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Calrara.Server.Controllers.V1
{
	/// <summary>
	/// Alarm.
	/// </summary>
	public class Alarm
	{
		/// <summary>
		/// Unique ID of the alarm.
		/// </summary>
		public string GUID { get; set; }
		/// <summary>
		/// Severity level.
		/// </summary>
		public string Severity { get; set; }
		/// <summary>
		/// Alarm type.
		/// </summary>
		public string Type { get; set; }
		/// <summary>
		/// Alarm code.
		/// </summary>
		public string Code { get; set; }
		/// <summary>
		/// Alarm start time.
		/// </summary>
		public string StartTime { get; set; }
		/// <summary>
		/// Alarm update time.
		/// </summary>
		public string UpdateTime { get; set; }
		/// <summary>
		/// Alarm end time.
		/// </summary>
		public string EndTime { get; set; }
		/// <summary>
		/// Descriptive text about the alarm.
		/// </summary>
		public string Description { get; set; }
		/// <summary>
		/// An array of key-value pairs.
		/// </summary>
		public List<AlarmParameter> AlarmParameters { get; set; }
		/// <summary>
		/// Alarm Acknowledge.
		/// </summary>
		public bool Acknowledged { get; set; }
		/// <summary>
		/// Alarm Blocked.
		/// </summary>
		public bool Blocked { get; set; }

		/// <summary>
		/// Constructor. Constructs the object.
		/// </summary>
		public Alarm()
		{
			AlarmParameters = new List<AlarmParameter>();
		}
	}

	/// <summary>
	/// AlarmParameter.
	/// </summary>
	public class AlarmParameter
	{
		/// <summary>
		/// The Parameter property gets/sets name of the AlarmParameter object.
		/// </summary>
		public string Parameter { get; set; }
		/// <summary>
		/// The Value property gets/sets value of the AlarmParameter object.
		/// </summary>
		public string Value { get; set; }		


		/// <summary>
		/// The ProgressId property gets/sets progress id of the AlarmParameter object.
		/// </summary>
		public int ProgressId { get; set; }
	}
}
