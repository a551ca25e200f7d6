/*
 * Holds control zone records for XML and JSON serialization. ControlZones wraps a list of
 * ControlZone items, and each item is written as a repeated element or property named ControlZone.
 * Each record carries a name, a timestamp, an integer indicator and the GUID and URI of an
 * equipment object.
 */
using System;
using System.Collections.Generic;
using Calrara.Server.Util;
using Calrara.Server.Services;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Calrara.Server.Models
{
    public class ControlZones
    {
        public ControlZones()
        {
            // The list is created here so that a new wrapper serializes as an empty list and
            // accepts Add calls without a null check.
            ControlZoneList = new List<ControlZone>();
        }

        [XmlElement(ElementName="ControlZone")]
        [JsonProperty(PropertyName = "ControlZone")]
        public List<ControlZone> ControlZoneList { get; set; }
    }

    public class ControlZone
    {
        public String Name { get; set; }
        public DateTime timestamp { get; set; }
        public int Indicator { get; set; }
        public Guid EquipmentGUID { get; set; }
        public string ObjectUri { get; set; }

    }
}
