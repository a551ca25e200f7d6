/*
 * Planned stop time of a V5 event that passes its value and format straight to the matching
 * TimeBase constructors, instead of setting them itself as EndTime does.
 */
using System;
using OmniaServer.DataLayer.V3.Events;

namespace OmniaServer.DataLayer.V5.Events
{
    public class PlannedStopTime : TimeBase
    {
        public PlannedStopTime() : base() { }

        public PlannedStopTime(DateTime? value) : base(value) { }

        /// <exception cref="ArgumentNullException"/>
        public PlannedStopTime(DateTime? value, string format) : base(value, format) { }
    }
}
