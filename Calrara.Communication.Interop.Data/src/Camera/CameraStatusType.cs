/*
 * Camera status codes; NO_INFO is 0, the enum's default value.
 */
namespace Calrara.Communication.Interop.Data.Camera
{
    public enum CameraStatusType
    {
        NO_INFO,
        UP,
        DOWN
    }
}
