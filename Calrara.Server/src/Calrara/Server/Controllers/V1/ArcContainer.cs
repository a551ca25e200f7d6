using System.Xml.Serialization;
using System.Collections.Generic;

namespace Calrara.Server.Controllers.V1
{
    /// <summary>
    /// Container for arc list.
    /// </summary>
    [XmlRoot("Arcs")]
    public class ArcContainer : List<Arc>
    {        
    }
}
