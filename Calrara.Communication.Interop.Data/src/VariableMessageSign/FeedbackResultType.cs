namespace Calrara.Communication.Interop.Data.VariableMessageSign
{
    /// <summary>
    /// Members take implicit values from 0 in declaration order, so reordering or inserting
    /// renumbers every later result if codes are passed as numbers. An unset field defaults to OK,
    /// value 0, which reads as success even when no feedback has yet arrived.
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
        /// A variable message sign with the given number already exists.
        /// </summary>
        ALREADY_EXISTING,

        /// <summary>
        /// Variable message sign not found by VMS number.
        /// </summary>
        NOT_FOUND,

        /// <summary>
        /// Deletion of variable message sign forbidden. A variable message sign cannot be
        /// deleted if it is used on any route.
        /// </summary>
        EDIT_FORBIDDEN,

        /// <summary>
        /// Cannot add variable message sign because of missing values or invalid values.
        /// </summary>
        MISSING_VALUES
    }
}
