/*
 * Path types. A path is an Equipment with its own parameter list and a container of logical nodes,
 * which in turn hold physical nodes. Paths come as an XML list rooted at "Paths" or as a plain
 * list paired with a count.
 */
using System.Collections.Generic;
using Calrara.Server.Services;
using Calrara.Server.Database;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V4
{
    [System.Xml.Serialization.XmlRoot("Paths")]
    public class PathContainer : System.Collections.Generic.List<Path> { }

    public class PathContainerAndCount
    {
        public int Count { get; set; }
        public List<Path> PathList { get; set; } = new List<Path>();
    }

    public class Path : Equipment, IParameters
    {
        public Path() { Parameters = new List<EquipmentParameter>(); }

        /// <summary>
        /// Each parameter serializes as a PathParameter element.
        /// </summary>
        [XmlArrayItem("PathParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }
        public LogicalNodeContainer LogicalNodes { get; set; }
        
    }
}
