/*
 * Result codes for LPR unit actions, pinned explicitly to 0 to 5, so OK is the default.
 */
namespace Calrara.Communication.Interop.Data.LprUnit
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
