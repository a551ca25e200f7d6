/*
 * Holds per-progress stage lengths for XML and JSON serialization. RoadsideUnitStageLengths wraps
 * a list whose items are each written as a RoadsideUnitStageLength element or property. Each item
 * pairs a ProgressId with the StageLenght value, and the list starts empty.
 */
using System;
using System.Collections.Generic;
using Calrara.Server.Util;
using Calrara.Server.Services;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Calrara.Server.Models
{
    public class RoadsideUnitStageLengths
    {
        public RoadsideUnitStageLengths()
        {
            RoadsideUnitStageLengthsList = new List<RoadsideUnitStageLength>();
        }

        [XmlElement(ElementName="RoadsideUnitStageLength")]
        [JsonProperty(PropertyName = "RoadsideUnitStageLength")]
        public List<RoadsideUnitStageLength> RoadsideUnitStageLengthsList { get; set; }
    }

    public class RoadsideUnitStageLength
    {
        public Int32 ProgressId { get; set; }
        public Int32 StageLenght { get; set; }
    }
}
