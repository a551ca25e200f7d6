namespace Calrara.Communication.Interop.Data.ParkingHouse
{
    /// <summary>
    /// Describes the result of an action
    /// </summary>
    public enum FeedbackResultType
    {
        /// <summary>
        /// Kept in its own namespace; its values match the other FeedbackResultType enums.
        /// </summary>
        OK = 0,
        INTERNAL_ERROR = 1,
        ALREADY_EXISTING = 2,
        NOT_FOUND = 3,
        EDIT_FORBIDDEN = 4,
        MISSING_VALUES = 5,
    }
}
