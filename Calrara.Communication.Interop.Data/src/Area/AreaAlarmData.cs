/*
 * Groups the alarms that belong to one area, identified by GUID, into a serializable container
 * whose AddAlarm appends to the Alarms list.
 */
using System;
using System.Collections.Generic;

namespace Calrara.Communication.Interop.Data.Area
{
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class AreaAlarmData
    {
        #region MEMBERS

        private Guid _gUID;
        /// <summary>
        /// Initialized so AddAlarm works on a new instance. Assigning null through the Alarms
        /// setter makes AddAlarm throw.
        /// </summary>
        private List<AreaAlarm> _alarms = new List<AreaAlarm>();

        #endregion MEMBERS

        #region PROPERTIES

        /// <summary>
        /// The area GUID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid GUID
        {
            get { return _gUID; }
            set { _gUID = value; }
        }

        /// <summary>
        /// Area alarms
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<AreaAlarm> Alarms
        {
            get { return _alarms; }
            set { _alarms = value; }
        }

        #endregion PROPERTIES

        #region METHODS

        /// <summary>
        /// There is no null or duplicate check, so the same alarm can be added more than once.
        /// </summary>
        public void AddAlarm(AreaAlarm alarm)
        {
            this.Alarms.Add(alarm);
        }

        #endregion METHODS
    }
}
