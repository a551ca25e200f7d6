using System.Collections.Generic;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V4
{
	/// <summary>Profile container.</summary>
	[XmlRoot("Profiles")]
	public class ProfilesContainer : List<Profile>
	{		
	}
}
