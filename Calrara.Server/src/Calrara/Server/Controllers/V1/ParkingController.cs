/*
 * Declares the parking house types: a list container that serializes under the XML root
 * ParkingHouses, and an equipment item whose parameters serialize as ParkingHouseParameter
 * elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V1
{
	#region ParkingHouse
	[XmlRoot("ParkingHouses")]
	public class ParkingHouseContainer : List<ParkingHouse>
	{
		#region Constructor
		public ParkingHouseContainer()
			: base()
		{ }
		#endregion
	}

	public class ParkingHouse : Equipment, IParameters
	{
		#region Constructor
		public ParkingHouse()
			: base()
		{
			// The list starts empty, so a newly built house has no parameters rather than a null
			// list.
			Parameters = new List<EquipmentParameter>();
		}
		#endregion

		#region Properties

		[XmlArrayItem("ParkingHouseParameter", typeof(EquipmentParameter))]
		public List<EquipmentParameter> Parameters { get; set; }

		#endregion
	}
	#endregion
}
