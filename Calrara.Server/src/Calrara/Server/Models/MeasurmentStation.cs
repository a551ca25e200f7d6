/*
 * Equipment holding a list of detectors, created empty by the constructor.
 */
using System.Collections.Generic;

namespace Calrara.Server.Models
{
    public class MeasurmentStation : Equipment
    {
        public List<Detector> DetectorList { get; set; }

        public MeasurmentStation()
        {
            this.DetectorList = new List<Detector>();
        }
    }
}
