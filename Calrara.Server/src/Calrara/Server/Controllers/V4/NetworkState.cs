/*
 * NetworkState is an XML-rooted object that holds four layer URLs: flow, speed, travel time and
 * LoS.
 */
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Description;
using System.Web.Http.Routing;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;
using System.Net.Http.Formatting;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V4
{
    [XmlRoot("NetworkState")]
    public class NetworkState
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create this object when
        /// reading XML.
        /// </summary>
        public NetworkState() { }
        [XmlArrayItem("DbfFileUri", typeof(EquipmentParameter))]
        public string FlowLayerUrl { get; set; }  
        [XmlArrayItem("ShpFileUri", typeof(EquipmentParameter))]
        public string SpeedLayerUrl { get; set; }
        [XmlArrayItem("ShxFileUri", typeof(EquipmentParameter))]
        public string TravelTimeLayerUrl { get; set; }
        [XmlArrayItem("ShxFileUri", typeof(EquipmentParameter))]
        public string LoSLayerUrl { get; set; }
    }
}
