/*
 * Lifecycle state of an equipment alarm: still active or closed.
 */
namespace Calrara.Server.Models
{
    public enum AlarmStatus
    {
        Active = 1,
        Closed = 2
    }
}
