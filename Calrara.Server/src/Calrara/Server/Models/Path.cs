/*
 * Defines XML-serializable path equipment carrying a parameter list, a plain collection for
 * serializing many paths, and a type pairing a path list with a count.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Calrara.Server.Controllers.V1;

namespace Calrara.Server.Models
{
    /// <summary>
    /// Paths
    /// </summary>
    [XmlRoot("Paths")]
    public class PathContainer:List<Path>
    {
    }
    /// <summary>
    /// Count is not derived from PathList; whoever fills the object sets it separately.
    /// </summary>
    public class PathContainerAndCount
    {
        public int Count { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can add paths without a null check.
        /// </summary>
        public List<Path> PathList { get; set; } = new List<Path>();
    }

    /// <summary>
    /// Path
    /// </summary>
    public class Path : Equipment, IParameters
    {
        /// <summary>
        /// Path constructor
        /// </summary>
        public Path()
        {
            this.Parameters = new List<EquipmentParameter>();
        }
        /// <summary>
        /// Path parameters
        /// </summary>
        [XmlArrayItem("PathParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }
    }
}
