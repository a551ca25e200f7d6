/*
 * Signal group kinds; VEHICLE is 0, the others follow as 1 to 3.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
    public enum SignalGroupType
    {
        VEHICLE=0,

        PEDESTRIAN,

        PUBLIC_TRANSPORT,

        SPECIAL
    }
}
