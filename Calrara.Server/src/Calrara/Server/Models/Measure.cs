/*
 * Holds traffic measurements for XML and JSON serialization. Measures wraps a list of Measure
 * items, each written under the name Measure. Each Measure is one timestamped sample carrying a
 * count and the speed, occupancy, accuracy, gap, headway and length values, all as doubles.
 */
using System;
using System.Collections.Generic;
using Calrara.Server.Util;
using Calrara.Server.Services;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Calrara.Server.Models
{
    public class Measures
    {
        public Measures()
        {
            MeasuresList = new List<Measure>();
        }

        [XmlElement(ElementName="Measure")]
        [JsonProperty(PropertyName = "Measure")]
        public List<Measure> MeasuresList { get; set; }
    }

    public partial class Measure
    {
        public DateTime timestamp { get; set; }
        public int Count { get; set; }
        public double Speed { get; set; }
        public double Occupancy { get; set; }
        public double Accuracy { get; set; }
        public double Gap { get; set; }
        public double Headway { get; set; }
        public double Length { get; set; }

    }
}
