/*
 * Relevance distance bands ordered nearest to farthest, so values 0 to 7 rise with distance;
 * XmlRoot allows a standalone relevanceDistance element.
 */
namespace Calrara.Server.Controllers.V1.ItsMessages
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [Serializable, GeneratedCode("xsd", "2.0.50727.3038"), XmlType(Namespace="http://www.obj-sys.com/ITS-Container"), XmlRoot("relevanceDistance", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public enum RelevanceDistance
    {
        lessThan50m,
        lessThan100m,
        lessThan200m,
        lessThan500m,
        lessThan1000m,
        lessThan5km,
        lessThan10km,
        over10km
    }
}
