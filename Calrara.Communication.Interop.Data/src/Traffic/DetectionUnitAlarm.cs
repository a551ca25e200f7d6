using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Traffic 
{
    /// <summary>
    /// Class that represents a Alarm for a DetectionUnit
    /// </summary>
    [Serializable, DataContract]
    public class DetectionUnitAlarm
    {
        #region member variables
        /// <summary>
        /// Class field - CalraraID
        /// </summary>
        private int _calraraID;

        /// <summary>
        /// Class field - Code
        /// </summary>
        private string _code;

        /// <summary>
        /// Class field - StartTime
        /// </summary>
        private DateTime _startTime;

        /// <summary>
        /// Class field - EndTime
        /// </summary>
        private DateTime? _endTime;

        /// <summary>
        /// Class field - Description
        /// </summary>
        private string _description;

        /// <summary>
        /// Class field - Parameters
        /// </summary>
        private List<AlarmParameter> _parameters = new List<AlarmParameter>();

        /// <summary>
        /// Class field - Severity
        /// </summary>
        private string _alarmSeverity;

        /// <summary>
        /// Class field - Type
        /// </summary>
        private string _alarmType;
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
        public List<AlarmParameter> Parameters
        {
            // The initializer applies only to instances built in code; a null list, from
            // deserialization or the setter, makes AddParameter and Equals throw.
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
            AlarmParameter parameter = new AlarmParameter();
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
        public bool Equals(DetectionUnitAlarm alarm)
        {
            // This is an overload, not an override of object.Equals. StartTime, EndTime,
            // Description, AlarmSeverity and AlarmType are ignored; this class has no GUID.
            if (alarm != null && Code == alarm.Code && Parameters.Count == alarm.Parameters.Count)
            {
                for (int i = 0; i < Parameters.Count; i++)
                {
                    // Positional, ToString-based comparison: "5" equals int 5, and a null Value
                    // equals only another null Value.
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
        /// Property for the Type field
        /// </summary>
        /// <value>Type</value>
        [DataMember]
        public string AlarmType
        {
            get { return _alarmType; }
            set { _alarmType = value; }
        }
        #endregion // properties
    }
}
