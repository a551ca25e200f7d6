/*
 * Base type shared by the equipment models: identity, codes, location, last update time and
 * current status.
 */
using System;

namespace Calrara.Server.Models
{
    public class Equipment
    {
        public Equipment()
        {
        }

        public Guid EquipmentGUID { get; set; }

        public string Code { get; set; }
        
        public string Description { get; set; }

        public string EquipmentType { get; set; }
        
        public string Uri { get; set; }

        public string ObjectUri { get; set; }

        public GeoInfo GeoInfo { get; set; }

        /// <summary>
        /// Nullable, unlike EquipmentStatus.LastUpdateTimeUTC.
        /// </summary>
        public DateTime? LastUpdateTimeUTC { get; set; }

        /// <summary>
        /// The constructor does not create Status, so it starts null.
        /// </summary>
        public EquipmentStatus Status { get; set; }
    }
}
