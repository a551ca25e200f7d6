/*
 * Carries one round of traffic measurements for the detectors of a controller. Accuracy, occupancy
 * and speed are float arrays, and vehicle counts are an int array. It also holds a declared
 * detector count, a time stamp and a string Guid. The class stores what it is given and checks
 * neither that the four arrays share a length nor that any of them matches DetectorsNumber.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
	using System;
	using System.Runtime.Serialization;

	[DataContract()]
	public class DetectorTrafficMeasureData
	{
		#region PROPERTIES and CONSTRUCTOR

        private string _controllerCode;
        
        /// <summary>
        /// Controller code
        /// </summary>
        [DataMember()]
        public string ControllerCode
        {
            get { return _controllerCode; }
            set { _controllerCode = value; }
        }
        
		private int _detectorsNumber;
		[DataMember()]
		public int DetectorsNumber
		{
			get { return _detectorsNumber; }
			set { _detectorsNumber = value; }
		}
		
		/// <summary>
		/// All four measurement arrays are null until assigned.
		/// </summary>
		private float[] _trafficMeasuresAccuracy;
		[DataMember()]
		public float[] TrafficMeasuresAccuracy
		{
			get { return _trafficMeasuresAccuracy; }
			set { _trafficMeasuresAccuracy = value; }
		}
		
		private float[] _trafficMeasuresOccupancy;
		[DataMember()]
		public float[] TrafficMeasuresOccupancy
		{
			get { return _trafficMeasuresOccupancy; }
			set { _trafficMeasuresOccupancy = value; }
		}
		
		private float[] _trafficMeasuresSpeed;
		[DataMember()]
		public float[] TrafficMeasuresSpeed
		{
			get { return _trafficMeasuresSpeed; }
			set { _trafficMeasuresSpeed = value; }
		}
		
		private int[] _trafficMeasuresVehiclesCount;
		[DataMember()]
		public int[] TrafficMeasuresVehiclesCount
		{
			get { return _trafficMeasuresVehiclesCount; }
			set { _trafficMeasuresVehiclesCount = value; }
		}

		/// <summary>
		/// Not nullable, so an unset time stamp reads as DateTime.MinValue.
		/// </summary>
		private System.DateTime _timeStamp;
		[DataMember()]
		public System.DateTime TimeStamp
		{
			get { return _timeStamp; }
			set { _timeStamp = value; }
		}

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
		#endregion
	}
}
