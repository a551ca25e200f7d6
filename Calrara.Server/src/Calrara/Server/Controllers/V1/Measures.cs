/*
 * Carries measurements to and from the parking house measures endpoints: a Measurement lists
 * Measures, each holding Data directly and per Sensor, as string triples.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Calrara.Server.Controllers.V1
{
    public class Measurement
    {
        public List<Measure> Measures { get; set; }
    }

    public class Measure
    {
        [XmlAttribute]
        public string MeasureTimeUTC { get; set; }

        public List<Datum> Data { get; set; }

        public List<Sensor> Sensors { get; set; }
    }

    public class Sensor
    {
        public List<Datum> Data { get; set; }
    }

    public class Datum
    {
        /// <summary>
        /// Group, Key and Value are XML attributes, not child elements, and stay plain strings.
        /// </summary>
        [XmlAttribute]
        public string Group { get; set; }

        [XmlAttribute]
        public string Key { get; set; }

        [XmlAttribute]
        public string Value { get; set; }
    }
}
