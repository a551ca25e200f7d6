namespace Calrara.Communication.Interop.Data.VariableMessageSign
{
    /// <summary>
    /// Values are implicit and positional: NO_INFO is 0 and the default, so an unassigned status
    /// reads as "no information". Deprecated members stay in place because removing one shifts
    /// later values; FAILURE is 4 only because PARTIAL_UP holds 3. Add new states at the end.
    /// </summary>
    public enum VariableMessageSignStatusType 
    {
        ///<summary>
        /// No information on variable message sign. Initial status of the component.
        ///</summary>
        NO_INFO,
        
        ///<summary>
        /// All hardware and software and communication operational. Sign displays up
        ///</summary>
        UP,
        
        ///<summary>
        /// Complete failure or communication failure.
        ///</summary>
        DOWN,

        ///<deprecated />
        PARTIAL_UP,

        ///<summary>
        /// Communication broken or one or more hardware components broken, but variable message sign works
        ///</summary>
        FAILURE,

        ///<summary>
        /// Communication works, but variable message sign not in use
        ///</summary>
        CONNECTED_BUT_NOT_USED,

        ///<deprecated />
        UP_AND_RUNNING,
        
        ///<deprecated />
        LOW_PRIORITY_FAULT,
        
        ///<deprecated />
        MEDIUM_PRIORITY_FAULT,
        
        ///<deprecated />
        HIGH_PRIORITY_FAULT,

        ///<deprecated />
        NOT_CONNECTED,

        ///<deprecated />
        COMMUNICATION_BROKEN,

        ///<deprecated />
        LOCAL_CONTROL,

        ///<deprecated />
        MANUAL_MODE,

        ///<deprecated />
        EMULATION_MODE
    }
}
