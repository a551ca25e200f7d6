using System.Xml.Serialization;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Calrara.Server.Controllers.V1
{
	/// <summary>
	/// Base Class used by SCS (Simplified Controller Specification)
	/// </summary>
    public class SCSObject
    {
    }

	/// <summary>
	/// Describes a command mapping and parameters.
	/// <para/>
	/// An example describing how the GreenTime command is mapped:
	/// <para/>
	/// <c>SupportedCommand cmd = new SupportedCommand</c>
	/// <c>CommandType = "GreenTime"</c>
	/// <c>SupportedCommandParameters p1 = new SupportedCommandParameter();</c>
	/// <c>p1.Parameter = "SignalGroup";</c>
	/// <c>p1.ParameterType = "int";</c>
	/// <c>cmd.SupportedCommandParameters.Add(p1);</c>
	/// <para/>
	/// <c>SupportedCommandParameters p2 = new SupportedCommandParameter();</c>
	/// <c>p2.Parameter = "Duration";</c>
	/// <c>p2.ParameterType = "int";</c>
	/// <c>cmd.SupportedCommandParameters.Add(p2);</c>
	/// <para/>
	/// <c>supcmds.Add(cmd);</c>
	/// </summary>
    public class SupportedCommand : SCSObject
    {
        public SupportedCommand()
        {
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

    [XmlRoot("SupportedCommands")]
    public class SupportedCommandsContainer : List<SupportedCommand>
    {
    }

    public class CommandParameter
    {
        public string Parameter { get; set; }
        
        public string Value { get; set; }
    }
}
