/*
 * Describes one command for a controller: a request number, the target controller code, a command
 * name that defaults to "FREE", and a map from argument names to values.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	[DataContract()]
	public class ControllerCommand
	{
		#region PROPERTIES and CONSTRUCTOR

		private int _requestId;
		[DataMember()]
		public int RequestId
		{
			get { return _requestId; }
			set { _requestId = value; }
		}
		
		private string _controllerCode;
		[DataMember()]
		public string ControllerCode
		{
			get { return _controllerCode; }
			set { _controllerCode = value; }
		}

		private string _commandName = "FREE";
		[DataMember()]
		public string CommandName
		{
			get { return _commandName; }
			set { _commandName = value; }
		}
		
		private Dictionary<string, object> _commandParameters;
		[DataMember()]
		public Dictionary<string, object> CommandParameters
		{
			// Creates the map on first read, so callers can add entries without a null check.
			// Assigning null only makes the next read create a fresh empty map.
			get 
			{
				if(_commandParameters == null)
				{
					_commandParameters = new Dictionary<string, object>();
				}
				return _commandParameters; 
			}
			set { _commandParameters = value; }
		}
		#endregion
	}
}
