/*
 * One emergency report row as sent to clients. Each of the four timestamps is held as a nullable
 * DateTime that JSON ignores. A read-only string property under the original name exposes it
 * instead, converted to UTC and written in the round-trip "o" format. A null time therefore
 * serializes as null.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;

namespace Calrara.Server.Controllers.V4
{
    public class EmergencyReportRowDto
    {
        public string UserName { get; set; }
        public string Segment { get; set; }
        public int? Heading { get; set; }
        /// <summary>
        /// Stays false unless the mapped data sets it.
        /// </summary>
        public bool DoubleWayAction { get; set; } = false;
        public string VehicleExternalCode { get; set; }
        public Guid ControllerGuid { get; set; }
        public string ControllerExternalCode { get; set; }
        public string IntersectionDescription { get; set; }

        [JsonIgnore]
        public DateTime? RequestStart { get; set; }
        /// <summary>
        /// ToUniversalTime shifts a Local or Unspecified value by the machine's offset and leaves a
        /// Utc value unchanged, so the DateTime Kind produced by mapping decides the output.
        /// </summary>
        [JsonProperty("RequestStart")]
        public string RequestStartIso => RequestStart?.ToUniversalTime().ToString("o");

        [JsonIgnore]
        public DateTime? RequestEnd { get; set; }
        [JsonProperty("RequestEnd")]
        public string RequestEndIso => RequestEnd?.ToUniversalTime().ToString("o");
        public string EndReason { get; set; }
        public string Area { get; set; }
        public int? AuthorizedID { get; set; }
        public string RequestType { get; set; }
        public string RequestTypeDetails { get; set; }

        [JsonIgnore]
        public DateTime? ActuationStart { get; set; }
        [JsonProperty("ActuationStart")]
        public string ActuationStartIso => ActuationStart?.ToUniversalTime().ToString("o");

        [JsonIgnore]
        public DateTime? ActuationEnd { get; set; }
        [JsonProperty("ActuationEnd")]
        public string ActuationEndIso => ActuationEnd?.ToUniversalTime().ToString("o");
    }
}
