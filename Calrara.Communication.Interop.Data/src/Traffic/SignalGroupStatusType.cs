namespace Calrara.Communication.Interop.Data.Traffic
{
    /// <summary>
    /// The numbers in the summaries are external codes for each state, not the enum values. The
    /// enum values are implicit: NO_INFO is 0, GREEN 1, YELLOW 2, RED 3, PRE_GREEN 4, PRE_YELLOW 5,
    /// YELLOW_FLASH 6, GREEN_FLASH 7 and DARK 8. RED_YELLOW is pinned at 10, so 9 is unused, and
    /// the members after it count up from 10; for example, MINIMUM_GREEN is 11 and REST_GREEN is
    /// 12. Adding a member before RED_YELLOW shifts nothing after it, but adding one anywhere after
    /// it shifts every later value. Mapping between the codes and the states has to be written out
    /// explicitly; it cannot be done by arithmetic on the enum value.
    /// </summary>
    public enum SignalGroupStatusType
    {

        #region stati non-legati a codici

        NO_INFO,

        GREEN,

        YELLOW,

        RED,

        #endregion

        #region stati in accordo a codici di TrafficLights.vb

        /// <summary>
        /// 305  1a
        /// </summary>
        PRE_GREEN,
        /// <summary>
        /// 304	1b
        /// </summary>
        PRE_YELLOW,
        /// <summary>
        /// 401	1c
        /// </summary>
        YELLOW_FLASH,

        /// <summary>
        /// 4
        /// </summary>
        GREEN_FLASH,

        #region sconosciuti
        /// <summary>
        /// 2 sconosciuto
        /// </summary>
        DARK, 

       

        /// <summary>
        /// 308
        /// </summary>
        RED_YELLOW = 10, 

        /// <summary>
        /// 188
        /// </summary>
        MINIMUM_GREEN, 

        /// <summary>
        /// 112	
        /// </summary>
        REST_GREEN,

        /// <summary>
        /// 143	
        /// </summary>
        GREEN_EXT, 

        /// <summary>
        /// 151
        /// </summary>
        PAST_END_GREEN, 

        /// <summary>
        /// 184
        /// </summary>
        RED_CLEAR_MIN_RED, 

        /// <summary>
        /// 175
        /// </summary>
        REST_RED, 

        /// <summary>
        /// 190
        /// </summary>
        RED_WITH_REQ, 

        /// <summary>
        /// 183
        /// </summary>
        RED_WITH_PRI, 

        /// <summary>
        /// 206
        /// </summary>
        RED_PRIV, 

        /// <summary>
        /// 226
        /// </summary>
        RED_STOPPING, 

        /// <summary>
        /// 195
        /// </summary>
        START_STOP_INTERVAL, 

        /// <summary>
        /// 102
        /// </summary>
        SPECIAL_1, 

        /// <summary>
        /// 103
        /// </summary>
        SPECIAL_2, 

        /// <summary>
        /// 210
        /// </summary>
        DISABLE, 

        /// <summary>
        /// 404
        /// </summary>
        RED_FLASH, 

        /// <summary>
        /// 115
        /// </summary>
        START_UP_1, 

        /// <summary>
        /// 120
        /// </summary>
        START_UP_2, 

        /// <summary>
        /// 125
        /// </summary>
        START_UP_3, 


        /// <summary>
        /// 198
        /// </summary>
        REST_RED_NO_START, 

        /// <summary>
        /// 200
        /// </summary>
        RED_RESERV, 

        /// <summary>
        /// 201
        /// </summary>
        RED_WITH_REQ_NO_START, 

        /// <summary>
        /// 30
        /// </summary>
        MINIMUM_GREEN_MAX, 

        /// <summary>
        /// 33
        /// </summary>
        GREEN_EXT_INTERGREEN, 

        /// <summary>
        /// 45
        /// </summary>
        VAR_PAST_END_GREEN, 

        /// <summary>
        /// 48
        /// </summary>
        VAR_YELLOW                
        #endregion
        #endregion

    }
}
