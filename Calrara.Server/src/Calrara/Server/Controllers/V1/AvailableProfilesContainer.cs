using System.Xml.Serialization;
using System.Collections.Generic;

namespace Calrara.Server.Controllers.V1
{
    /// <summary>
    /// Container for available profiles.
    /// </summary>
    [XmlRoot("AvailableProfiles")]
    public class AvailableProfilesContainer: List<AvailableProfile>
    {        
    }
}
