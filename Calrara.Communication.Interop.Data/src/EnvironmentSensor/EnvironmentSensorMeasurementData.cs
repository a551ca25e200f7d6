using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Calrara.Communication.Interop.Data.EnvironmentSensor
{
    /// <summary>
    /// EnvironmentSensorMeasurementData is the basic class that is used by NMS for sending measurements
    /// from simulators to the NMS server. This class is a generic wrapper for all types of
    /// EnvironmentSensor simulators.
    /// It is mandatory to specify at least a GUID and the timestamp for each allocated instance of this class.
    /// </summary>
    [Serializable(), DataContract()]
    public class EnvironmentSensorMeasurementData
    {
        #region Private Members
        /// <summary>
        /// Carries a set of named measurements for one environment sensor, all taken at one
        /// timestamp.
        /// </summary>
        private Guid _gUID;
        private DateTime _timeStamp;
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
        /// Timestamp of the measurements data.
        /// </summary>
        [DataMember]
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            // Kind and range are not checked, so the caller decides whether the time is local or
            // UTC.
            set { _timeStamp = value; }
        }

        /// <summary>
        /// Measurements.
        /// </summary>
        [DataMember]
        public Dictionary<string, object> Measurements
        {
            // Values are typed as object, so whatever types are stored must be ones the serializer
            // knows on both sides.
            get { return this._measurements; }
            set { this._measurements = value; }
        }

        /// <summary>
        /// This function allows to add a name value pair for a measurement.
        /// Returns true if everything is ok, false if a measure with same name was already added
        /// </summary>
        /// <param name="measurementName"></param>
        /// <param name="measureValue"></param>
        /// <returns></returns>
        public bool AddMeasurement(String measurementName, object measureValue)
        {
            // Names are matched with a case-sensitive ordinal comparison.
            if (!this.Measurements.ContainsKey(measurementName))
            {
                this.Measurements.Add(measurementName, measureValue);
                return true;
            }
            // A duplicate name leaves the first value in place. The return value is the only sign
            // that the new value was dropped.
            return false;
        }
        #endregion

        /// <summary>
        /// Only objects built with new start with this empty dictionary. Deserialized objects hold
        /// what was received.
        /// </summary>
        private Dictionary<string, object> _measurements = new Dictionary<string, object>();
    }
}
