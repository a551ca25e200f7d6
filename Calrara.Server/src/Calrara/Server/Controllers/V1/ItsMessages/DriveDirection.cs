/*
 * Drive direction for XmlSerializer, written as its member name; XmlRoot also lets it stand alone
 * as a driveDirection root element.
 */
namespace Calrara.Server.Controllers.V1.ItsMessages
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [Serializable, GeneratedCode("xsd", "2.0.50727.3038"), XmlType(Namespace="http://www.obj-sys.com/ITS-Container"), XmlRoot("driveDirection", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public enum DriveDirection
    {
        forward,
        backward,
        unavailable
    }
}
