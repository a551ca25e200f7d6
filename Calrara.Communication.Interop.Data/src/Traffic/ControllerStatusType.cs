/*
 * Controller status codes; the first group runs implicitly from NO_INFO at 0 to PARTIAL_DARK at 9.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
    public enum ControllerStatusType
    {
        NO_INFO, 
        
        #region controllo carico allarmi 
        ON,

        POWER_UP,

        DARK,

        FLASH,

        PARTIAL_FLASH,

        ALL_RED,

        FAILURE_MODE_DARK,

        FAILURE_MODE_FLASH,

        PARTIAL_DARK,
        #endregion

        #region esecuzione comandi
        /// <summary>
        /// Command states restart at 100, making ERROR, BUSY and BLOCKED 101 to 103.
        /// </summary>
        TIMEOUT = 100,

        ERROR,

        BUSY,

        BLOCKED,
        #endregion

        ERROR_IN_TRASLATE = 999


    }
}
