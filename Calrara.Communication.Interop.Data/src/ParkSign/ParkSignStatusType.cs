namespace Calrara.Communication.Interop.Data.ParkSign
{
    /// <summary>
    /// Status of a park sign
    /// </summary>
    public enum ParkSignStatusType
    {
        /// <summary>
        /// Implicit values 0 to 6; adding members before OTHER changes OTHER's value.
        /// </summary>
        NO_INFO, 

        UP, 

        DOWN, 

        UP_NOK, 

        UP_NOK_INV, 

        NO_DATA, 

        OTHER
    }
}
