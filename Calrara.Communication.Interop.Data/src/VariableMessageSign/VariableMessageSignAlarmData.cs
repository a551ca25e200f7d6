using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.VariableMessageSign
{
    /// <summary>
    /// Class that represents a collection of Alarm for a Variable Message Sign
    /// </summary>
    [Serializable, DataContract]
    public class VariableMessageSignAlarmData
    {
        #region member variables
        /// <summary>
        /// Class field - GUID
        /// </summary>
        private Guid _gUID;

        /// <summary>
        /// Class field - Alarms
        /// </summary>
        private List<VariableMessageSignAlarm> _alarms = new List<VariableMessageSignAlarm>();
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
        public List<VariableMessageSignAlarm> Alarms
        {
            get { return _alarms; }
            // Null is accepted here; after it, AddAlarm throws.
            set { _alarms = value; }
        }

        /// <summary>
        /// Adds a new alarm to the alarms list
        /// </summary>
        /// <param name="alarm">Alarm to be added</param>
        public void AddAlarm(VariableMessageSignAlarm alarm)
        {
            // Appends as given, with no null or duplicate check.
            Alarms.Add(alarm);
        }
        #endregion // properties
    }
}
