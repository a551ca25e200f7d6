/*
 * End time of an event, built on TimeBase; the value may be null, but a format, when passed, must
 * not be.
 */
using System;

namespace OmniaServer.DataLayer.V3.Events
{
    public class EndTime : TimeBase
    {
        public EndTime() { }
        public EndTime(DateTime? value) { this.Value = value; }
        /// <exception cref="ArgumentNullException"/>
        public EndTime(DateTime? value, string format) : this(value)
        {
            this.Format = format ?? throw new ArgumentNullException(nameof(format));
        }
    }
}
