namespace Calrara.Communication.Interop.Data.VbidUnit
{
    /// <summary>
    /// Members and their implicit values match the variable message sign result codes one for one,
    /// OK through MISSING_VALUES as 0 to 5. Changing the order here alone breaks that match, and OK
    /// is the default for an unset field.
    /// </summary>
    public enum FeedbackResultType
    {
        /// <summary>
        /// Installation PCs communication to PISC PC established and a request for configuration has just been sent.
        /// The PISC PC will take care of the request and return a feedback message depending on the result.
        /// </summary>
        OK,

        /// <summary>
        /// Installation PC could not interprete the response from the PISC PC.
        /// </summary>
        INTERNAL_ERROR,

        /// <summary>
        /// A vbid unit with the given number already exists.
        /// </summary>
        ALREADY_EXISTING,

        /// <summary>
        /// Vbid unit not found by VBID number.
        /// </summary>
        NOT_FOUND,

        /// <summary>
        /// Deletion of vbid unit forbidden. A vbid unit cannot be
        /// deleted if it is used on any route.
        /// </summary>
        EDIT_FORBIDDEN,

        /// <summary>
        /// Cannot add vbid unit because of missing values or invalid values.
        /// </summary>
        MISSING_VALUES
    }
}
