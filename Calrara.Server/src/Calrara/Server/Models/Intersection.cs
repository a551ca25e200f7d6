/*
 * Intersection equipment combining one traffic light controller with its detection units.
 */
using System.Collections.Generic;

namespace Calrara.Server.Models
{
    public class Intersection : Equipment
    {
        public Intersection()
        {
            DetectionUnits = new List<DetectionUnit>();
        }

        /// <summary>
        /// Not set by the constructor, so it starts null.
        /// </summary>
        public TrafficLightController TrafficLightController { get; set; }

        public List<DetectionUnit> DetectionUnits { get; set; }
    }
}
