/*
 * Represents one vehicle alarm as a data contract. It holds identifiers, a code, a start time and
 * an optional end time, a description, severity, type, position and an ordered list of named
 * parameters. The Description setter removes line breaks before storing the text. AddParameter
 * appends to the Parameters list, which starts out empty. Equals decides whether two alarms match
 * by looking only at Code and at the parameters, pair by pair in list order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Vehicle
{
	[Serializable]
	[DataContract]
	public class VehicleAlarm
	{
        #region Private members
        private int _calraraID = new int();
        private string _code;
        private List<AlarmParameter> _parameters = new List<AlarmParameter>();
        private Guid _alarmGUID = new Guid();
        private DateTime _startTime = new DateTime();
        /// <summary>
        /// new DateTime?() gives null, so EndTime stays unset until a caller assigns it.
        /// </summary>
        private DateTime? _endTime = new DateTime?();
        private string _description;
        private string _alarmSeverity;
        private string _alarmType;
        private double _Latitude = 0;
        private double _Longitude = 0;
        #endregion Private members
        #region Constructor
        #endregion Constructor

        #region Properties
        [DataMember]
        public int CalraraID
        {
            get
            {
                return _calraraID;
            }
            set
            {
                _calraraID = value;
            }
        }

        [DataMember]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        [DataMember]
        public Guid AlarmGUID
        {
            get
            {
                return _alarmGUID;
            }
            set
            {
                _alarmGUID = value;
            }
        }

        [DataMember]
        public DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        [DataMember]
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        [DataMember]
        public string Description
        {
            get { return _description; }
            set 
            {
                // Null or empty text is stored unchanged. Otherwise "\r\n" is replaced first so
                // that a Windows break goes as one unit, then lone "\n" and "\r" are removed, then
                // the text is trimmed. No space is put in, so " Low\r\nfuel \n" is stored as
                // "Lowfuel".
                if(!string.IsNullOrEmpty(value))
                {
                    value = value.Replace("\r\n", "").Replace("\n", "").Replace("\r", "").Trim();
                }
                _description = value; 
            }
        }

        [DataMember]
        public List<AlarmParameter> Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }
        #endregion Properties


        #region Public  methods
        /// <summary>
        /// Adds the parameter to the end of the list without checking for a duplicate name.
        /// Insertion order matters because Equals compares parameters by index.
        /// </summary>
        public void AddParameter(string parameterName, object parameterValue)
        {
            AlarmParameter parameter = new AlarmParameter();
            parameter.Name = parameterName;
            parameter.Value = parameterValue;
            Parameters.Add(parameter);
        }

        /// <summary>
        /// Only Code and Parameters are compared; times, description, severity, type and position
        /// are ignored. Values are compared through ToString(), so an int 5 and a string "5" count
        /// as equal.
        /// </summary>
        public bool Equals(VehicleAlarm alarm)
        {
            if (alarm == null)
            {
                return false;
            }
            else
            {
                // The count check comes before the loop, so index i is always valid in both lists.
                if (this.Code == alarm.Code && this.Parameters.Count == alarm.Parameters.Count)
                {
                    for (int i = 0; i < this.Parameters.Count; i++)
                    {
                        // A null Value equals only another null Value.
                        if (this.Parameters[i].Name != alarm.Parameters[i].Name || (this.Parameters[i].Value == null ? null : this.Parameters[i].Value.ToString()) != (alarm.Parameters[i].Value == null ? null : alarm.Parameters[i].Value.ToString()))
                        {
                            return false;
                        };
                    }
                    return true;
                }
                return false;
            }
        }
        #endregion Public methods

        [DataMember]
        public string AlarmSeverity
        {
            get
            {
                return _alarmSeverity;
            }
            set
            {
                _alarmSeverity = value;
            }
        }

        [DataMember]
        public string AlarmType
        {
            get
            {
                return _alarmType;
            }
            set
            {
                _alarmType = value;
            }
        }

        [DataMember]
        public double Latitude
        {
            get
            {
                return _Latitude;
            }
            set
            {
                _Latitude = value;
            }
        }

        [DataMember]
        public double Longitude
        {
            get
            {
                return _Longitude;
            }
            set
            {
                _Longitude = value;
            }
        }
    }
}
