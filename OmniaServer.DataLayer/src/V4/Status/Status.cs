/*
 * Status snapshot with string timestamps, a GUID, and lists of status parameters and alarms; the
 * constructor starts both lists empty rather than null.
 */
using System.Collections.Generic;
using OmniaServer.DataLayer.V4.Alarms;
namespace OmniaServer.DataLayer.V4.Status
{
    public class Status
    {
        public Status()
        {
            StatusParameters = new List<StatusParameter>();
            Alarms = new List<Alarm>();
        }
        public string StatusTime { get; set; }
        public string LastUpdateTime { get; set; }
        public string GUID { get; set; }
        public List<StatusParameter> StatusParameters { get;  set; }
        public List<Alarm> Alarms { get; set; }
    }
}
