/*
 * Camera kinds; UNKNOWN is 0, so an unset value reads as unknown.
 */
namespace Calrara.Communication.Interop.Data.Camera
{
    public enum CameraType
    {
        UNKNOWN, PTZ_CAMERA, NO_PTZ_CAMERA
    }
}
