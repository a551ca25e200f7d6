using System.Xml.Serialization;
using System.Collections.Generic;

namespace Calrara.Server.Controllers.V1
{
    /// <summary>
    /// Container for eventscenario list.
    /// </summary>
    [XmlRoot("EventScenarios")]
    public class EventScenarioContainer : List<EventScenario>
    {
    }
}
