/*
 * Reports the live state of one controller: its status, operating mode, active plan and source, a
 * time stamp, and several views of its alarms. Setting BasicAlarms also rebuilds BasicAlarmsMask,
 * so the array of alarm numbers and the bit mask agree unless the mask is written afterwards.
 * Alarms and Parameters are lists that AddAlarm and AddParameter append to, each first replacing a
 * null or empty list with a new one.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	[DataContract()]
	public class ControllerStatusData
	{
		#region PROPERTIES and CONSTRUCTOR
        
        private string _guiID;

        /// <summary>
        /// GUI transaction ID
        /// </summary>
        [DataMember()]
        public string GuiID
        {
            get { return _guiID; }
            set { _guiID = value; }
        }
        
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

        private ControllerStatusType _controllerStatus;

        /// <summary>
        /// Controller status
        /// </summary>
        [DataMember()]
        public ControllerStatusType ControllerStatus
        {
            get { return _controllerStatus; }
            set { _controllerStatus = value; }
        }

        private ControllerOperatingModeType _operatingMode;

        /// <summary>
        /// Controller operating mode
        /// </summary>
        [DataMember()]
        public ControllerOperatingModeType ControllerOperatingMode
        {
            get { return _operatingMode; }
            set { _operatingMode = value; }
        }
		
		private int _customModeId;

        /// <summary>
        /// Controller custom mode ID
        /// </summary>
		[DataMember()]
		public int CustomModeId
		{
			get { return _customModeId; }
            set { _customModeId = value; }
		}
		
		/// <summary>
		/// The value is stored in _planId, although the property is named PlanProgressId.
		/// </summary>
		private int _planId;

        /// <summary>
        /// Controller plan ID
        /// </summary>
		[DataMember()]
		public int PlanProgressId
		{
			get { return _planId; }
            set { _planId = value; }
		}

        /// <summary>
        /// TIME_PLAN is the default only for objects created with new, because
        /// DataContractSerializer skips field initializers.
        /// </summary>
        private ControllerPlanType _planType = ControllerPlanType.TIME_PLAN;

        /// <summary>
        /// Controller plan Type
        /// </summary>
        [DataMember()]
        public ControllerPlanType PlanType
        {
            get { return _planType; }
            set { _planType = value; }
        }
		
		private int _sourceId;

        /// <summary>
        /// Controller source ID
        /// </summary>
		[DataMember()]
		public int SourceId
		{
			get { return _sourceId; }
            set { _sourceId = value; }
		}

        /// <summary>
        /// For each alarm number n in BasicAlarms, bit n-1 is set. The BasicAlarms setter
        /// overwrites this value whenever it runs.
        /// </summary>
        private uint _basicAlarmsMask;

        /// <summary>
        /// Controller basic alarms mask
        /// </summary>
        [DataMember()]
        public uint BasicAlarmsMask
        {
            get { return _basicAlarmsMask; }
            set { _basicAlarmsMask = value; }
        }

        private int[] _basicAlarms;

        /// <summary>
        /// Controller basic alarms
        /// </summary>
        [DataMember()]
        public int[] BasicAlarms
        {
            get { return _basicAlarms; }
            // Clears the mask, then ORs in one bit per alarm number at position number minus one.
            // For example, {1, 3} gives 1 | 4 = 5, and null gives 0. C# keeps only the low five
            // bits of a uint shift count, so only numbers 1 to 32 map to distinct bits: 33 lands
            // on bit 0 like 1, and 0 lands on bit 31. A repeated number sets the same bit again.
            set
            {
                BasicAlarmsMask = 0;
                if(value != null)
                {
                    for (int i = 0; i < value.Length; i++)
                    {
                        BasicAlarmsMask |= (uint)1 << (value[i] - 1);
                    }
                }
                _basicAlarms = value;
            }
        }

		/// <summary>
		/// Not tied to ExtendedAlarmsNumber; nothing here keeps that count equal to the array
		/// length.
		/// </summary>
		private ExtendedControllerAlarm[] _extendedAlarms;

		[DataMember()]
		public ExtendedControllerAlarm[] ExtendedAlarms
		{
			get { return _extendedAlarms; }
			set { _extendedAlarms = value; }
		}
		
		private int _extendedAlarmsNumber;
		[DataMember()]
		public int ExtendedAlarmsNumber
		{
			get { return _extendedAlarmsNumber; }
			set { _extendedAlarmsNumber = value; }
		}
		
		/// <summary>
		/// Starts as an empty list for objects created with new. After data contract
		/// deserialization it holds whatever the message carried, and is null if Alarms was absent.
		/// </summary>
		private List<ControllerAlarm> _alarms = new List<ControllerAlarm>();

		/// <summary>
		/// List of all the alarms of a controller
		/// </summary>
		[DataMember()]
		public List<ControllerAlarm> Alarms
		{
			get { return _alarms; }
			set { _alarms = value; }
		}

		/// <summary>
		/// Add alarm to the list of alarms
		/// </summary>
		/// <param name="alarm">Controller alarm</param>
		public void AddAlarm(ControllerAlarm alarm)
		{
			// Replaces a null list, and also an empty one, with a new list before adding. A caller
			// still holding the old empty list will not see the added alarm.
			if (_alarms == null || _alarms.Count == 0)
			{
				_alarms = new List<ControllerAlarm>();
			}

			// Adds through the property, which now returns the list just checked or created;
			// duplicates are not rejected.
			this.Alarms.Add(alarm);
		}

		private System.DateTime _timeStamp;

		[DataMember()]
		public System.DateTime TimeStamp
		{
			get { return _timeStamp; }
			set { _timeStamp = value; }
		}

        /// <summary>
        /// Indicates that the complete list of parameters was sent
        /// </summary>
        public bool bCompleteList { get; set; }
		
		/// <summary>
		/// Initialized like _alarms, with the same null case after deserialization.
		/// </summary>
		private List<ControllerStatusParameter> _parameters = new List<ControllerStatusParameter>();
		
		[DataMember()]
		public List<ControllerStatusParameter> Parameters
		{
			get { return _parameters; }
			set { _parameters = value; }
		}
		
		public void AddParameter(ControllerStatusParameter parameter)
		{
			// Follows the same rule as AddAlarm: a null or empty list is swapped for a new one,
			// then the parameter is appended.
			if (_parameters == null || _parameters.Count == 0)
			{
				_parameters = new List<ControllerStatusParameter>();
			}

			this.Parameters.Add(parameter);
		}
		#endregion
	}
}
