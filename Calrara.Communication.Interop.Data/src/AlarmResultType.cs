namespace Calrara.Communication.Interop.Data
{
    /// <summary>
    /// Holds data upon from what action the adapter's alarms has caused.
    /// </summary>
    public enum AlarmResultType
    { 
        /// <summary>
        /// Internal error has occurred
        /// </summary>
        INTERNAL_ERROR,

        /// <summary>
        /// Action performed with succes
        /// </summary>
        OK,

        /// <summary>
        /// Alarm already existing in DB
        /// </summary>
        ALREADY_EXISTING,

        /// <summary>
        /// Alarm not found in DB, thus not able to modify
        /// </summary>
        NOT_FOUND,

        /// <summary>
        /// Unchanged alarm (not allowed to modify)
        /// </summary>
        EDIT_FORBIDDEN,

        /// <summary>
        /// Missing required values in the alarm (if MANAGE remove alarm, only Alarm type and VMA GUID are required)
        /// </summary>
        MISSING_VALUES
    }
}
