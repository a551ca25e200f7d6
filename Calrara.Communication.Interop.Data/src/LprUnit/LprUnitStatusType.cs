namespace Calrara.Communication.Interop.Data.LprUnit
{
    /// <summary>
    /// Status of an LPR Unit
    /// </summary>
    public enum LprUnitStatusType
    {
        /// <summary>
        /// NO_INFO is 0, so it is the default when no status is set.
        /// </summary>
        NO_INFO, 

        UP, 

        DOWN
    }
}
