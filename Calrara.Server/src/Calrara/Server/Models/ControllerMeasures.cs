/*
 * Wraps a list of ControllerMeasure items for XML and JSON serialization, with each item written
 * under the name Measure. The constructor starts the list empty rather than null, so callers can
 * add items to a new wrapper at once.
 */
using System.Collections.Generic;
using Calrara.Server.Util;
using Calrara.Server.Services;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Calrara.Server.Models
{
    public class ControllerMeasures
    {
        public ControllerMeasures()
        {
            MeasuresList = new List<ControllerMeasure>();
        }

        [XmlElement(ElementName="Measure")]
        [JsonProperty(PropertyName = "Measure")]
        public List<ControllerMeasure> MeasuresList { get; set; }
    }
   
}
