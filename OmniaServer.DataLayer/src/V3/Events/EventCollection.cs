/*
 * Wraps a list of V3 events for IEventCollection; the interface's Events returns the lowercase
 * events list itself, not a copy.
 */
using System;
using System.Collections.Generic;
using OmniaServer.DataLayer.Events;

namespace OmniaServer.DataLayer.V3.Events
{
    public class EventCollection : IEventCollection<Event>
    {
        public List<Event> events { get; set; } = new List<Event>();

        List<Event> IEventCollection<Event>.Events => this.events;

        public EventCollection()
        { }

        /// <exception cref="ArgumentNullException"/>
        public EventCollection(IEnumerable<Event> events)
        {
            // Copies the sequence into a new list, so later changes to the source aren't seen; a
            // null sequence throws.
            this.events = new List<Event>(events ?? throw new ArgumentNullException(nameof(events)));
        }

        /// <exception cref="ArgumentNullException"/>
        public EventCollection(Event @event)
        {
            // Builds a one-item list holding the given event.
            this.events = new List<Event>() { @event };
        }
    }
}
