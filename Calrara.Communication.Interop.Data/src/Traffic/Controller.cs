/*
 * Holds the configuration of one traffic controller as a data contract. It carries the
 * controller's identifiers, a cleaned description, a priority and a validated type. It also holds
 * lists of intersections, detectors, signal groups, plans and parameters, plus an optional
 * position and network and operating contact fields. Only two setters do work: Description strips
 * line breaks, and Type checks the length and upper-cases the value; every other property stores
 * what it is given. The lists start null, so a caller must assign a list before adding to one.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	
	/// <summary>
	/// Marked both [Serializable] and [DataContract]. Field-based serializers write the private
	/// fields directly and skip the setters, while DataContractSerializer goes through the
	/// properties and so runs the checks in Description and Type.
	/// </summary>
	[Serializable()]
	[DataContract()]
	public class Controller
	{
		#region PROPERTIES and CONSTRUCTOR

		private Guid _guiID;
		[DataMember()]
		public Guid GuiID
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
		
		private string _description;
		
		/// <summary>
		/// Description
		/// </summary>
		[DataMember()]
		public string Description
		{
			get { return _description; }
			// Removes every CR and LF without putting a space in their place, then trims both
			// ends. For example "North\r\nGate " becomes "NorthGate", and "  " becomes an empty
			// string. Null and empty values are stored unchanged.
			set
			{
				if (!string.IsNullOrEmpty(value))
				{
					value = value.Replace("\r\n", "").Replace("\n", "").Replace("\r", "").Trim();
				}
				_description = value;
			}
		}

		/// <summary>
		/// MEDIUM applies only to instances created with new. DataContractSerializer builds objects
		/// without running field initializers, so a payload with no Priority leaves the enum's
		/// default value.
		/// </summary>
		private ObjectPriorityTypes _priority = ObjectPriorityTypes.MEDIUM;

		/// <summary>
		/// Priority
		/// </summary>
		[DataMember()]
		public ObjectPriorityTypes Priority
		{
			get { return _priority; }
            set { _priority = value; }
		}

		/// <summary>
		/// Default for objects created with new. The setter below can never restore it, because it
		/// rejects null and empty values.
		/// </summary>
		private string _type = "SIMULATOR";

		/// <summary>
		/// Type
		/// </summary>
		[DataMember()]
		public string Type
		{
			get { return _type; }
			// Accepts 1 to 50 characters and stores them upper-cased with invariant culture, so
			// "plc" is kept as "PLC". A null or empty value throws "Must be a not empty value!",
			// and 51 or more characters throw the length message. Data contract deserialization
			// assigns through this setter, so a message whose Type is empty fails to load.
			set
			{
				if (!string.IsNullOrEmpty(value) && value.Length <= 50)
				{
					_type = value.ToUpperInvariant();
				}
				else if (value != null && value.Length > 50)
				{
					throw new Exception("Type length must be <= 50!");
				}
				else
				{
					throw new Exception("Must be a not empty value!");
				}
			}
		}
		
		/// <summary>
		/// Null until assigned; the same holds for every list property below.
		/// </summary>
		private List<Intersection> _intersections;
		
		[DataMember()]
		public List<Intersection> Intersections
		{
			get { return _intersections; }
			set { _intersections = value; }
		}
		
		private List<Detector> _detectors;
		
		[DataMember()]
		public List<Detector> Detectors
		{
			get { return _detectors; }
			set { _detectors = value; }
		}
		
		private List<SignalGroup> _signalGroups;
		
		[DataMember()]
		public List<SignalGroup> SignalGroups
		{
			get { return _signalGroups; }
			set { _signalGroups = value; }
		}
		
		private List<ControllerPlan> _controllerPlans;
		
		[DataMember()]
		public List<ControllerPlan> ControllerPlans
		{
			get { return _controllerPlans; }
			set { _controllerPlans = value; }
		}
		
		private List<ControllerParameter> _controllerParameters;
		
		[DataMember()]
		public List<ControllerParameter> ControllerParameters
		{
			get { return _controllerParameters; }
			set { _controllerParameters = value; }
		}
		
		/// <summary>
		/// Both coordinates are nullable, so an unset position is kept apart from 0,0.
		/// </summary>
		private double? _latitude;
		
		[DataMember()]
		public double? Latitude
		{
			get { return _latitude; }
			set { _latitude = value; }
		}
		
		private double? _longitude;
		
		[DataMember()]
		public double? Longitude
		{
			get { return _longitude; }
			set { _longitude = value; }
		}
		
		private DateTime? _lastUpdate;
		
		[DataMember()]
		public DateTime? LastUpdate
		{
			get { return _lastUpdate; }
			set { _lastUpdate = value; }
		}
		
		private string _IP_Address;
		
		[DataMember()]
		public string IP_Address
		{
			get { return _IP_Address; }
			set { _IP_Address = value; }
		}
		
		private string _web;
		[DataMember()]
		public string Web_Url
		{
			get { return _web; }
			set { _web = value; }
		}
		
		private string _communicationPlant;
		[DataMember()]
		public string CommunicationPlant
		{
			get { return _communicationPlant; }
			set { _communicationPlant = value; }
		}
		
		private string _operatingContractor;
		[DataMember()]
		public string OperatingContractor
		{
			get { return _operatingContractor; }
			set { _operatingContractor = value; }
		}
		
		private string _operationResponsible;
		[DataMember()]
		public string OperationResponsible
		{
			get { return _operationResponsible; }
			set { _operationResponsible = value; }
		}
		
		private string _securityLevel1;
		[DataMember()]
		public string SecurityLevel1
		{
			get { return _securityLevel1; }
			set { _securityLevel1 = value; }
		}
		
		private string _securityLevel2;
		[DataMember()]
		public string SecurityLevel2
		{
			get { return _securityLevel2; }
			set { _securityLevel2 = value; }
		}
		
		
		/// <summary>
		/// Nullable, so an unset timeout stays distinct from zero; its unit is not fixed by this
		/// class.
		/// </summary>
		private int? _communicationTimeout;
		[DataMember()]
		public int? CommunicationTimeout
		{
			get { return _communicationTimeout; }
			set { _communicationTimeout = value; }
		}
		#endregion
	}
}
