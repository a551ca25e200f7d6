/*
 * Lets a list of VariableMessageSign items serialize to XML under a VariableMessageSigns root
 * element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V4
{
    [XmlRoot("VariableMessageSigns")]
    public class VariableMessageSignContainer : List<VariableMessageSign>
    {

    }
}
