/*
 * Defines XML-serializable types for measurement data and for measurement stations. A Measurement
 * holds Measures, each with a UTC timestamp string, plain Data entries and per-sensor Data lists.
 * Every Datum is a key/value pair with a group, all written as XML attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Calrara.Server.Controllers.V1;

namespace Calrara.Server.Models
{
    public class Measurement 
    {
        public List<Measure> Measures { get; set; }
    }
    /// <summary>
    /// Measure
    /// </summary>
    public partial class Measure
    {
        /// <summary>
        /// Kept as a string rather than a DateTime and written as an attribute of the Measure
        /// element.
        /// </summary>
        [XmlAttribute]
        public string MeasureTimeUTC { get; set; }

        public List<Datum> Data { get; set; }

        public List<Sensor> Sensors { get; set; }
    }
    public class Sensor
    {
        public string GUID { get; set; }
        public List<Datum> Data { get; set; }
    }
    public class Datum
    {
        [XmlAttribute]
        public string Group { get; set; }
        [XmlAttribute]
        public string Key { get; set; }
        [XmlAttribute]
        public string Value { get; set; }
    }

    /// <summary>
    /// Measurement stations
    /// </summary>
    [XmlRoot("MeasurementStations")]
    public class MeasurementStationContainer: List<MeasurementStation>
    {
    }

    /// <summary>
    /// Measurement station
    /// </summary>
    public class MeasurementStation : Equipment, IParameters
    {
        /// <summary>
        /// MeasurementStation constructor
        /// </summary>
        public MeasurementStation()
        {
            // Starts as an empty list rather than null, so parameters can be added immediately.
            this.Parameters = new List<EquipmentParameter>();
        }

        /// <summary>
        /// Station parameters
        /// </summary>
        [XmlArrayItem("MeasurementStationParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }
    }
}
