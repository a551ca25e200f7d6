/*
 * Defines the request and response body for posting command activations: a container holding a
 * list of activations, each with a command type, timing, priority and its parameters.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V1
{
	/// <summary>
	/// CommandActivation
	/// </summary>
	public class CommandActivation : SCSObject
	{
		#region Constructor
		public CommandActivation()
		{
			// Priority starts at -1, so an activation whose payload omits it keeps -1 rather than
			// 0.
			Priority = -1;
			// The list starts empty rather than null, so looping over the parameters of a new
			// activation simply does nothing.
			CommandParameters = new List<CommandParameter>();
		}
		#endregion

		#region Properties
		public String GUID { get; set; }
		public String Source { get; set; }
		public String Action { get; set; }
		public String CommandType { get; set; }
		public Int32 Priority { get; set; }
		public DateTime StartTime { get; set; }
		public DateTime StopTime { get; set; }

		public List<CommandParameter> CommandParameters { get; set; }
		#endregion
	}

	public class CommandActivationsContainer
	{
		#region Properties
		public List<CommandActivation> CommandActivations { get; set; } = new List<CommandActivation>();
		#endregion
	}
}
