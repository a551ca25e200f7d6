using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Depot
{
	/// <summary>
	/// Depot description. Unlike the other device types it has no GUID, and its position is never
	/// null.
	/// </summary>
	[Serializable(), DataContract()]
	public class Depot
	{
		#region Private Members
		private string _code;
		
		/// <summary>
		/// Alphanumeric Fully Qualified Device code in the form of
		/// _AREANAME_-_NUMERIC-CD_-_DEVNAME_-_STRING-CD_
		/// </summary>
		[DataMember()]
		public string Code
		{
            get { return _code; }
            set { _code = value; }
		}
		/// <summary>
		/// Device Latitude
		/// </summary>
		[DataMember()]
        public double Latitude { get; set; }
		/// <summary>
		/// Device Longitude
		/// </summary>
		[DataMember()]
		public double Longitude { get; set; }
		#endregion
	}
}
