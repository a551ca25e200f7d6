using System.Xml.Serialization;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Calrara.Server.Controllers.V1
{
	/// <summary>
	/// Container for storing multiple instances of Camera.
	/// </summary>
	[XmlRoot("Cameras")]
	public class CameraContainer : List<Camera>
	{
	}

	/// <summary>
	/// Camera.
	/// </summary>
	public class Camera : Equipment, IParameters
	{
		/// <summary>
		/// Constructor. Constructs the object.
		/// </summary>
		public Camera()
		{
			Parameters = new List<EquipmentParameter>();
		}

		/// <summary>
		/// The Source property gets/sets source of the camera images.
		/// </summary>
		public string Source { get; set; }

		/// <summary>
		/// The Parameters property gets/sets optional parameters of the camera.
		/// </summary>
		[XmlArrayItem("CameraParameter", typeof(EquipmentParameter))]
		public List<EquipmentParameter> Parameters { get; set; }
		
	}
}
