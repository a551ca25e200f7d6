/*
 * Camera action result codes with explicit values 0 to 5; OK, being 0, is the default.
 */
namespace Calrara.Communication.Interop.Data.Camera
{
    public enum FeedbackResultType
    {
        OK = 0,
        INTERNAL_ERROR = 1,
        ALREADY_EXISTING = 2,
        NOT_FOUND = 3,
        EDIT_FORBIDDEN = 4,
        MISSING_VALUES = 5,
    }
}
