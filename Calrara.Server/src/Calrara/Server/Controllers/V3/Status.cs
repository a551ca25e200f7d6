/*
 * A V3 status record of one device: its GUID, last update time as a string, named parameter values
 * and V1 alarms.
 */
using System.Collections.Generic;
using Calrara.Server.Controllers.V1;

namespace Calrara.Server.Controllers.V3
{
    public class Status
    {
        /// <summary>
        /// Both lists start empty, so callers can add to them without a null check.
        /// </summary>
        public Status()
        {
            StatusParameters = new List<StatusParameter>();
            Alarms          = new List<Alarm>();
        }

        public string LastUpdateTimeUTC { get; set; }
        public string GUID { get; set; }
        /// <summary>
        /// V4 Common.ToV4 reads this list without a null fallback, so it must stay non-null.
        /// </summary>
        public List<StatusParameter> StatusParameters { get; set; }
        public List<Alarm> Alarms { get; set; }
    }

    public class StatusParameter
    {
        public string Parameter { get; set; }
        public string Value { get; set; }

        public StatusParameter()
        {

        }
    }
}
