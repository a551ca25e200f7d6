using System.Xml.Serialization;
using System.Collections.Generic;

namespace Calrara.Server.Controllers.V1
{
    /// <summary>
    /// Container for hotspot list.
    /// </summary>
    [XmlRoot("HotSpots")]
    public class HotSpotContainer : List<HotSpot>
    {        
    }
}
