/*
 * Carries the detector states reported for one controller: an array of per-detector values with a
 * declared count, a single status and Guid for a detection unit, and a time stamp.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Detector status data
	/// </summary>
	[DataContract()]
	public class DetectorStatusData
	{
		#region PROPERTIES and CONSTRUCTOR

        private string _controllerCode;

        /// <summary>
        /// Controller Code
        /// </summary>
        [DataMember()]
        public string ControllerCode
        {
            get { return _controllerCode; }
            set { _controllerCode = value; }
        }
        
		/// <summary>
		/// Set independently of DetectorStatus; nothing here checks that it matches the array
		/// length.
		/// </summary>
		private int _detectorsNumber;

        /// <summary>
        /// Detectors number
        /// </summary>
		[DataMember()]
		public int DetectorsNumber
		{
			get { return _detectorsNumber; }
            set { _detectorsNumber = value; }
		}

        /// <summary>
        /// Null until assigned.
        /// </summary>
        private DetectorStatusType[] _detectorStatus;

        /// <summary>
        /// Detector status
        /// </summary>
		[DataMember()]
		public DetectorStatusType[] DetectorStatus
		{
			get { return _detectorStatus; }
            set { _detectorStatus = value; }
		}


        private System.DateTime _timeStamp;

        /// <summary>
        /// Data timestamp
        /// </summary>
		[DataMember()]
		public System.DateTime TimeStamp
		{
			get { return _timeStamp; }
            set { _timeStamp = value; }
		}

        /// <summary>
        /// Stored as a Guid here, but as a string in DetectionUnit and DetectorTrafficMeasureData.
        /// </summary>
        private Guid _gUID;

        /// <summary>
        /// Detection unit GUID
        /// </summary>
		[DataMember()]
		public Guid GUID
		{
			get { return _gUID; }
            set { _gUID = value; }
		}


        private DetectorStatusType _status;


        /// <summary>
        /// Detection unit status
        /// </summary>
        [DataMember()]
        public DetectorStatusType Status
        {
            get { return _status; }
            set { _status = value; }
        }
		#endregion
	}
}
