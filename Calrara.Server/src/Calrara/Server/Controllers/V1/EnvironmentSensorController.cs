/*
 * Defines the XML-serializable environment sensor types: EnvironmentSensorContainer is a list
 * written under an EnvironmentSensors root element, and each EnvironmentSensor adds to its
 * inherited Equipment fields a parameter list that serializes as a Parameters element with one
 * EnvironmentSensorParameter entry per item.
 */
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
    /// Contains a list of EnvironmentSensors
    /// </summary>
    [XmlRoot("EnvironmentSensors")]
    public class EnvironmentSensorContainer : List<EnvironmentSensor>
    {
        public EnvironmentSensorContainer() : base() { }
    }

    /// <summary>
    /// Data struct representing a EnvironmentSensor
    /// </summary>
    public class EnvironmentSensor : Equipment, IParameters
    {
        public EnvironmentSensor()
        {
            // The list starts empty rather than null, so parameters can be appended straight after
            // construction.
            Parameters = new List<EquipmentParameter>();
        }

        /// <summary>
        /// EnvironmentSensor Parameters
        /// </summary>
        [XmlArray("Parameters"), XmlArrayItem("EnvironmentSensorParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }

    }
}
