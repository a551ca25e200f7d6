/*
 * Controller operating modes run implicitly from NO_INFO at 0 to EMERGENCY at 12;
 * ERROR_IN_TRASLATE sits apart at 999.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
    public enum ControllerOperatingModeType
    {
        NO_INFO,
        MANUAL,
        LINKED,
        ISOLATED,
        COORDINATED,
        CONTROLLED_MANUAL_MODE,
        CENTRALISED,
        CONTROLLED_LOCAL_MODE,
        FORCED,
        FAILURE,
        TRAFFIC_BASED,
        POWER_UP,
        EMERGENCY,
        ERROR_IN_TRASLATE = 999
    }
}
