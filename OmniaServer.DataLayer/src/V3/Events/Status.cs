using OmniaServer.DataLayer.Events;

namespace OmniaServer.DataLayer.V3.Events
{
    /// <summary>
    /// Status of a V3 event.
    /// </summary>
    public class Status : IEventStatus
    {
    }
}
