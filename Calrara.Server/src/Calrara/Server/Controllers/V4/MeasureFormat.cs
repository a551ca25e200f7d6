/*
 * Shape of a posted measurement: a list of measures, each stamped with a UTC time attribute and
 * holding its own data and per-sensor data. Every datum is a group, key and value triple written
 * as XML attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V4
{
    public class Measurement
    {
        public List<Measure> Measures { get; set; }
    }

    public class Measure
    {
        [System.Xml.Serialization.XmlAttribute]
        public string MeasureTimeUTC { get; set; }
        public List<Datum> Data { get; set; }
        public List<Sensor> Sensors { get; set; }
    }

    public class Sensor
    {
        /// <summary>
        /// A sensor is matched by its GUID string, and its data is held apart from the measure's
        /// own data.
        /// </summary>
        public string GUID { get; set; }
        public List<Datum> Data { get; set; }
    }

    public class Datum
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Group { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string Key { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string Value { get; set; }
    }
}
