/*
 * Serializable model types for physical nodes: a bare list whose XML root is PhisicalNodes, a
 * paged container pairing a node list with a total count, and a node type that extends Equipment
 * with a parameter list serialized as PhisicalNodeParameter items.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V4
{
    public class PhisicalNodeContainerAndCount
    {
        public int Count { get; set; }

        public List<PhisicalNode> PhisicalNodeList { get; set; } = new List<PhisicalNode>();
    }

    [XmlRoot("PhisicalNodes")]
    public class PhisicalNodeContainer : List<PhisicalNode>
    { }

    public class PhisicalNode : Equipment, IParameters
    {
        public PhisicalNode() : base()
        {
            Parameters = new List<EquipmentParameter>();
        }

        [XmlArrayItem("PhisicalNodeParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }
    }
}
