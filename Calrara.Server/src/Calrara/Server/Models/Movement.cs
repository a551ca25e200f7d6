using System.Collections.Generic;
using System.Xml.Serialization;

namespace Calrara.Server.Models
{
    /// <summary>
    /// Movements
    /// </summary>
    [XmlRoot("Movements")]
    public class MovementContainer:List<Movement>
    {
    }
    /// <summary>
    /// Movement
    /// </summary>
    public class Movement : Equipment
    {
        /// <summary>
        /// Movement constructor
        /// </summary>
        public Movement()
        {
        }
    }
    
}
