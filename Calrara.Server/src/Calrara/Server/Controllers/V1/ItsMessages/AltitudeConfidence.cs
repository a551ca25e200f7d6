/*
 * Altitude confidence classes that XmlSerializer reads and writes; each XmlEnum gives the
 * hyphenated XML text, such as alt-000-01 for alt00001, because C# member names cannot contain
 * hyphens.
 */
namespace Calrara.Server.Controllers.V1.ItsMessages
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [Serializable, GeneratedCode("xsd", "2.0.50727.3038"), XmlType(Namespace="http://www.obj-sys.com/ITS-Container")]
    public enum AltitudeConfidence
    {
        [XmlEnum("alt-000-01")]
        alt00001,
        [XmlEnum("alt-000-02")]
        alt00002,
        [XmlEnum("alt-000-05")]
        alt00005,
        [XmlEnum("alt-000-10")]
        alt00010,
        [XmlEnum("alt-000-20")]
        alt00020,
        [XmlEnum("alt-000-50")]
        alt00050,
        [XmlEnum("alt-001-00")]
        alt00100,
        [XmlEnum("alt-002-00")]
        alt00200,
        [XmlEnum("alt-005-00")]
        alt00500,
        [XmlEnum("alt-010-00")]
        alt01000,
        [XmlEnum("alt-020-00")]
        alt02000,
        [XmlEnum("alt-050-00")]
        alt05000,
        [XmlEnum("alt-100-00")]
        alt10000,
        [XmlEnum("alt-200-00")]
        alt20000,
        /// <summary>
        /// These last two have no XmlEnum, so their XML text is simply the member name.
        /// </summary>
        outOfRange,
        unavailable
    }
}
