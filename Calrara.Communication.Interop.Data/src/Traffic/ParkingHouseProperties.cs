/*
 * Declares three internal property bags, for a parking house, its alarms and its status, with no
 * serialization attributes and no logic.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
	using System;
	using System.Collections.Generic;
    
    /// <summary>
    /// The three space counts are independent; nothing computes the reserved and unreserved counts
    /// or checks that they add up to ParkingSpaces.
    /// </summary>
    class ParkingHouse
	{
		public string Code { set; get; }
		public string Description { set; get; }

		public string Projection { set; get; }
		public double? Latitude { set; get; }
		public double? Longitude { set; get; }
		public int? Direction { set; get; }

		public int ParkingSpaces { set; get; }
		public int ReservedParkingSpaces { set; get; }
		public int NotReservedParkingSpaces { set; get; }
		public DateTime? LastUpdate { set; get; }

		public Guid GuiID { set; get; }
	}

	class ParkingHouseAlarms
	{
		public string Severity { set; get; }
		public string Type { set; get; }
		public string Code { set; get; }
		public string Description { set; get; }
		/// <summary>
		/// StartTime and UpdateTime are not nullable, while EndTime is, so only the end time can be
		/// left unset.
		/// </summary>
		public DateTime StartTime { set; get; }
		public DateTime UpdateTime { set; get; }
		public DateTime? EndTime { set; get; }
		public string Status { set; get; }
	}

	class ParkingHouseStatusData
	{
		public string parkingHouseStatus { set; get; }
		public DateTime parkingHouseStatusTime { set; get; }

		public List<ParkingHouseAlarms> Alarms { set; get; }
	}
}
