using System;
using System.Collections.Generic;
using System.Linq;
using Calrara.Communication.Interop.Data;

namespace Calrara.Communication.Interop.Data.Area
{
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class AreaAlarm
    {
        #region MEMBERS

        private int _omniaID;
        private string _code;
        private Guid _alarmGUID;
        private DateTime _startTime;
        private DateTime? _endTime;
        private string _description;
        /// <summary>
        /// Initialized so AddParameter works on a new instance; assigning null through the setter
        /// makes it throw.
        /// </summary>
        private List<AlarmParameter> _parameters = new List<AlarmParameter>();
        private string _alarmSeverity;
        private string _alarmType;
        private double _Latitude;
        private double _Longitude;

        #endregion MEMBERS

        #region PROPERTIES

        /// <summary>
        /// Omnia unique Id
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OmniaID
        {
            get { return _omniaID; }
            set { _omniaID = value; }
        }

        /// <summary>
        /// Code referring to the alarm
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Omnia alarm unique Id
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid AlarmGUID
        {
            get { return _alarmGUID; }
            set { _alarmGUID = value; }
        }

        /// <summary>
        /// Star time for the alarm
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        /// <summary>
        /// End time for the alarm
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// General description for the alarm
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get { return _description; }
            set
            {
                if (String.IsNullOrEmpty(value) == false)
                {
                    // Same line-break stripping as the camera description: CRLF first, then lone
                    // LF and CR, then trim.
                    value = value.Replace("\r\n", "").Replace("\n", "").Replace("\r", "").Trim();
                }

                _description = value;
            }
        }

        /// <summary>
        /// The alarm parameters
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<AlarmParameter> Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        #endregion PROPERTIES

        #region METHODS

        /// <summary>
        /// Method for setting a paramter on the instance
        /// </summary>
        public void AddParameter(string parameterName, object parameterValue)
        {
            // Parameters are appended in call order, and Equals compares them by position, so the
            // order of AddParameter calls matters.
            AlarmParameter param = new AlarmParameter();
            param.Name = parameterName;
            param.Value = parameterValue;
            this.Parameters.Add(param);
        }

        /// <summary>
        /// Method for comparing two instances
        /// The compare is done on Code and all the parameters
        /// </summary>
        public bool Equals(AreaAlarm alarm)
        {
            // Equality covers only Code and the parameters; GUID, times, description, severity,
            // type and position are ignored.
            bool isEqual = false;

            if (alarm == null)
                return isEqual;

            if (this.Code == alarm.Code)
            {
                // Parameter lists of different length are never equal, even if one is a prefix of
                // the other.
                if (this.Parameters.Count == alarm.Parameters.Count)
                {
                    isEqual = true;

                    for (int i = 0; i < Parameters.Count; i++)
                    {
                        // Values are compared by ToString, so 1 (int) and "1" (string) count as
                        // equal; a null Value only equals another null Value.
                        isEqual = (this.Parameters[i].Name == alarm.Parameters[i].Name)
                            && ((this.Parameters[i].Value == null ? null : this.Parameters[i].Value.ToString())
                                == (alarm.Parameters[i].Value == null ? null : alarm.Parameters[i].Value.ToString()));

                        // Stops at the first mismatching pair, leaving isEqual false.
                        if (isEqual == false)
                            break;
                    }
                }
            }

            return isEqual;
        }

        #endregion METHODS

        /// <summary>
        /// The serverity of the alarm
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AlarmSeverity
        {
            get { return _alarmSeverity; }
            set { _alarmSeverity = value; }
        }

        /// <summary>
        /// Type of alarm
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AlarmType
        {
            get { return _alarmType; }
            set { _alarmType = value; }
        }

        /// <summary>
        /// Latitude position for the alarm
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Latitude
        {
            get { return _Latitude; }
            set { _Latitude = value; }
        }

        /// <summary>
        /// Longitude position for the alarm
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Longitude
        {
            get { return _Longitude; }
            set { _Longitude = value; }
        }
    }
}
