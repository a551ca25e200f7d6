/*
 * Curvature confidence classes for XmlSerializer; XmlEnum supplies the XML text, for example
 * onePerMeter-0-01 for onePerMeter001.
 */
namespace Calrara.Server.Controllers.V1.ItsMessages
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [Serializable, GeneratedCode("xsd", "2.0.50727.3038"), XmlType(Namespace="http://www.obj-sys.com/ITS-Container")]
    public enum CurvatureConfidence
    {
        [XmlEnum("onePerMeter-0-00002")]
        onePerMeter000002,
        [XmlEnum("onePerMeter-0-0001")]
        onePerMeter00001,
        [XmlEnum("onePerMeter-0-0005")]
        onePerMeter00005,
        [XmlEnum("onePerMeter-0-002")]
        onePerMeter0002,
        [XmlEnum("onePerMeter-0-01")]
        onePerMeter001,
        [XmlEnum("onePerMeter-0-1")]
        onePerMeter01,
        /// <summary>
        /// No XmlEnum here, so outOfRange and unavailable appear in XML under their own names.
        /// </summary>
        outOfRange,
        unavailable
    }
}
