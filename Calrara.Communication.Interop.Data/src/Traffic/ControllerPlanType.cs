/*
 * Controller plan kinds valued 1 and 2; zero matches neither member.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
    public enum ControllerPlanType
    {
        TIME_PLAN = 1,
        TRAFFIC_SITUATION = 2
    }
}
