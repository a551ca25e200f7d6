/*
 * Event scenario equipment record that carries only a parameter list. The constructor creates the
 * list empty, so items can be added without a null check.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Calrara.Server.Controllers.V1
{
    /// <summary>
    /// Container for eventscenario parameters.
    /// </summary>
    public class EventScenario : Equipment, IParameters
    {
        public EventScenario()
        {
            Parameters = new List<EquipmentParameter>();
        }

        [XmlArrayItem("EventScenariocParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }
    }
}
