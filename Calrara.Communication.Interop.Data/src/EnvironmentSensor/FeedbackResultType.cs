namespace Calrara.Communication.Interop.Data.EnvironmentSensor
{
    /// <summary>
    /// Describes the result of an action
    /// </summary>
    public enum FeedbackResultType
    {
        /// <summary>
        /// These values must stay equal to the FeedbackResultType copies in the other namespaces.
        /// </summary>
        OK = 0,
        INTERNAL_ERROR = 1,
        ALREADY_EXISTING = 2,
        NOT_FOUND = 3,
        EDIT_FORBIDDEN = 4,
        MISSING_VALUES = 5,
    }
}
