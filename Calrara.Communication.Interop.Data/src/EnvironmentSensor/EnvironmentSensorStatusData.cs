using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.EnvironmentSensor
{
    /// <summary>
    /// EnvironmentSensorStatusData is the basic class that is used by NMS for sending status information
    /// from simulators to the NMS server. This class is a generic wrapper for all types of
    /// EnvironmentSensor simulators.
    /// It is mandatory to specify at least a GUID, a status and the timestamp for each allocated instance of this class.
    /// </summary>
    [Serializable(), DataContract()]
    public class EnvironmentSensorStatusData
    {
        #region Private Members
        /// <summary>
        /// Status snapshot of one environment sensor. Status and Health are reported separately at
        /// a single timestamp.
        /// </summary>
        private Guid _gUID;
        private DateTime _timeStamp;
        private EnvironmentSensorStatusType _status;
        private EnvironmentSensorHealthType _health;
        #endregion

        #region Public Members
        /// <summary>
        /// GUID to identify the current EnvironmentSensor for which this class is instanced.
        /// </summary>
        [DataMember]
        public Guid GUID
        {
            get { return _gUID; }
            set { _gUID = value; }
        }
        /// <summary>
        /// Timestamp of the status.
        /// </summary>
        [DataMember]
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            // An unset timestamp is DateTime.MinValue.
            set { _timeStamp = value; }
        }

        /// <summary>
        /// Status of the Device in the EnvironmentSensor application layer.
        /// </summary>
        [DataMember]
        public EnvironmentSensorStatusType Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Health of the Device in the EnvironmentSensor application layer.
        /// </summary>
        [DataMember]
        public EnvironmentSensorHealthType Health
        {
            // An unset health value reads as the enum's default.
            get { return _health; }
            set { _health = value; }
        }
        #endregion
    }
}
