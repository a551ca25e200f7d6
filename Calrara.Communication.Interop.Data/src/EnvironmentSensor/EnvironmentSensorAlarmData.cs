using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Calrara.Communication.Interop.Data.EnvironmentSensor
{
    /// <summary>
    /// This class represents the Alarm Data associated to EnvironmentSensor, it must be used to fill
    /// a list of alarms to be sent to the NMS Server Core.
    /// It is mandatory to specify at least a GUID for each allocated instance of this class.
    /// On a single communication multiple EnvironmentSensorAlarm can be specified.
    /// </summary>
    [Serializable(), DataContract()]
    public class EnvironmentSensorAlarmData
    {
        #region Private Members
        /// <summary>
        /// Identifies the environment sensor that all the alarms in this message belong to.
        /// </summary>
        private Guid _gUID;
        #endregion

        #region Public Members
        /// <summary>
        /// GUID to identify the current EnvironmentSensor for which this class is instanced.
        /// </summary>
        [DataMember]
        public Guid GUID
        {
            get { return _gUID; }
            set { _gUID = value; }
        }
        /// <summary>
        /// This is the list of alarms
        /// </summary>
        [DataMember]
        public List<EnvironmentSensorAlarm> Alarms
        {
            get
            {
                // Returns the live list, so changes made through it change this object.
                return this._alarms;
            }
            set
            {
                this._alarms = value;
            }
        }
        /// <summary>
        /// This function allows to add an alarm to the list.
        /// </summary>
        /// <param name="alarm"></param>
        public void AddAlarm(EnvironmentSensorAlarm alarm)
        {
            // Appends with no duplicate check, so the same alarm can appear more than once.
            this.Alarms.Add(alarm);
        }
        #endregion

        /// <summary>
        /// The serializer does not run this initializer, so after deserialization the list is what
        /// was received.
        /// </summary>
        List<EnvironmentSensorAlarm> _alarms = new List<EnvironmentSensorAlarm>();
    }
}
