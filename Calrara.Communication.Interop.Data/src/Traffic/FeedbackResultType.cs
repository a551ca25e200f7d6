namespace Calrara.Communication.Interop.Data.Traffic
{
    /// <summary>
    ///  Enumerazione che definisce il risultato dell'azione
    /// </summary>
    public enum FeedbackResultType
    {
        /// <summary>
        /// Same numbering as the FeedbackResultType enums in the other domain namespaces.
        /// </summary>
        OK = 0,
        INTERNAL_ERROR = 1,
        ALREADY_EXISTING = 2,
        NOT_FOUND = 3,
        EDIT_FORBIDDEN = 4,
        MISSING_VALUES = 5,
    }
}
