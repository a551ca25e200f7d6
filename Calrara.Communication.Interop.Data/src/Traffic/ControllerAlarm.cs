using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Traffic
{
    /// <summary>
    /// Class that represents a Alarm for a Controller
    /// </summary>
    [Serializable, DataContract]
    public class ControllerAlarm
    {
        #region member variables
        /// <summary>
        /// Class field - CalraraID
        /// </summary>
        private int _calraraID;

        /// <summary>
        /// Class field - AlarmGUID
        /// </summary>
        private Guid _alarmGUID;

        /// <summary>
        /// Class field - StartTime
        /// </summary>
        private DateTime _startTime;

        /// <summary>
        /// Class field - EndTime
        /// </summary>
        private DateTime? _endTime;

        /// <summary>
        /// Class field - Code
        /// </summary>
        private string _code;

        /// <summary>
        /// Class field - Description
        /// </summary>
        private string _description;

        /// <summary>
        /// Class field - Parameters
        /// </summary>
        private List<ControllerAlarmParameter> _parameters = new List<ControllerAlarmParameter>();

        /// <summary>
        /// Class field - Severity
        /// </summary>
        private string _alarmSeverity;
        #endregion // member variables

        #region properties
        /// <summary>
        /// Property for the CalraraID field
        /// </summary>
        /// <value>CalraraID</value>
        [DataMember]
        public int CalraraID
        {
            get { return _calraraID; }
            set { _calraraID = value; }
        }

        /// <summary>
        /// Property for the AlarmGUID field
        /// </summary>
        /// <value>AlarmGUID</value>
        [DataMember]
        public Guid AlarmGUID
        {
            get { return _alarmGUID; }
            set { _alarmGUID = value; }
        }

        /// <summary>
        /// Property for the StartTime field
        /// </summary>
        /// <value>StartTime</value>
        [DataMember]
        public DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        /// <summary>
        /// Property for the EndTime field
        /// </summary>
        /// <value>EndTime</value>
        [DataMember]
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// Property for the Code field
        /// </summary>
        /// <value>Code</value>
        [DataMember]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Property for the Description field
        /// </summary>
        /// <value>Description</value>
        [DataMember]
        public string Description
        {
            get { return _description; }
            set { if (!string.IsNullOrEmpty(value)) value = value.Replace("\r\n", "").Replace("\n", "").Replace("\r", "").Trim(); _description = value; }
        }

        /// <summary>
        /// Property for the Parameters field
        /// </summary>
        /// <value>Parameters</value>
        [DataMember]
        public List<ControllerAlarmParameter> Parameters
        {
            // The initializer applies only to instances built in code; deserialization without
            // this member, or assigning null, leaves it null, and AddParameter and Equals then
            // throw.
            get { return _parameters; }
            set { _parameters = value; }
        }

        /// <summary>
        /// Adds a new parameter to parameters list.
        /// </summary>
        /// <param name="parameterName">Parameter name.</param>
        /// <param name="parameterValue">Parameter value.</param>
        public void AddParameter(string parameterName, object parameterValue)
        {
            ControllerAlarmParameter parameter = new ControllerAlarmParameter();
            parameter.Name = parameterName;
            parameter.Value = parameterValue;
            // Parameters are appended without checking for a duplicate name.
            Parameters.Add(parameter);
        }

        /// <summary>
        /// Compares two alarms to see if they are the same. The field GUID is not compared
        /// </summary>
        /// <param name="alarm">The alarm to be compared with the current alarm</param>
        /// <returns></returns>
        public bool Equals(ControllerAlarm alarm)
        {
            // This overload does not override object.Equals. AlarmGUID, times, Description,
            // AlarmSeverity, AlarmType and the Reserved, Acknowledged and Blocked flags do not
            // affect the result.
            if (alarm != null && Code == alarm.Code && Parameters.Count == alarm.Parameters.Count)
            {
                for (int i = 0; i < Parameters.Count; i++)
                {
                    // Order-sensitive, ToString-based comparison: int 5 equals "5", and a null
                    // Value equals only another null Value.
                    if (Parameters[i].Name != alarm.Parameters[i].Name || (Parameters[i].Value == null ? null : Parameters[i].Value.ToString()) != (alarm.Parameters[i].Value == null ? null : alarm.Parameters[i].Value.ToString())) return false;
                }
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Property for the Severity field
        /// </summary>
        /// <value>Severity</value>
        [DataMember]
        public string AlarmSeverity
        {
            get { return _alarmSeverity; }
            set { _alarmSeverity = value; }
        }

        /// <summary>
        /// Property for the alarm type
        /// </summary>
        /// <value>Type</value>
        [DataMember]
        public string AlarmType { get; set; }

        /// <summary>
        /// Property for the reserved flag
        /// </summary>
        /// <value>Reserved</value>
        [DataMember]
        public bool Reserved { get; set; }

        /// <summary>
        /// Property for the acknowledged flag
        /// </summary>
        /// <value>Acknowledged</value>
        [DataMember]
        public bool Acknowledged { get; set; }

        /// <summary>
        /// Property for the blocked flag
        /// </summary>
        /// <value>Blocked</value>
        [DataMember]
        public bool Blocked { get; set; }
        #endregion // properties
    }
}
