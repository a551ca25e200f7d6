namespace Calrara.Communication.Interop.Data.SoftwareModule
{
    /// <summary>
    /// Describes the status of a software module
    /// </summary>
    public enum SoftwareModuleStatusType
    {
        /// <summary>
        /// The numbering is explicit, and it is not a severity order: DOWN is 1 and UP is 3.
        /// </summary>
        NO_INFO = 0,
        DOWN = 1,
        RESTARTING = 2,
        UP = 3,
    }
}
