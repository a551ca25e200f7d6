/*
 * Detector occupancy: FREE is 0 and the default, OCCUPIED is 1.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
    public enum DetectorActivityStatusType
    {
        FREE = 0, 

        OCCUPIED = 1
    }
}
