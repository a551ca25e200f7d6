using System.Collections.Generic;
using System.Xml.Serialization;
using Calrara.Server.Controllers.V1;

namespace Calrara.Server.Models
{
    /// <summary>
    /// Parking Houses
    /// </summary>
    [XmlRoot("ParkingHouses")]
    public class ParkingHouseContainer: List<ParkingHouse>
    {
    }

    /// <summary>
    /// Parking House
    /// </summary>
    public partial class ParkingHouse : Equipment, IParameters
    {
        /// <summary>
        /// ParkingHouse constructor
        /// </summary>
        public ParkingHouse()
        {
            // Initialized up front so the list is never null.
            this.Parameters = new List<EquipmentParameter>();
        }

        /// <summary>
        /// Capacity of the parking house.
        /// </summary>
        public int TotalPlaces { get; set; }

        /// <summary>
        /// Parking house parameters
        /// </summary>
        [XmlArrayItem("ParkingHouseParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }
    }
}
