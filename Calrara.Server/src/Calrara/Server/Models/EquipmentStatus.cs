/*
 * Current status of an equipment item: named parameter values, alarms and an active alarm count.
 */
using System;
using System.Collections.Generic;

namespace Calrara.Server.Models
{
    public class EquipmentStatus
    {
        public EquipmentStatus()
        {
            Alarms = new List<EquipmentAlarm>();
            Parameters = new List<EquipmentStatusParameter>();
        }

        public DateTime LastUpdateTimeUTC { get; set; }

        public List<EquipmentStatusParameter> Parameters { get; set; }
        
        public List<EquipmentAlarm> Alarms { get; set; }

        /// <summary>
        /// Stored separately; nothing here computes it from Alarms.
        /// </summary>
        public int ActiveAlarmsCount { get; set; }
    }
}
