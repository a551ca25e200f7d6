using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Calrara.Communication.Interop.Data.LprUnit
{
    /// <summary>
    /// LPR Unit Detection Alarm.
    /// </summary>
    [Serializable(), DataContract()]
    public class LprUnitAlarmData
    {
        #region Private Members
        /// <summary>
        /// Identifies the plate-reading unit that the listed alarms belong to.
        /// </summary>
        private Guid _gUID;
        #endregion

        #region Public Members
        /// <summary>
        /// GUID to identify the current LprUnit for which this class is instanced.
        /// </summary>
        [DataMember]
        public Guid GUID
        {
            get { return _gUID; }
            set { _gUID = value; }
        }

        /// <summary>
        /// List of Alarms. This list can contain all the ALARMS of the device. The receiving server will take care
        /// to start, refresh or stop the individual alarms on the repository if already existing or in case of non
        /// existing alarms the needed operations.
        /// </summary>
        [DataMember]
        public List<LprUnitAlarm> Alarms
        {
            // The list can hold every alarm of the device, so the receiver can compare it against
            // the alarms already stored.
            get { return this._alarms; }
            set { this._alarms = value; }
        }
        /// <summary>
        /// This function allows to add an alarm to the list.
        /// </summary>
        /// <param name="alarm"></param>
        public void AddAlarm(LprUnitAlarm alarm)
        {
            // Appends with no duplicate check, including for alarms that Equals would report as
            // the same.
            this.Alarms.Add(alarm);
        }
        #endregion

        /// <summary>
        /// This initializer is not run by the serializer, so after deserialization the list is the
        /// one that was received.
        /// </summary>
        List<LprUnitAlarm> _alarms = new List<LprUnitAlarm>();
    }
}
