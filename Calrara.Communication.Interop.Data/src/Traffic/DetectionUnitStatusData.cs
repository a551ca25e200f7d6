/*
 * Holds a time-stamped status report for one detection unit, keyed by a Guid. It also declares
 * ExtendedControllerAlarm, the three-byte holder used by ControllerStatusData.ExtendedAlarms.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
	using System;
	using System.Runtime.Serialization;

	[Serializable()]
	[DataContract()]
	public class DetectionUnitStatusData
	{
		#region PROPERTIES and CONSTRUCTOR

        private Guid _guiID;

        /// <summary>
        /// GUI transaction ID
        /// </summary>
        [DataMember()]
        public Guid GuiID
        {
            get { return _guiID; }
            set { _guiID = value; }
        }
        
        
		private DetectionUnitStatusType _statusType;
		[DataMember()]
		public DetectionUnitStatusType StatusType
		{
			get { return _statusType; }
			set { _statusType = value; }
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
		#endregion			
	}
	
	/// <summary>
	/// Carries three raw bytes and has no contract attributes, so DataContractSerializer handles it
	/// as a plain type through its public read/write properties. No meaning is given to the bytes
	/// here.
	/// </summary>
	public class ExtendedControllerAlarm
	{
		private byte byte1;
		private byte byte2;
		private byte byte3;
		public byte Byte1 
		{ 
			get { return byte1; }
			set { byte1 = value; } 
		}
		public byte Byte2 
		{ 
			get { return byte2; }
			set { byte2 = value; } 
		}
		public byte Byte3 
		{ 
			get { return byte3; }
			set { byte3 = value; } 
		}
	}
}
