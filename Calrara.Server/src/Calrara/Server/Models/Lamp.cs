/*
 * A lamp identified by equipment GUID and maintenance code.
 */
using System;

namespace Calrara.Server.Models
{
    public class Lamp
    {
        public Lamp()
        {
        }

        public string MaintenanceCode { get; set; }

        public Guid EquipmentGUID { get; set; }
    }
}
