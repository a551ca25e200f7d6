/*
 * Detector model and a wrapper list for XML and JSON; each detector carries its equipment GUID,
 * progress id, status and codes as plain values.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Calrara.Server.Models
{
    public class Detectors
    {
        public Detectors()
        {
            this.DetectorsList = new List<Detector>();
        }

        /// <summary>
        /// Each detector is written as a repeated Detector element without an enclosing element;
        /// JSON uses the key Detector.
        /// </summary>
        [XmlElement(ElementName = "Detector")]
        [JsonProperty(PropertyName = "Detector")]
        public List<Detector> DetectorsList { get; set; }
    }

    public class Detector
    {
        public Detector()
        {
        }
        public Guid EquipmentGUID { get; set; }

        public int ProgressId { get; set; }

        public string Status { get; set; }

        public string MaintenanceCode { get; set; }

        public string ExternalCode { get; set; }

        public string DetectorType { get; set; }

        public string ObjectUri { get; set; }
    }
}
