namespace Calrara.Communication.Interop.Data.VbidUnit
{
    /// <summary>
    /// NO_INFO, UP and DOWN hold 0, 1 and 2, as in the variable message sign status.
    /// </summary>
    public enum VbidUnitStatusType
    {
        ///<summary>
        /// No information on Vbid unit. Initial status of the component.
        ///</summary>
        NO_INFO,

        ///<summary>
        /// All hardware and software and communication operational. Sign displays up
        ///</summary>
        UP,

        ///<summary>
        /// Complete failure or communication failure.
        ///</summary>
        DOWN
    }
}
