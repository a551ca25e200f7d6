/*
 * Road types split by urban or not and by whether opposite lanes are structurally separated;
 * XmlEnum gives the hyphenated XML text.
 */
namespace Calrara.Server.Controllers.V1.ItsMessages
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [Serializable, GeneratedCode("xsd", "2.0.50727.3038"), XmlType(Namespace="http://www.obj-sys.com/ITS-Container"), XmlRoot("roadType", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public enum RoadType
    {
        /// <summary>
        /// The XML text puts a hyphen after the prefix, so this member appears as
        /// urban-NoStructuralSeparationToOppositeLanes.
        /// </summary>
        [XmlEnum("urban-NoStructuralSeparationToOppositeLanes")]
        urbanNoStructuralSeparationToOppositeLanes,
        [XmlEnum("urban-WithStructuralSeparationToOppositeLanes")]
        urbanWithStructuralSeparationToOppositeLanes,
        [XmlEnum("nonUrban-NoStructuralSeparationToOppositeLanes")]
        nonUrbanNoStructuralSeparationToOppositeLanes,
        [XmlEnum("nonUrban-WithStructuralSeparationToOppositeLanes")]
        nonUrbanWithStructuralSeparationToOppositeLanes
    }
}
