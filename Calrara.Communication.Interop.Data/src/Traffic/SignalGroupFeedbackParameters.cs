/*
 * Holds the settings for polling a controller's signal-group feedback: an interval, four boolean
 * switches for signals, detectors, inputs and outputs, and input and output arrays of short
 * values. Every property is a plain stored value with no checks.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
	using System.Runtime.Serialization;

	[DataContract()]
	public class SignalGroupFeedbackParameters
	{
		#region PROPERTIES and CONSTRUCTOR

		private string _controllerCode;
		[DataMember()]
		public string ControllerCode
		{
			get { return _controllerCode; }
			set { _controllerCode = value; }
		}
		/// <summary>
		/// A plain int with no range check; its unit is not fixed here, and zero or negative values
		/// are stored as given.
		/// </summary>
		private int _pollingInterval;
		[DataMember()]
		public int PollingInterval
		{
			get { return _pollingInterval; }
			set { _pollingInterval = value; }
		}
		private bool _enableSignals;
		[DataMember()]
		public bool EnableSignals
		{
			get { return _enableSignals; }
			set { _enableSignals = value; }
		}
		private bool _enableDetectors;
		[DataMember()]
		public bool EnableDetectors
		{
			get { return _enableDetectors; }
			set { _enableDetectors = value; }
		}
		private bool _enableInput;
		[DataMember()]
		public bool EnableInput
		{
			get { return _enableInput; }
			set { _enableInput = value; }
		}
		private bool _enableOutput;
		[DataMember()]
		public bool EnableOutput
		{
			get { return _enableOutput; }
			set { _enableOutput = value; }
		}
		
		/// <summary>
		/// Both arrays are null until assigned, and their lengths are not checked against anything.
		/// </summary>
		private short[] _inputArray;
		[DataMember()]
		public short[] InputArray
		{
			get { return _inputArray; }
			set { _inputArray = value; }
		}
		
		private short[] _outputArray;
		[DataMember()]
		public short[] OutputArray
		{
			get { return _outputArray; }
			set { _outputArray = value; }
		}
		#endregion
	}
}
