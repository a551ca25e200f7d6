using OmniaServer.DataLayer.Events;

namespace OmniaServer.DataLayer.V3.Events
{
    /// <summary>
    /// Location of a V3/V4 event.
    /// </summary>
    public class Location : IEventLocation
    {
    }
}
