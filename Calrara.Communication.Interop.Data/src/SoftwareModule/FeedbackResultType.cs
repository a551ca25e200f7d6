namespace Calrara.Communication.Interop.Data.SoftwareModule
{
    /// <summary>
    /// Describes the result of an action
    /// </summary>
    public enum FeedbackResultType
    {
        /// <summary>
        /// Keep these values equal to the FeedbackResultType copies in the other namespaces.
        /// </summary>
        OK = 0,
        INTERNAL_ERROR = 1,
        ALREADY_EXISTING = 2,
        NOT_FOUND = 3,
        EDIT_FORBIDDEN = 4,
        MISSING_VALUES = 5,
    }
}
