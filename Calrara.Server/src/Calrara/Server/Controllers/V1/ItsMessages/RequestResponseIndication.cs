/*
 * Request or response flag, 0 and 1 respectively, that XmlSerializer writes by member name, also
 * as a standalone requestResponseIndication element.
 */
namespace Calrara.Server.Controllers.V1.ItsMessages
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [Serializable, GeneratedCode("xsd", "2.0.50727.3038"), XmlType(Namespace="http://www.obj-sys.com/ITS-Container"), XmlRoot("requestResponseIndication", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public enum RequestResponseIndication
    {
        request,
        response
    }
}
