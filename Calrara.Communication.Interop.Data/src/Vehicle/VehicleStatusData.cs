/*
 * Holds a serializable snapshot of one vehicle's status: its GUID, its position, a status type and
 * a timestamp. The properties only store and return their fields, with no validation or
 * conversion.
 */
using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Vehicle
{
	[Serializable]
    [DataContract]
	public class VehicleStatusData
	{
        #region Private members
        private Guid _gUID = new Guid();
        /// <summary>
        /// Position is stored as float, which keeps only about seven significant digits, while
        /// VehicleAlarm uses double. A value such as 51.123456 can therefore come back slightly
        /// rounded.
        /// </summary>
        private float _longitude = new float();
        private float _latitude = new float();
        private VehicleStatusType _statusType = new VehicleStatusType();
        /// <summary>
        /// new DateTime() is DateTime.MinValue with an unspecified Kind, and TimeStamp keeps that
        /// value until it is assigned.
        /// </summary>
        private DateTime _timeStamp = new DateTime();
        #endregion Private members
        #region Public members
	    #region Properties
        [DataMember]
        public Guid GUID
        {
            get { return _gUID; }
            set { _gUID = value; }
        }

        [DataMember]
        public float Longitude
        {
            get { return _longitude; }
            set { _longitude = value; }
        }

        [DataMember]
        public float Latitude
        {
            get { return _latitude; }
            set { _latitude = value; }
        }

        [DataMember]
        public VehicleStatusType Status
        {
            get { return _statusType; }
            set { _statusType = value; }
        }

        [DataMember]
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }
	    #endregion Properties
        #endregion Public members
	}
}
