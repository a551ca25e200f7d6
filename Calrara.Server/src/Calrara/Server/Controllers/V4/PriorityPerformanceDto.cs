/*
 * Flat record for one priority performance row, filled by the mapper from
 * PRGetPriorityPerformances results. Its numeric counters are nullable doubles, so a row can leave
 * them unset.
 */
using System;

namespace Calrara.Server.Controllers.V4
{
    public class PriorityPerformanceDto
    {
        public Guid ControllerGuid { get; set; }
        public string ControllerExternalCode { get; set; }
        public string RouteExternalCode { get; set; }
        public double? Runs { get; set; }
        public double? Waiting { get; set; }
        public double? Delay { get; set; }
        public double? NoWait { get; set; }
        public double? ShortWait { get; set; }
        public double? GreenSplit { get; set; }
        public double? Correction { get; set; }
        public double? Polling { get; set; }
        public string Area { get; set; }
    }
}
