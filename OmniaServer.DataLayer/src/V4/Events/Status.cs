/*
 * Event status made of an id and description, exposed through IEventStatus.
 */
using OmniaServer.DataLayer.Events;

namespace OmniaServer.DataLayer.V4.Events
{
    public class Status : IEventStatus
    {
        public string Id { get; set; }

        public string Description { get; set; }
    }
}
