using System;
using System.Collections.Generic;
using System.Runtime.Serialization;



namespace Calrara.Communication.Interop.Data.Traffic
{
    /// <summary>
    /// Contains measured traffic state values.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class MeasurementStationTrafficData
    {
        /// <summary>
        /// Measurement station Guid of the sender.
        /// </summary>
        private String _guid;
        /// <summary>
        /// Station identifier kept as a string, unlike the Guid-typed GUID on the alarm message, so
        /// its format is not checked.
        /// </summary>
        [DataMember]
        public String Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        /// <summary>
        /// Received Occupancy
        /// </summary>
        private Nullable<Single> _occupancy;
        /// <summary>
        /// Nullable so a value the station did not report stays null instead of being sent as zero.
        /// </summary>
        [DataMember]
        public Nullable<Single> Occupancy
        {
            get { return _occupancy; }
            set { _occupancy = value; }
        }
        /// <summary>
        /// Received Speed
        /// </summary>
        private Nullable<Single> _speed;
        [DataMember]
        public Nullable<Single> Speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        /// <summary>
        /// Received VehiclesCount
        /// </summary>
        private Nullable<Int32> _vehiclesCount;
        [DataMember]
        public Nullable<Int32> VehiclesCount
        {
            get { return _vehiclesCount; }
            set { _vehiclesCount = value; }
        }
        /// <summary>
        /// Received Gap
        /// </summary>
        private Nullable<Single> _gap;
        [DataMember]
        public Nullable<Single> Gap
        {
            get { return _gap; }
            set { _gap = value; }
        }
        /// <summary>
        /// Received Headway
        /// </summary>
        private Nullable<Single> _headway;
        [DataMember]
        public Nullable<Single> Headway
        {
            get { return _headway; }
            set { _headway = value; }
        }
        /// <summary>
        /// Received VehicleLength
        /// </summary>
        private Nullable<Single> _vehicleLength;
        [DataMember]
        public Nullable<Single> VehicleLength
        {
            get { return _vehicleLength; }
            set { _vehicleLength = value; }
        }
        /// <summary>
        /// Accuracy of the data.
        /// </summary>
        private Nullable<Single> _accuracy;
        [DataMember]
        public Nullable<Single> Accuracy
        {
            get { return _accuracy; }
            set { _accuracy = value; }
        }
        /// <summary>
        /// Received number of vehicole categories.
        /// </summary>
        private Int32 _classesNumber;
        /// <summary>
        /// Not nullable, unlike the measured values, so an unset count travels as zero.
        /// </summary>
        [DataMember]
        public Int32 ClassesNumber
        {
            get { return _classesNumber; }
            set { _classesNumber = value; }
        }
        /// <summary>
        /// Received list of vehicole categoritized data.
        /// </summary>
        private List<ClassifiedMeasure> _classifiedData;
        /// <summary>
        /// May be null, since nothing initializes it. ClassesNumber is set separately and is not
        /// kept equal to this list's count.
        /// </summary>
        [DataMember]
        public List<ClassifiedMeasure> ClassifiedData
        {
            get { return _classifiedData; }
            set { _classifiedData = value; }
        }
        /// <summary>
        /// Received time of the data.
        /// </summary>
        private DateTime _timeStamp;
        /// <summary>
        /// Sent as it is set; its DateTimeKind is not normalized here.
        /// </summary>
        [DataMember]
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }
    }
}
