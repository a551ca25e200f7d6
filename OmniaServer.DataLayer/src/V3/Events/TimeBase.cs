using System;

namespace OmniaServer.DataLayer.V3.Events
{
    /// <summary>
    /// A time of an event with the format it is written in.
    /// </summary>
    public abstract class TimeBase
    {
        public TimeBase() { }

        public TimeBase(DateTime? value) { this.Value = value; }

        /// <exception cref="ArgumentNullException"/>
        public TimeBase(DateTime? value, string format) : this(value)
        {
            this.Format = format ?? throw new ArgumentNullException(nameof(format));
        }

        public DateTime? Value { get; set; }

        public string Format { get; set; }
    }
}
