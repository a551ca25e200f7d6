/*
 * Controller equipment with its signal groups, detectors, inputs, outputs and an optional roadside
 * unit; the four lists start empty.
 */
using System.Collections.Generic;

namespace Calrara.Server.Models
{
    public class TrafficLightController : Equipment
    {
        public TrafficLightController()
        {
            this.SignalGroups = new List<SignalGroup>();
            this.Detectors = new List<Detector>();
            this.Inputs = new List<Input>();
            this.Outputs = new List<Output>();
        }

        public string ControllerType { get; set; }

        /// <summary>
        /// Declared counts are stored apart from the lists and may be null; nothing keeps them
        /// equal to the list sizes.
        /// </summary>
        public int? NumberOfSignalGroups { get; set; }

        public int? NumberOfDetectors { get; set; }

        public List<SignalGroup> SignalGroups { get; set; }

        public List<Detector> Detectors { get; set; }

        public List<Input> Inputs { get; set; }

        public List<Output> Outputs { get; set; }

        public RoadsideUnit RoadsideUnit { get; set; }
    }
}
