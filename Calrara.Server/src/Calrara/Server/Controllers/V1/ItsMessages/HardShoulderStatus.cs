/*
 * Hard shoulder states that XmlSerializer writes as their member names, with availableForStopping
 * as the default value 0.
 */
namespace Calrara.Server.Controllers.V1.ItsMessages
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [Serializable, GeneratedCode("xsd", "2.0.50727.3038"), XmlType(Namespace="http://www.obj-sys.com/ITS-Container")]
    public enum HardShoulderStatus
    {
        availableForStopping,
        closed,
        availableForDriving
    }
}
