/*
 * Which traffic directions something applies to, written in XML as member names; XmlRoot permits a
 * standalone relevanceTrafficDirection element.
 */
namespace Calrara.Server.Controllers.V1.ItsMessages
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [Serializable, GeneratedCode("xsd", "2.0.50727.3038"), XmlType(Namespace="http://www.obj-sys.com/ITS-Container"), XmlRoot("relevanceTrafficDirection", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public enum RelevanceTrafficDirection
    {
        allTrafficDirections,
        upstreamTraffic,
        downstreamTraffic,
        oppositeTraffic
    }
}
