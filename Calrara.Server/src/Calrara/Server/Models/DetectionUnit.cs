/*
 * Equipment grouping detectors; the list starts empty.
 */
using System.Collections.Generic;

namespace Calrara.Server.Models
{
    public class DetectionUnit : Equipment
    {
        public DetectionUnit()
        {
            Detectors = new List<Detector>();
        }
        public List<Detector> Detectors { get; set; }
        /// <summary>
        /// Public field, not a property, starting at -1.
        /// </summary>
        public int OmniaID = -1;
    }
}
