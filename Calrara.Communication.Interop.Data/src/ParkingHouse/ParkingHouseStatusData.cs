using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.ParkingHouse
{
    /// <summary>
    /// ParkingHouseStatusData is the basic class that is used by NMS for sending status information
    /// from simulators to the NMS server. This class is a generic wrapper for all types of
    /// ParkingHouse simulators.
    /// It is mandatory to specify at least a GUID, a status and the timestamp for each allocated instance of this class.
    /// </summary>
    [Serializable(), DataContract()]
    public class ParkingHouseStatusData
    {
        #region Private Members
        /// <summary>
        /// Status message for one parking house. The GUID, status and timestamp are sent together
        /// as a single snapshot.
        /// </summary>
        private Guid _gUID;
        private ParkingHouseStatusType _status;
        private DateTime _timeStamp;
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
        /// Status of the Device.
        /// </summary>
        [DataMember]
        public ParkingHouseStatusType Status
        {
            // An unset status reads as the enum's default value, because the field is never
            // initialized.
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Timestamp of the measurements data.
        /// </summary>
        [DataMember]
        public DateTime TimeStamp
        {
            // An unset timestamp is DateTime.MinValue. Nothing here rejects it.
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }
        #endregion
    }
}
