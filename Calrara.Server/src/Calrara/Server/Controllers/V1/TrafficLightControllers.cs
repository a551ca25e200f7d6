using System.Collections.Generic;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V1
{
    /// <summary>
    /// Container holds trafficlights
    /// </summary>
    [XmlRoot("TrafficLightControllers")]
    public class TrafficLightControllerContainer : List<TrafficLightController>
    {
    }

    /// <summary>
    /// Traffic Light controller class
    /// </summary>
    public class TrafficLightController : Equipment
    {
    }
}
