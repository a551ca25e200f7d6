/*
 * Defines the XML-serializable detector types: DetectorContainer is a list written under a
 * Detectors root element, and each Detector adds to its inherited Equipment fields a parameter
 * list that serializes as a Parameters element holding one DetectorParameter entry per item.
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
    /// Contains a list of Detectors
    /// </summary>
    [XmlRoot("Detectors")]
    public class DetectorContainer : List<Detector>
    {
        public DetectorContainer() : base() { }
    }

    /// <summary>
    /// Data struct representing a Detector
    /// </summary>
    public class Detector : Equipment, IParameters
    {
        public Detector()
        {
            // Starting with an empty list lets callers and the serializer add parameters without a
            // null check.
            Parameters = new List<EquipmentParameter>();
        }

        /// <summary>
        /// Detector Parameters
        /// </summary>
        [XmlArray("Parameters"), XmlArrayItem("DetectorParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }       
    }    
}
