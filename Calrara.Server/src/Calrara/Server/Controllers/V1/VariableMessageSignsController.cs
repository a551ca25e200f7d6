/*
 * Declares two container-and-item pairs, one for variable message signs and one for their
 * messages. Each container is a plain list serialized under its own XML root, and each item is
 * equipment whose parameter list gets a type-specific element name in XML.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V1
{
	#region VariableMessageSign
	[XmlRoot("VariableMessageSigns")]
	public class VariableMessageSignContainer : List<VariableMessageSign>
	{
		#region Constructor
		public VariableMessageSignContainer()
			: base()
		{ }
		#endregion
	}

	public class VariableMessageSign : Equipment, IParameters
	{
		#region Constructor
		public VariableMessageSign()
			: base()
		{
			// The list starts empty, so a newly built sign has no parameters rather than a null
			// list.
			Parameters = new List<EquipmentParameter>();
		}
		#endregion

		#region Properties

		[XmlArrayItem("VariableMessageSignParameter", typeof(EquipmentParameter))]
		public List<EquipmentParameter> Parameters { get; set; }

		#endregion
	}
	#endregion

	#region VariableMessageSignMessage
	[XmlRoot("VariableMessageSignMessages")]
	public class VariableMessageSignMessageContainer : List<VariableMessageSignMessage>
	{
		#region Constructor
		public VariableMessageSignMessageContainer()
			: base()
		{ }
		#endregion
	}

	public class VariableMessageSignMessage : Equipment, IParameters
	{
		#region Constructor
		public VariableMessageSignMessage()
			: base()
		{
			// Like the sign, a new message starts with an empty parameter list.
			Parameters = new List<EquipmentParameter>();
		}
		#endregion

		#region Properties

		/// <summary>
		/// Messages reuse EquipmentParameter, but each entry is written as a
		/// VariableMessageSignMessageParameter element.
		/// </summary>
		[XmlArrayItem("VariableMessageSignMessageParameter", typeof(EquipmentParameter))]
		public List<EquipmentParameter> Parameters { get; set; }

		#endregion
	}
	#endregion
}
