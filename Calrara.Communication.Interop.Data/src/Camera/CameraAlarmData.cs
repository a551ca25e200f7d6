/*
 * Groups the alarms for one camera, identified by GUID, into a serializable container. AddAlarm
 * appends to its Alarms list, the same shape as the area alarm container.
 */
using System;
using System.Collections.Generic;

namespace Calrara.Communication.Interop.Data.Camera
{
    /// <summary>
    /// Holds data upon to cameras alarming.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CameraAlarmData
    {
        #region MEMBERS

        Guid _gUID;
        /// <summary>
        /// Initialized so AddAlarm works on a fresh instance. If null is later assigned through
        /// Alarms, AddAlarm throws NullReferenceException.
        /// </summary>
        List<CameraAlarm> _alarms = new List<CameraAlarm>();

        #endregion MEMBERS

        #region PROPERTIES

        /// <summary>
        /// The cameras GUID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid GUID
        {
            get { return _gUID; }
            set { _gUID = value; }
        }

        /// <summary>
        /// Camera alarms
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<CameraAlarm> Alarms
        {
            get { return _alarms; }
            set { _alarms = value; }
        }



        #endregion PROPERTIES

        #region METHODS

        /// <summary>
        /// Appends in arrival order without checking for null or duplicate alarms.
        /// </summary>
        public void AddAlarm(CameraAlarm alarm)
        {
            this.Alarms.Add(alarm);
        }

        #endregion METHODS
    }
}
