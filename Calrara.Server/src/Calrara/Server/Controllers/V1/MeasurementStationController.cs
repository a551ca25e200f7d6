using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;
using System.Xml.Serialization;
using Calrara.Server.Models;
using Calrara.Server.Services;

namespace Calrara.Server.Controllers.V1
{
    /// <summary>
    /// Contains a list of MeasurementStation
    /// </summary>
    [XmlRoot("MeasurementStations")]
    public class MeasurementStationContainer : List<MeasurementStation>
    {
        /// <summary>
        /// A parameterless constructor is needed for XmlSerializer.
        /// </summary>
        public MeasurementStationContainer() : base() { }
    }

    /// <summary>
    /// Data struct representing a MeasurementStation
    /// </summary>
    public class MeasurementStation : Equipment, IParameters
    {
        public MeasurementStation()
        {            
            // Parameters starts empty so a station with no parameters serializes as an empty list.
            Parameters = new List<EquipmentParameter>();
        }

        /// <summary>
        /// MeasurementStation Parameters
        /// </summary>
        [XmlArray("Parameters"), XmlArrayItem("MeasurementStationParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }
    }
}
