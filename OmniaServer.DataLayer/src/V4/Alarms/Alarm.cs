/*
 * Alarm record whose times are kept as strings, not DateTime values; AlarmParameters starts as an
 * empty list and is searched by AlarmExtensions through a case-insensitive match on parameter
 * name.
 */
using System;
using System.Collections.Generic;
namespace OmniaServer.DataLayer.V4.Alarms
{
    public class Alarm
    {
        public string GUID { get; set; }
        public string Severity { get; set; }
        public string Type { get; set; }
        public string Code { get; set; }
        public string StartTime { get; set; }
        public string UpdateTime { get; set; }
        public string EndTime { get; set; }
        public string Description { get; set; }
        public bool Acknowledged { get; set; }
        public bool Blocked { get; set; }
        public List<AlarmParameter> AlarmParameters { get; set; } = new List<AlarmParameter>();
    }
}
