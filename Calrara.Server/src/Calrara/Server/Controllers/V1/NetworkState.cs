using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Calrara.Server.Controllers.V1
{
    /// <summary>
    /// Represents the network state of the traffic layer
    /// </summary>
    [XmlRoot("NetworkState")]
    public class NetworkState
    {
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
