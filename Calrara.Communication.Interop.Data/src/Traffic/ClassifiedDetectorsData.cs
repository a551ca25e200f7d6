using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Traffic
{
    /// <summary>
    /// Class that represents a classified detectors event
    /// </summary>
    [Serializable, DataContract]
    public class ClassifiedDetectorsData
    {
        #region member variables
        /// <summary>
        /// Field for the detection unit guid
        /// </summary>
        private String _guid;

        /// <summary>
        /// Field for the total number of detectors of the unit
        /// </summary>
        private Int32 _detectorsNumber;

        /// <summary>
        /// Field for the number of classes of the detection Unit
        /// </summary>
        private Int32 _classesNumber;

        /// <summary>
        /// Field for an array with the gap time in seconds
        /// </summary>
        private Single[] _gap;

        /// <summary>
        /// Field for an array with the headway time in seconds
        /// </summary>
        private Single[] _headway;

        /// <summary>
        /// Field for an array with the vehicle length in seconds
        /// </summary>
        private Single[] _vehicleLength;

        /// <summary>
        /// Field for the classified data list
        /// </summary>
        private List<List<ClassifiedMeasure>> _classifiedData;

        /// <summary>
        /// Field with the timestamp for the data object
        /// </summary>
        private DateTime _timeStamp;
        #endregion // memer variables

        #region properties
        /// <summary>
        /// Property for the Guid number field
        /// </summary>
        /// <value>Guid value</value>
        [DataMember]
        public String Guid
        {
            // Unlike the other messages, the unit identifier here is a string rather than a Guid.
            // No format is enforced, so any text, including null, is accepted.
            get { return _guid; }
            set { _guid = value; }
        }

        /// <summary>
        /// Property for detectorsNumber number field
        /// </summary>
        /// <value>DetectorsNumber value</value>
        [DataMember]
        public Int32 DetectorsNumber
        {
            get { return _detectorsNumber; }
            set { _detectorsNumber = value; }
        }

        /// <summary>
        /// Property for classesNumber number field
        /// </summary>
        /// <value>ClassesNumber value</value>
        [DataMember]
        public Int32 ClassesNumber
        {
            // A count stored separately from the data; it stays correct only if whoever fills
            // ClassifiedData keeps it in step.
            get { return _classesNumber; }
            set { _classesNumber = value; }
        }

        /// <summary>
        /// Property for Gap array field
        /// </summary>
        /// <value>Gap value</value>
        [DataMember]
        public Single[] Gap
        {
            // Gap, Headway and VehicleLength are independent arrays. Nothing checks their lengths
            // against DetectorsNumber or against each other, so consumers must not index one by
            // the bounds of another.
            get { return _gap; }
            set { _gap = value; }
        }

        /// <summary>
        /// Property for Headway array field
        /// </summary>
        /// <value>Headway value</value>
        [DataMember]
        public Single[] Headway
        {
            get { return _headway; }
            set { _headway = value; }
        }

        /// <summary>
        /// Property for VehicleLength array field
        /// </summary>
        /// <value>VehicleLength value</value>
        [DataMember]
        public Single[] VehicleLength
        {
            get { return _vehicleLength; }
            set { _vehicleLength = value; }
        }

        /// <summary>
        /// Property for ClassifiedData list field
        /// </summary>
        /// <value>ClassifiedData value</value>
        [DataMember]
        public List<List<ClassifiedMeasure>> ClassifiedData
        {
            // Outer and inner lists are not checked against DetectorsNumber or ClassesNumber, and
            // any level may be null. Consumers must check the actual counts before indexing.
            get { return _classifiedData; }
            set { _classifiedData = value; }
        }

        /// <summary>
        /// Property for the TimeStamp field
        /// </summary>
        /// <value>TimeStamp value</value>
        [DataMember]
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }
        #endregion // properties
    }
}
