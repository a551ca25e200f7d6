/*
 * Holds a list of alarms; the single-alarm constructor adds to a fresh empty list and rejects a
 * null alarm.
 */
using System;
using System.Collections.Generic;
namespace OmniaServer.DataLayer.V4.Alarms
{
    public class AlarmCollection 
    {
        public List<Alarm> Alarms { get; set; } = new List<Alarm>();
        public AlarmCollection()
        {
        }

        /// <exception cref="ArgumentNullException"/>
        public AlarmCollection(Alarm alarm)
        {
            this.Alarms.Add(alarm ?? throw new ArgumentNullException(nameof(alarm)));
        }

        /// <exception cref="ArgumentNullException"/>
        public AlarmCollection(List<Alarm> alarms)
        {
            // Keeps the caller's list itself, so later changes made by the caller show through
            // Alarms.
            Alarms = alarms ?? throw new ArgumentNullException(nameof(alarms));
        }
    }
}
