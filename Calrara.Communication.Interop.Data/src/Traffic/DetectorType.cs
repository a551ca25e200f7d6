/*
 * Detector kinds valued 1001 to 1004; zero matches no member.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
    public enum DetectorType
    {
        PRIVATE = 1001,
        PUBLIC = 1002,
        SPECIAL = 1003,
        DEMAND = 1004
        
    }
}
