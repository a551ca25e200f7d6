namespace Calrara.Communication.Interop.Data.Traffic
{
    /// <summary>
    /// Status of a detection unit
    /// </summary>
    public enum DetectionUnitStatusType
    {

        /// <summary>
        /// NO_INFO is 0 and is the default value.
        /// </summary>
        NO_INFO,

        UP,

        DOWN

       
    }
}
