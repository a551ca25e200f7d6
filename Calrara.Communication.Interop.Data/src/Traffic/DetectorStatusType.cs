/*
 * Detector states; NO_INFO is -1, so the default 0 means UP.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
    public enum DetectorStatusType
    {
        NO_INFO = -1,
        UP = 0,
        DOWN = 1,
        DOWN_BY_USER = 2,
        TIMED_OUT = 3,
        FORCED = 4
    }
}
