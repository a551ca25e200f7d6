/*
 * Logical node types. A node is an Equipment with its own parameter list and a container of
 * physical nodes. Nodes come as an XML list rooted at "LogicalNodes" or as a plain list paired
 * with a count.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V4
{
    [System.Xml.Serialization.XmlRoot("LogicalNodes")]
    public class LogicalNodeContainer : System.Collections.Generic.List<LogicalNode> { }

    public class LogicalNodeContainerAndCount
    {
        public int Count { get; set; }
        public List<LogicalNode> LogicalNodeList { get; set; } = new List<LogicalNode>();
    }

    public class LogicalNode : Equipment, IParameters
    {
        public LogicalNode() { Parameters = new List<EquipmentParameter>(); }

        /// <summary>
        /// Each parameter serializes as a LogicalNodeParameter element.
        /// </summary>
        [XmlArrayItem("LogicalNodeParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }
        public PhisicalNodeContainer PhisicalNodes { get; set; }
    }
}
