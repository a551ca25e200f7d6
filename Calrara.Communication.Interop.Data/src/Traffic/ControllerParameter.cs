/*
 * Carries one named setting of a controller as a pair of strings, linked to its controller through
 * ControllerCode.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Controller parameters
	/// </summary>
	[Serializable()]
	[DataContract()]
	public class ControllerParameter
	{
		#region PROPERTIES and CONSTRUCTOR

		/// <summary>
		/// Kept as a string here, whereas Controller holds its GuiID as a Guid.
		/// </summary>
		private string _guiID;
		[DataMember()]
		public string GuiID
		{
			get { return _guiID; }
			set { _guiID = value; }
		}

		private string _controllerCode;
		[DataMember()]
		public string ControllerCode
		{
			get { return _controllerCode; }
			set { _controllerCode = value; }
		}
		private string _name;
		[DataMember()]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		private string _value;
		[DataMember()]
		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}
		#endregion
	}
}
