namespace Calrara.Server.Models
{
    /// <summary>
    /// Parking house counts; nothing here enforces reserved plus not-reserved equalling the total.
    /// One class with ParkingHouse.cs: the equipment with its parameters and places.
    /// </summary>
    public partial class ParkingHouse : Equipment
    {
        private int _parkingSpaces;
        private int _reservedParkingSpaces;
        private int _notReservedParkingSpaces;

        /// <summary>
        /// Total spaces; for example 200 could split into 50 reserved and 150 not reserved.
        /// </summary>
        public int ParkingSpaces
        {
            get { return _parkingSpaces; }
            set { _parkingSpaces = value; }
        }

        public int ReservedParkingSpaces
        {
            get { return _reservedParkingSpaces; }
            set { _reservedParkingSpaces = value; }
        }

        public int NotReservedParkingSpaces
        {
            get { return _notReservedParkingSpaces; }
            set { _notReservedParkingSpaces = value; }
        }
    }
}
