using System.Xml.Serialization;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Calrara.Server.Controllers.V1
{
	/// <summary>
	/// Container contains all parameters of the VbidUnit
	/// </summary>
	[XmlRoot("VbidUnits")]
	public class VbidUnitContainer : List<VbidUnit>
    {
    }

	/// <summary>
	/// VbidUnit object
	/// </summary>
	public class VbidUnit : Equipment, IParameters
	{
		/// <summary>
		/// constructor assigns to Parameters new object.
		/// </summary>
		public VbidUnit()
		{
			Parameters = new List<EquipmentParameter>();
		}

		/// <summary>
		/// Parameters accessor
		/// </summary>
		[XmlArrayItem("VbidUnitParameter", typeof(EquipmentParameter))]
		public List<EquipmentParameter> Parameters { get; set; }
	}	
}
