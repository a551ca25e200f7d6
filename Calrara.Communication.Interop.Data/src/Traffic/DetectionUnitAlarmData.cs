/*
 * Groups the alarms reported for one detection unit with its Guid and numeric identifier so the
 * set can be serialized as one data contract; callers fill it with AddAlarm or by assigning a
 * whole list.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;



namespace Calrara.Communication.Interop.Data.Traffic
{
    /// <summary>
    /// Holds the detection unit alarms.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class DetectionUnitAlarmData
    {
        private Guid _gUID;
        [DataMember]
        public Guid GUID
        {
            get { return _gUID; }
            set { _gUID = value; }
        }
        private int _calraraID;
        [DataMember]
        public int CalraraID
        {
            get { return _calraraID; }
            set { _calraraID = value; }
        }
        /// <summary>
        /// The initializer gives every constructed instance an empty list, so AddAlarm works
        /// without any prior setup.
        /// </summary>
        private List<DetectionUnitAlarm> _alarms = new List<DetectionUnitAlarm>();
        [DataMember]
        public List<DetectionUnitAlarm> Alarms
        {
            get { return _alarms; }
            set { _alarms = value; }
        }

        /// <summary>
        /// Appends through the Alarms property, so it adds to whichever list was last assigned; it
        /// requires that list to be non-null.
        /// </summary>
        public void AddAlarm(DetectionUnitAlarm alarm)
        {
            Alarms.Add(alarm);
        }
    }
}
