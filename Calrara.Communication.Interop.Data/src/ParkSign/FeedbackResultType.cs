/*
 * Park sign action results; explicit values 0 to 5 keep each number fixed even if members are
 * reordered.
 */
namespace Calrara.Communication.Interop.Data.ParkSign
{
    public enum FeedbackResultType
    {
        OK = 0,
        INTERNAL_ERROR = 1,
        ALREADY_EXISTING = 2,
        NOT_FOUND = 3,
        EDIT_FORBIDDEN = 4,
        MISSING_VALUES = 5
    }
}
