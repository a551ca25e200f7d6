namespace Calrara.Communication.Interop.Data.Vehicle
{
    /// <summary>
    /// Information on result of operation performed on a vehicle entity.
    /// </summary>
    public enum FeedbackResultType
    {
        /// <summary>
        /// Vehicle installation PCs communication to client has just been
        /// established and a request for configuration has been sent to client.
        /// Client will take care of request and return a vehicle configuration
        /// message depending on result.
        /// </summary>
        OK,

        /// <summary>
        /// Installation PC could not interprete response from client.
        /// </summary>
        INTERNAL_ERROR,

        /// <summary>
        /// A vehicle with the given number already exists.
        /// </summary>
        ALREADY_EXISTING,

        /// <summary>
        /// Vehicle not found with vehicle number.
        /// </summary>
        NOT_FOUND,

        /// <summary>
        /// Edit of vehicle forbidden. A vehicle cannot be
        /// edited if it is on route.
        /// </summary>
        EDIT_FORBIDDEN,

        /// <summary>
        /// Cannot add vehicle because of missing values or invalid values.
        /// </summary>
        MISSING_VALUES
    }
}
