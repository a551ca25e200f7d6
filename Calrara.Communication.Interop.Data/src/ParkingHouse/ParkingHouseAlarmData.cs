using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Calrara.Communication.Interop.Data.ParkingHouse
{
    /// <summary>
    /// ParkingHouseAlarmData is the basic class that is used by NMS for sending alarms
    /// from simulators to the NMS server. This class is a generic wrapper for all types of
    /// ParkingHouse simulators.
    /// It is mandatory to specify at least a GUID for each allocated instance of this class.
    /// On a single communication multiple ParkingHouseAlarm can be specified.
    /// </summary>
    [Serializable(), DataContract()]
    public class ParkingHouseAlarmData
    {
        #region Private Members
        /// <summary>
        /// Identifies the parking house that all the alarms in this message belong to.
        /// </summary>
        private Guid _gUID;
        #endregion

        #region Public Members
        /// <summary>
        /// GUID to identify the current ParkingHouse for which this class is instanced.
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
        public List<ParkingHouseAlarm> Alarms
        {
            // Returns the live list, so changes made through the getter change this object.
            get { return this._alarms; }
            set { this._alarms = value; }
        }
        /// <summary>
        /// This function allows to add an alarm to the list.
        /// </summary>
        /// <param name="alarm"></param>
        public void AddAlarm(ParkingHouseAlarm alarm)
        {
            // Appends with no check for duplicates. Adding the same alarm twice sends it twice.
            this.Alarms.Add(alarm);
        }
        #endregion

        /// <summary>
        /// Only a new instance starts with an empty list. After deserialization the list is the one
        /// that was received.
        /// </summary>
        List<ParkingHouseAlarm> _alarms = new List<ParkingHouseAlarm>();
    }
}
