/*
 * Carries the locations of a network's shapefile set as four URI strings, one each for the .dbf
 * attribute table, the .shp geometry, the .shx index and the .prj projection file, serialized as
 * XML under a NetworkState root.
 */
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Xml.Serialization;
using Calrara.Server.Services;
using Swashbuckle.Swagger.Annotations;
using Calrara.Server.Controllers.V1;
using System.Web.Http.Description;
using System.Data.SqlClient;

namespace Calrara.Server.Models
{
    [XmlRoot("NetworkState")]
    public class NetworkState
    {
        /// <summary>
        /// NetworkState constructor
        /// </summary>
        public NetworkState()
        {
        }
        /// <summary>
        /// DbfFileUri
        /// </summary>
        [XmlArrayItem("DbfFileUri", typeof(EquipmentParameter))]
        public string DbfFileUri { get; set; }
        /// <summary>
        /// ShpFileUri
        /// </summary>
        [XmlArrayItem("ShpFileUri", typeof(EquipmentParameter))]
        public string ShpFileUri { get; set; }
        /// <summary>
        /// ShxFileUri
        /// </summary>
        [XmlArrayItem("ShxFileUri", typeof(EquipmentParameter))]
        public string ShxFileUri { get; set; }
        /// <summary>
        /// PrjFileUri
        /// </summary>
        [XmlArrayItem("PrjFileUri", typeof(EquipmentParameter))]
        public string PrjFileUri { get; set; }
    }
}
