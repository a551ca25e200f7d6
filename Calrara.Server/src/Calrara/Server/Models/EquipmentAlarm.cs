/*
 * An alarm raised on one equipment item, with severity, type, code, timing and whether it is
 * active or closed.
 */
using System;

namespace Calrara.Server.Models
{
    public class EquipmentAlarm
    {
        public EquipmentAlarm()
        {
        }

        public Guid EquipmentGUID { get; set; }

        public string EquipmentType { get; set; }

        public string Severity { get; set; }

        public string Type { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// Only EndTime is nullable; StartTime and UpdateTime always hold a value.
        /// </summary>
        public DateTime? EndTime { get; set; }

        public string EquipmentUri { get; set; }

        public AlarmStatus Status { get; set; }
    }
}
