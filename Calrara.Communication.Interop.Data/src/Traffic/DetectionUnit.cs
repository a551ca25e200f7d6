/*
 * Describes a detection unit and the detectors attached to it. The unit is linked to its
 * controller through ControllerGuid and placed by optional coordinates. Type and Description
 * follow the same rules as in Controller: Type takes 1 to 50 characters and upper-cases them, and
 * Description drops line breaks and trims. Detectors is null until a list is assigned.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	[Serializable()]
	[DataContract()]
	public class DetectionUnit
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

		/// <summary>
		/// Default for objects created with new. A null or empty value can never replace it,
		/// because the setter throws.
		/// </summary>
		private string _type = "SIMULATOR";

		/// <summary>
		/// Type
		/// </summary>
		[DataMember()]
		public string Type
		{
			get { return _type; }
			// Throws on null or empty input, throws when the value is longer than 50 characters,
			// and otherwise stores the invariant upper-case form, so "radar" becomes "RADAR". Data
			// contract deserialization runs this setter too.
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
		/// Held as a string, while Controller exposes its GuiID as a Guid.
		/// </summary>
		private string _controllerGuid;

		/// <summary>
		/// Controller Guid
		/// </summary>
		[DataMember()]
		public string ControllerGuid
		{
			get { return _controllerGuid; }
			set { _controllerGuid = value; }
		}

		private string _detectionUnitCode;

		/// <summary>
		/// Detection unit code
		/// </summary>
		[DataMember()]
		public string DetectionUnitCode
		{
			get { return _detectionUnitCode; }
			set { _detectionUnitCode = value; }
		}

		private string _description;

		/// <summary>
		/// Description
		/// </summary>
		[DataMember()]
		public string Description
		{
			get { return _description; }
			// Line breaks are removed rather than turned into spaces, so "Lane 1\nLane 2" becomes
			// "Lane 1Lane 2". A null or empty value passes through unchanged.
			set
			{
				if (!string.IsNullOrEmpty(value))
				{
					value = value.Replace("\r\n", "").Replace("\n", "").Replace("\r", "").Trim();
				}
				_description = value;
			}
		}

		private List<Detector> _detectors;

		/// <summary>
		/// List of detectors
		/// </summary>
		[DataMember()]
		public List<Detector> Detectors
		{
			get { return _detectors; }
			set { _detectors = value; }
		}

		private double? _latitude;

		/// <summary>
		/// Latitude
		/// </summary>
		[DataMember()]
		public double? Latitude
		{
			get { return _latitude; }
			set { _latitude = value; }
		}

		private double? _longitude;

		/// <summary>
		/// Longitude
		/// </summary>
		[DataMember()]
		public double? Longitude
		{
			get { return _longitude; }
			set { _longitude = value; }
		}
		#endregion
	}
}
