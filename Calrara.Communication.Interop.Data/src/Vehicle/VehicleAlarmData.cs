/*
 * Groups vehicle alarms under one GUID as a serializable data contract. Alarms starts as an empty
 * list, and AddAlarm appends to it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Vehicle
{
	[Serializable]
    [DataContract]
	public class VehicleAlarmData
	{
        #region Private members
        private List<VehicleAlarm> _alarms = new List<VehicleAlarm>();
        private Guid _gUID = new Guid();
        #endregion Private members

        #region Properties
        [DataMember]
        public Guid GUID
        {
            get { return _gUID; }
            set { _gUID = value; }
        }

        [DataMember]
        public List<VehicleAlarm> Alarms
        {
            get { return _alarms; }
            set { _alarms = value; }
        }
        #endregion Properties

        #region Public methods
        /// <summary>
        /// Appends to the end of the list with no null or duplicate check, so alarms keep the order
        /// they were added in.
        /// </summary>
        public void AddAlarm(VehicleAlarm alarm)
        {
            Alarms.Add(alarm);
        }
        #endregion Public methods
    }
}
