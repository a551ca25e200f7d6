namespace Calrara.Communication.Interop.Data.ParkingHouse
{
    /// <summary>
    /// Status of a parking house
    /// </summary>
    public enum ParkingHouseStatusType
    {
        /// <summary>
        /// NO_INFO is 0; the values rise in declaration order up to OTHER, which is 6.
        /// </summary>
        NO_INFO, 

        FAULTY, 

        SPACES, 

        FULL,

        ALMOST_FULL,

        CLOSED,

        OTHER
    }
}
