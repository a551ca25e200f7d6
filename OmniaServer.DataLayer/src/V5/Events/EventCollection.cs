/*
 * Data-contract list of V5 events; Events is the only serialized member and also serves as the
 * list required by IEventCollection.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OmniaServer.DataLayer.Events;

namespace OmniaServer.DataLayer.V5.Events
{
    [DataContract]
    public class EventCollection : IEventCollection<Event>
    {
        [DataMember]
        public List<Event> Events { get; set; } = new List<Event>();

        public EventCollection()
        { }

        /// <exception cref="ArgumentNullException"/>
        public EventCollection(IEnumerable<Event> events)
        {
            // Copies the sequence into a new list, so later changes to the source aren't seen; a
            // null sequence throws.
            this.Events = new List<Event>(events ?? throw new ArgumentNullException(nameof(events)));
        }

        /// <exception cref="ArgumentNullException"/>
        public EventCollection(Event @event)
        {
            // Builds a one-item list holding the given event.
            this.Events = new List<Event>() { @event };
        }
    }
}
