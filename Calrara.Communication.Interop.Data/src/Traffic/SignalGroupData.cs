/*
 * Holds a snapshot of a controller's signal groups and detectors. It carries status arrays with
 * their declared counts, input and output channel activity, stage and cycle counters, and a time
 * stamp. Some members are public fields and others are properties, and all of them are data
 * members except tRecv. Counts and arrays are stored separately, with no check that they match.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
	using System;
	using System.Runtime.Serialization;

	[DataContract()]
	public class SignalGroupData
	{
		/// <summary>
		/// Nullable, so a missing stage stays distinct from 0; the same holds for IncrementalTag
		/// and the two cycle counters.
		/// </summary>
		[DataMember()]
		public int? Stage;

		/// <summary>
		/// Stored apart from InputActivity, with nothing tying it to that array's length; the same
		/// holds for NumberOfOutputChannels and OutputActivity.
		/// </summary>
		[DataMember()]
		public int NumberOfInputChannels;
		[DataMember()]
		public DetectorActivityStatusType[] InputActivity;
		[DataMember()]
		public int NumberOfOutputChannels;
		[DataMember()]
		public DetectorActivityStatusType[] OutputActivity;
		[DataMember()]
		public int? IncrementalTag;

		#region PROPERTIES and CONSTRUCTOR

        private string _controllerCode;
        [DataMember()]
        public string ControllerCode
        {
            get { return _controllerCode; }
            set { _controllerCode = value; }
        }
		
		private int _numberOfSignalGroups;
		[DataMember()]
		public int NumberOfSignalGroups
		{
			get { return _numberOfSignalGroups; }
			set { _numberOfSignalGroups = value; }
		}
		
		private int _numberOfDetectors;
		[DataMember()]
		public int NumberOfDetectors
		{
			get { return _numberOfDetectors; }
			set { _numberOfDetectors = value; }
		}
		
		private DetectorActivityStatusType[] _detectorActivityStatus;
		[DataMember()]
		public DetectorActivityStatusType[] DetectorActivityStatus
		{
			get { return _detectorActivityStatus; }
			set { _detectorActivityStatus = value; }
		}
		
		private SignalGroupStatusType[] _signalGroupStatus;
		[DataMember()]
		public SignalGroupStatusType[] SignalGroupStatus
		{
			get { return _signalGroupStatus; }
			set { _signalGroupStatus = value; }
		}

		private System.DateTime _timeStamp;

		[DataMember()]
		public System.DateTime TimeStamp
		{
			get { return _timeStamp; }
			set { _timeStamp = value; }
		}

        /// <summary>
        /// Has no DataMember attribute, so data contract serialization leaves it out, and a
        /// deserialized instance holds default(DateTime) here until code sets it.
        /// </summary>
        public System.DateTime tRecv { get; set; }

        private int? _cycleCounter;

        [DataMember()]
        public int? CycleCounter
        {
            get { return _cycleCounter; }
            set { _cycleCounter = value; }
        }
        private int? _baseCycleCounter;
        [DataMember()]
        public int? BaseCycleCounter
        {
            get { return _baseCycleCounter; }
            set { _baseCycleCounter = value; }
        }
		#endregion
	}
}
