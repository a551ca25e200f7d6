/*
 * One timestamped controller measurement: cycle length plus stage lengths and counts.
 */
using System;

namespace Calrara.Server.Models
{
    public class ControllerMeasure
    {
        /// <summary>
        /// Both stage objects are created here, so a new measure never holds null for them.
        /// </summary>
        public ControllerMeasure() {
                this.RoadsideUnitStageLengths = new RoadsideUnitStageLengths();
                this.RoadsideUnitStageCounts = new RoadsideUnitStageCounts();
        }
        
        public System.DateTime timestamp { get; set; }

        public int CycleLength { get; set; }

        public RoadsideUnitStageLengths RoadsideUnitStageLengths { get; set; }

        public RoadsideUnitStageCounts RoadsideUnitStageCounts { get; set; }
    }
}
