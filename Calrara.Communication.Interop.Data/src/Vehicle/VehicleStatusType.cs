namespace Calrara.Communication.Interop.Data.Vehicle
{
    /// <summary>
    /// Vehicle status is used for indicating special tasks to system users.
    /// </summary>
    /// <remarks> 
    /// Vehicle status types typically are IDLE and ON_DUTY to indicate if
    /// vehicle takes passengers or not. Other vehicle tasks are OUT_OF_AREA,
    /// EMERGENCY and DEPOT. An overview of vehicle status types and their
    /// privileges is given in the system specification.
    /// </remarks>
    public enum VehicleStatusType 
    { 
        /// <summary>
        /// The vehicle is idle. The vehicle is not on duty and the vehicle is not on route.
        /// </summary>
        IDLE,

        /// <summary>
        /// The vehicle is on duty, and the vehicle is or has been on a route.
        /// </summary>
        ON_DUTY,

        /// <summary>
        /// The vehicle is out of the public transport area. 
        /// This should not be used for special privileges other than passenger info does not display anything for this vehicle.
        /// </summary>
        OUT_OF_AREA,

        /// <summary>
        /// The vehicle requests immediate assistance.
        /// </summary>
        EMERGENCY,

        /// <summary>
        /// The vehicle is at depot.
        /// </summary>
        DEPOT
    }
}
