/*
 * Outcomes of a controller command, numbered 1 to 12 with no zero member, so a default value
 * matches none of them.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
    public enum ControllerCommandResultType
    {
        EXECUTED=1,
        ACKNOWLEDGED=2,
        ERROR_COMMUNICATION=3,
        ERROR_COMMAND_INVALID=4,
        ERROR_COMMAND_INHIBITED=5,
        ERROR_CONTROLLER_NOT_FOUND=6,
        DELAYED=7,
        OVERRIDDEN=8,
        TIMED_OUT=9,
        CANCELLED=10,
        ERROR_GENERIC=11,
        SENT=12
    }
}
