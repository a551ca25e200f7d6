/*
 * Camera commands, from zoom and pan-tilt through presets, live and playback, wipe, iris and
 * focus, numbered implicitly 0 to 14.
 */
namespace Calrara.Communication.Interop.Data.Camera
{
    public enum CameraCommandType
    {
        START_ZOOM,
        STOP_ZOOM,
        START_PAN_TILT,
        STOP_PAN_TILT,
        GO_TO_PRESET,
        PLAY_LIVE_ON_SUBSYSTEM,
        PLAY_BACK_ON_SUBSYSTEM,
        START_WIPE,
        STOP_WIPE,
        IRIS_UP,
        IRIS_DOWN,
        IRIS_RESET,
        FOCUS_UP,
        FOCUS_DOWN,
        FOCUS_AUTO
    }
}
