/*
 * Park sign display kinds: CAR_PARK_DISPLAY is 0, DRIVER_INFORMATION_DISPLAY is 1.
 */
namespace Calrara.Communication.Interop.Data.ParkSign
{
    public enum ParkSignDisplayType
    {
        CAR_PARK_DISPLAY,
        DRIVER_INFORMATION_DISPLAY
    }
}
