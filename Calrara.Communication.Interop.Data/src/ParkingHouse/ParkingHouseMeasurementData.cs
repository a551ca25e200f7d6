using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Calrara.Communication.Interop.Data.ParkingHouse
{
    /// <summary>
    /// ParkingHouseMeasurementData is the basic class that is used by NMS for sending measurements
    /// from simulators to the NMS server. This class is a generic wrapper for all types of
    /// ParkingHouse simulators.
    /// It is mandatory to specify at least a GUID and the timestamp for each allocated instance of this class.
    /// </summary>
    [Serializable(), DataContract()]
    public class ParkingHouseMeasurementData
    {
        #region Private Members
        private Guid _gUID;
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
        /// Timestamp of the measurements data.
        /// </summary>
        [DataMember]
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        /// <summary>
        /// Dictionary of Measurements Name Value Pairs.
        /// </summary>
        [DataMember]
        public Dictionary<string, object> Measurements
        {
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
            // Keys follow the dictionary's default ordinal, case-sensitive comparison, so
            // "Occupancy" and "occupancy" are two separate measurements.
            if (!this.Measurements.ContainsKey(measurementName))
            {
                this.Measurements.Add(measurementName, measureValue);
                return true;
            }
            // A duplicate name is rejected, not overwritten, so the value added first is kept and
            // the new one is dropped.
            return false;
        }
        #endregion

        /// <summary>
        /// This initializer runs only when the object is built with new. The serializer does not
        /// run it, so after deserialization the dictionary is whatever was received.
        /// </summary>
        private Dictionary<string, object> _measurements = new Dictionary<string, object>();
    }
}
