namespace Calrara.Communication.Interop.Data.Area
{
    /// <summary>
    /// Describes the result of an action
    /// </summary>
    public enum FeedbackResultType
    {
        /// <summary>
        /// Same values as the other FeedbackResultType enums; converting between them is a plain
        /// cast.
        /// </summary>
        OK = 0,
        INTERNAL_ERROR = 1,
        ALREADY_EXISTING = 2,
        NOT_FOUND = 3,
        EDIT_FORBIDDEN = 4,
        MISSING_VALUES = 5,
    }
}
