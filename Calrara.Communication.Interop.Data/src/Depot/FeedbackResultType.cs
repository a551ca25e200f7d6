namespace Calrara.Communication.Interop.Data.Depot
{
    /// <summary>
    /// Describes the result of an action
    /// </summary>
    public enum FeedbackResultType
    {
        /// <summary>
        /// This copy is kept in its own namespace; keep the values equal to the others.
        /// </summary>
        OK = 0,
        INTERNAL_ERROR = 1,
        ALREADY_EXISTING = 2,
        NOT_FOUND = 3,
        EDIT_FORBIDDEN = 4,
        MISSING_VALUES = 5,
    }
}
