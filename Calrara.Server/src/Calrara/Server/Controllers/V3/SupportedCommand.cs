/*
 * Describes the commands the V3 API supports, each with its typed parameters and allowed values,
 * plus a plain name/value CommandParameter pair.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V3
{
    public class SupportedCommand : SCSObject
    {
        public SupportedCommand()
        {
            // Starting with an empty list rather than null lets callers add parameters directly,
            // and a new instance serializes an empty list.
            SupportedCommandParameters = new List<SupportedCommandParameter>();
        }

        public string CommandType { get; set; }
        public List<SupportedCommandParameter> SupportedCommandParameters { get; set; }
    }

    public class SupportedCommandParameter
    {
        public SupportedCommandParameter()
        {
            SupportedValues = new List<SupportedValue>();
        }

        public string Parameter { get; set; }
        public string ParameterType { get; set; }
        public List<SupportedValue> SupportedValues { get; set; }
    }

    /// <summary>
    /// Deriving from List lets the whole collection serialize with SupportedCommands as its XML
    /// root element name.
    /// </summary>
    [XmlRoot( "SupportedCommands" )]
    public class SupportedCommandsContainer : List<SupportedCommand>
    {

    }

    public class CommandParameter
    {
        public CommandParameter()
        {

        }
        public string Parameter { get; set; }
        public string Value { get; set; }
    }
}
