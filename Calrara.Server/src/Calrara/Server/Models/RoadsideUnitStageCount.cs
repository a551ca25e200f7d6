/*
 * Holds per-progress stage counts for XML and JSON serialization. RoadsideUnitStageCounts wraps a
 * list whose items are each written as a RoadsideUnitStageCount element or property. Each item
 * pairs a ProgressId with a StageCount, and the list starts empty rather than null.
 */
using System;
using System.Collections.Generic;
using Calrara.Server.Util;
using Calrara.Server.Services;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Calrara.Server.Models
{
    public class RoadsideUnitStageCounts
    {
        public RoadsideUnitStageCounts()
        {
            RoadsideUnitStageCountsList = new List<RoadsideUnitStageCount>();
        }

        [XmlElement(ElementName="RoadsideUnitStageCount")]
        [JsonProperty(PropertyName = "RoadsideUnitStageCount")]
        public List<RoadsideUnitStageCount> RoadsideUnitStageCountsList { get; set; }
    }

    public class RoadsideUnitStageCount
    {
        public Int32 ProgressId { get; set; }
        public Int32 StageCount { get; set; }
    }
}
