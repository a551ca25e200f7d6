/*
 * Profiler equipment whose parameter list starts empty and serializes to XML as ProfilerParameter
 * items under a Profilers root.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V4
{
	/// <summary>Profiler container.</summary>
	[XmlRoot("Profilers")]
	public class ProfilerContainer : List<Profiler>
	{		
	}

	/// <summary>Profiler.</summary>
	public class Profiler : Equipment, IParameters
	{
		public Profiler()
		{
			Parameters = new List<EquipmentParameter>();
		}

		[XmlArrayItem("ProfilerParameter", typeof(EquipmentParameter))]
		public List<EquipmentParameter> Parameters { get; set; }
	}
}
