/*
 * Defines the XML shape of an event list: a root Events element whose Event items each carry a
 * source string and EventParameter entries.
 */
using Calrara.Server.Controllers.V3;
using System.Collections.Generic;
using System.Xml.Serialization;
using Calrara.Server.Controllers.V1;

namespace Calrara.Server.Controllers.V3
{
    [XmlRoot("Events")]
    public class EventContainer : List<Event>
    {
    }

    public class Event : Equipment, IParameters
    {
        public string Source { get; set; }
        [XmlArrayItem("EventParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }

        public Event()
        {
            // Starts with an empty list so that Parameters is not null after construction.
            Parameters = new List<EquipmentParameter>();
        }
    }
}
