/*
 * Intersection kinds valued 1 to 3, with no zero member.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
    public enum IntersectionType
    {
        NORMAL = 1,
        PEDESTRIAN = 2,
        LEVEL_CROSSING = 3
    }
}
