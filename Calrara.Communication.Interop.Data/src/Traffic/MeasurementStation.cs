/*
 * Groups a list of detectors under a measurement station code and a string Guid. It is a data
 * contract that is also marked [Serializable], and it adds no logic of its own.
 */
using System.Collections.Generic;


namespace Calrara.Communication.Interop.Data.Traffic
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    
    [Serializable()]
    [DataContract()]
    public class MeasurementStation
    {
        #region PROPERTIES and CONSTRUCTOR

        private string _guid;

        /// <summary>
        /// Guid
        /// </summary>
        [DataMember()]
        public string Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }


        private string _measurementStationCode;

        /// <summary>
        /// Measurement station code
        /// </summary>
        [DataMember()]
        public string MeasurementStationCode
        {
            get { return _measurementStationCode; }
            set { _measurementStationCode = value; }
        }

        /// <summary>
        /// Null until a list is assigned, so callers must create it before adding detectors.
        /// </summary>
        private List<Detector> _detectors;

        /// <summary>
        /// Detectors 
        /// </summary>
        [DataMember()]
        public List<Detector> Detectors
        {
            get { return _detectors; }
            set { _detectors = value; }
        }
        #endregion
    }
}
