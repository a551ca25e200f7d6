/*
 * Equipment list with an optional last update time.
 */
using System;
using System.Collections.Generic;

namespace Calrara.Server.Models
{
    public class Inventory
    {
        public Inventory()
        {
        }

        /// <summary>
        /// Starts null; the constructor does not create the list.
        /// </summary>
        public List<Equipment> Equipments { get; set; }

        public DateTime? LastUpdateTimeUTC { get; set; }
    }
}
