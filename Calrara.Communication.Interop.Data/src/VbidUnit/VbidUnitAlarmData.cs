using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.VbidUnit
{
    /// <summary>
    /// Class that represents a collection of Alarm for a Vbid Unit
    /// </summary>
    [Serializable, DataContract]
    public class VbidUnitAlarmData
    {
        #region member variables
        /// <summary>
        /// Class field - GUID
        /// </summary>
        private Guid _gUID;

        /// <summary>
        /// Class field - Alarms
        /// </summary>
        private List<VbidUnitAlarm> _alarms = new List<VbidUnitAlarm>();
        #endregion // member variables

        #region properties
        /// <summary>
        /// Property for the GUID field
        /// </summary>
        /// <value>GUID</value>
        [DataMember]
        public Guid GUID
        {
            get { return _gUID; }
            set { _gUID = value; }
        }

        /// <summary>
        /// Property for the Alarms field
        /// </summary>
        /// <value>Alarms</value>
        [DataMember]
        public List<VbidUnitAlarm> Alarms
        {
            // The initializer applies only to instances built in code, and the setter accepts
            // null. After such a null, AddAlarm throws.
            get { return _alarms; }
            set { _alarms = value; }
        }

        /// <summary>
        /// Adds a new alarm to the alarms list
        /// </summary>
        /// <param name="alarm">Alarm to be added</param>
        public void AddAlarm(VbidUnitAlarm alarm)
        {
            // The alarm is appended as given: null is accepted and no duplicate check is made.
            Alarms.Add(alarm);
        }
        #endregion // properties
    }
}
