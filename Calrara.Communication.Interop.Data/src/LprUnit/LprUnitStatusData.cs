using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.LprUnit
{
    /// <summary>
    /// LprUnitStatusData is the basic class that is used by NMS for sending status information
    /// from simulators to the NMS server. This class is a generic wrapper for all types of
    /// LprUnit simulators.
    /// It is mandatory to specify at least a GUID, a status and the timestamp for each allocated instance of this class.
    /// </summary>
    [Serializable(), DataContract()]
    public class LprUnitStatusData
    {
        #region Private Members
        /// <summary>
        /// Status snapshot of one plate-reading unit. The GUID, status and timestamp are sent
        /// together.
        /// </summary>
        private Guid _gUID;
        private LprUnitStatusType _status;
        private DateTime _timeStamp;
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
        /// Status of the Device.
        /// </summary>
        [DataMember]
        public LprUnitStatusType Status
        {
            get { return _status; }
            // An unset status reads as the enum's default value.
            set { _status = value; }
        }

        /// <summary>
        /// Timestamp of the measurements data.
        /// </summary>
        [DataMember]
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            // An unset timestamp is DateTime.MinValue and is not rejected here.
            set { _timeStamp = value; }
        }
        #endregion
    }
}
