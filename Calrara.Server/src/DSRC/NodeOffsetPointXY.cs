/*
 * Holds one of eight alternatives as a choice id from 1 to 8 plus the element object inherited
 * from Asn1Choice, and converts it to and from PER and XML. The typed setters and the two-argument
 * constructor fix id and element together through SetElement. PER Decode reads a zero-based index,
 * adds one to get the id, then builds and decodes the matching alternative, and PER Encode writes
 * id minus one before delegating to the stored element. XML Decode picks the alternative by the
 * child element's local name, and XML Encode writes that child inside an optional outer tag. Start
 * and end events go to the runtime event dispatcher around each alternative.
 */
namespace DSRC
{
	using System;
	using System.Xml;
	using Com.Garlabex.Asn1.Runtime;
		/*<summary>
		* Root class representation of NodeOffsetPointXY.
		* 
		*</summary>
		*/

	public class NodeOffsetPointXY
	:
		Asn1Choice
	 , Asn1XerDecodeMethod
	{
		/// <summary>
		/// Reports the same type name whichever alternative is set.
		/// </summary>
		public string AsnTypeName {
			get { return "NodeOffsetPointXY"; }
		}

		//static initialization of run-time type table
		static NodeOffsetPointXY ()
		{
				// The static constructor runs once before the type is first used and passes the
				// key held by _DSRCValues to the runtime base.
				_SetKey2 (_DSRCValues._rtkey);
		} // static initialization

		//Alternative type option ID constants
		public const byte _NODE_XY1	=  1;
		/// <summary>
		/// Ids are 1-based and contiguous, so the PER index on the wire is always id minus one: ids
		/// 1 to 8 travel as 0 to 7.
		/// </summary>
		public const byte _NODE_XY2	=  2;
		public const byte _NODE_XY3	=  3;
		public const byte _NODE_XY4	=  4;
		public const byte _NODE_XY5	=  5;
		public const byte _NODE_XY6	=  6;
		public const byte _NODE_LATLON	=  7;
		public const byte _REGIONAL	=  8;

		//Default constructor
		public NodeOffsetPointXY ()
		 : base()
		{

		} // NodeOffsetPointXY()

		//Constructor - with id and element
		public NodeOffsetPointXY
		(
			byte choiceId_
,			Asn1Type element_
		)
		{
			// The caller must pass an element whose type matches choiceId_, because both Encode
			// methods cast element to the type tied to the id.
			SetElement (choiceId_, element_);
		} // NodeOffsetPointXY(int choiceId_...)

		public override string ElemName {
			get {
				// Maps the current id to the underscore-form name used in PER events; an id
				// outside 1 to 8, as before any alternative is set, yields "UNDEFINED".
				switch (choiceID)
				{
					case _NODE_XY1: return "node_XY1";
					case _NODE_XY2: return "node_XY2";
					case _NODE_XY3: return "node_XY3";
					case _NODE_XY4: return "node_XY4";
					case _NODE_XY5: return "node_XY5";
					case _NODE_XY6: return "node_XY6";
					case _NODE_LATLON: return "node_LatLon";
					case _REGIONAL: return "regional";
					default: return "UNDEFINED";
				} // switch (choiceID)
			}
		} // ElemName

		//Set the choice to be Node_XY1 and set its value
		public void Set_node_XY1 (Node_XY_20b value)
		{
			// Each setter pairs a fixed id with a value of the matching type, so id and element
			// cannot disagree.
			SetElement (_NODE_XY1, value);
		} // Set_node_XY1

		//Set the choice to be Node_XY2 and set its value
		public void Set_node_XY2 (Node_XY_22b value)
		{
			SetElement (_NODE_XY2, value);
		} // Set_node_XY2

		//Set the choice to be Node_XY3 and set its value
		public void Set_node_XY3 (Node_XY_24b value)
		{
			SetElement (_NODE_XY3, value);
		} // Set_node_XY3

		//Set the choice to be Node_XY4 and set its value
		public void Set_node_XY4 (Node_XY_26b value)
		{
			SetElement (_NODE_XY4, value);
		} // Set_node_XY4

		//Set the choice to be Node_XY5 and set its value
		public void Set_node_XY5 (Node_XY_28b value)
		{
			SetElement (_NODE_XY5, value);
		} // Set_node_XY5

		//Set the choice to be Node_XY6 and set its value
		public void Set_node_XY6 (Node_XY_32b value)
		{
			SetElement (_NODE_XY6, value);
		} // Set_node_XY6

		//Set the choice to be Node_LatLon and set its value
		public void Set_node_LatLon (Node_LLmD_64b value)
		{
			SetElement (_NODE_LATLON, value);
		} // Set_node_LatLon

		//Set the choice to be Regional and set its value
		public void Set_regional (RegionalExtension value)
		{
			SetElement (_REGIONAL, value);
		} // Set_regional

	//Decode
	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		// Reads the zero-based alternative index and adds one; for example an index of 6 gives id
		// 7, node_LatLon, and an index outside 0 to 7 reaches the default case and throws.
		choiceID = (int)(buffer.DecodeConsWholeNumber (8L, "index") + 1);
		// ElemName is read after choiceID is assigned, so the start event carries the chosen
		// alternative's name.
		buffer.Context.EventDispatcher.StartElement(ElemName, -1);
		switch (choiceID)
		{
			case _NODE_XY1:
			Node_XY_20b node_XY1 = new Node_XY_20b();
			// element is assigned before the child decodes, so if the child's Decode throws, this
			// object still holds the new, partly filled alternative.
			element = node_XY1;
			node_XY1.Decode(buffer);
			break;

			case _NODE_XY2:
			Node_XY_22b node_XY2 = new Node_XY_22b();
			element = node_XY2;
			node_XY2.Decode(buffer);
			break;

			case _NODE_XY3:
			Node_XY_24b node_XY3 = new Node_XY_24b();
			element = node_XY3;
			node_XY3.Decode(buffer);
			break;

			case _NODE_XY4:
			Node_XY_26b node_XY4 = new Node_XY_26b();
			element = node_XY4;
			node_XY4.Decode(buffer);
			break;

			case _NODE_XY5:
			Node_XY_28b node_XY5 = new Node_XY_28b();
			element = node_XY5;
			node_XY5.Decode(buffer);
			break;

			case _NODE_XY6:
			Node_XY_32b node_XY6 = new Node_XY_32b();
			element = node_XY6;
			node_XY6.Decode(buffer);
			break;

			case _NODE_LATLON:
			Node_LLmD_64b node_LatLon = new Node_LLmD_64b();
			element = node_LatLon;
			node_LatLon.Decode(buffer);
			break;

			case _REGIONAL:
			RegionalExtension regional = new RegionalExtension();
			element = regional;
			regional.Decode(buffer);
			break;

			default:
			// The exception is given the zero-based index as it was read from the buffer.
			throw new Asn1InvalidChoiceOptionException(buffer, choiceID-1);
		}
		buffer.Context.EventDispatcher.EndElement(ElemName, -1);
	} //Decode

	//Encode
	public override void Encode (Asn1PerEncodeBuffer buffer)
	{
		// Mirrors Decode by writing id minus one, so id 1 goes out as 0.
		buffer.EncodeConsWholeNumber ((long)(choiceID-1), 8L, "index");
		buffer.Context.EventDispatcher.StartElement("ElemName", -1);
		switch (choiceID)
		{
			case _NODE_XY1:
			// The cast relies on element having the type tied to the id.
			Node_XY_20b node_XY1 = (Node_XY_20b)element;
			node_XY1.Encode (buffer);
			break;
			case _NODE_XY2:
			Node_XY_22b node_XY2 = (Node_XY_22b)element;
			node_XY2.Encode (buffer);
			break;
			case _NODE_XY3:
			Node_XY_24b node_XY3 = (Node_XY_24b)element;
			node_XY3.Encode (buffer);
			break;
			case _NODE_XY4:
			Node_XY_26b node_XY4 = (Node_XY_26b)element;
			node_XY4.Encode (buffer);
			break;
			case _NODE_XY5:
			Node_XY_28b node_XY5 = (Node_XY_28b)element;
			node_XY5.Encode (buffer);
			break;
			case _NODE_XY6:
			Node_XY_32b node_XY6 = (Node_XY_32b)element;
			node_XY6.Encode (buffer);
			break;
			case _NODE_LATLON:
			Node_LLmD_64b node_LatLon = (Node_LLmD_64b)element;
			node_LatLon.Encode (buffer);
			break;
			case _REGIONAL:
			RegionalExtension regional = (RegionalExtension)element;
			regional.Encode (buffer);
			break;
			default:
			throw new Asn1InvalidChoiceOptionException ();
		}
		buffer.Context.EventDispatcher.EndElement("ElemName", -1);
	} // Encode

	//Decode XML document
		public void DecodeDocument (XmlReader reader)
		{
			// Moves to the first node and requires a start tag, then decodes with asGroup false so
			// that tag is treated as this choice's wrapper.
			reader.Read ();
			if (!reader.IsStartElement ()) {
				throw new Asn1Exception ("start tag expected");
			}
			Decode (reader, false);
		}
	//Decode XML elements
		public void Decode(XmlReader reader, bool asGroup)
		{
			// Outside group mode an empty wrapper such as <x/> holds no alternative and is
			// rejected.
			if(!asGroup && reader.IsEmptyElement)
				throw new Asn1InvalidChoiceOptionException ();

			string elemName = null;

			if (!asGroup)
			{
				/* read start tag for CHOICE node */
				reader.Read ();

				/* move to next element */
				reader.MoveToContent ();
				// After the wrapper's start tag is consumed and MoveToContent skips whitespace and
				// comments, the reader must rest on a tag.
				if (reader.NodeType != XmlNodeType.Element &&
					reader.NodeType != XmlNodeType.EndElement)
				{
					throw new XmlException ("tag expected");
				}
			}
			// The alternative must be a child element; an end tag here means the wrapper was
			// empty.
			if (reader.NodeType == XmlNodeType.Element)
			{
				/* set element name */
				elemName = reader.LocalName;
				// Names are matched exactly and case-sensitively in hyphen form, which differs
				// from the underscore names ElemName returns.
				if (elemName.Equals("node-XY1"))
				{
					Node_XY_20b node_XY1 = new Node_XY_20b();
					node_XY1.Decode(reader, false);
					// Unlike PER Decode, id and element are set only after the child has decoded
					// successfully.
					Set_node_XY1(node_XY1);
				}
				else if (elemName.Equals("node-XY2"))
				{
					Node_XY_22b node_XY2 = new Node_XY_22b();
					node_XY2.Decode(reader, false);
					Set_node_XY2(node_XY2);
				}
				else if (elemName.Equals("node-XY3"))
				{
					Node_XY_24b node_XY3 = new Node_XY_24b();
					node_XY3.Decode(reader, false);
					Set_node_XY3(node_XY3);
				}
				else if (elemName.Equals("node-XY4"))
				{
					Node_XY_26b node_XY4 = new Node_XY_26b();
					node_XY4.Decode(reader, false);
					Set_node_XY4(node_XY4);
				}
				else if (elemName.Equals("node-XY5"))
				{
					Node_XY_28b node_XY5 = new Node_XY_28b();
					node_XY5.Decode(reader, false);
					Set_node_XY5(node_XY5);
				}
				else if (elemName.Equals("node-XY6"))
				{
					Node_XY_32b node_XY6 = new Node_XY_32b();
					node_XY6.Decode(reader, false);
					Set_node_XY6(node_XY6);
				}
				else if (elemName.Equals("node-LatLon"))
				{
					Node_LLmD_64b node_LatLon = new Node_LLmD_64b();
					node_LatLon.Decode(reader, false);
					Set_node_LatLon(node_LatLon);
				}
				else if (elemName.Equals("regional"))
				{
					RegionalExtension regional = new RegionalExtension();
					regional.Decode(reader, false);
					Set_regional(regional);
				}
				else
				{
					throw new Asn1XmlUnexpElemExc(elemName);
				}

				/* move to next element */
				reader.MoveToContent ();
				// The child's Decode leaves the reader past its own element, so it must again rest
				// on a tag.
				if (reader.NodeType != XmlNodeType.Element &&
					reader.NodeType != XmlNodeType.EndElement)
				{
					throw new XmlException ("tag expected");
				}
			} /* if (reader.IsStartElement () */
			else 
			{
				/* error */
				throw new Asn1InvalidChoiceOptionException();
			} /* if (reader.IsStartElement () */
			// Outside group mode this Read consumes the wrapper's closing tag, leaving the reader
			// after this choice.
			if (!asGroup)
			{
				reader.Read ();
			}
		} //Decode

		//Encode XML elements
		public override void Encode (Asn1XerEncoder buffer, string elemName)
		{
			// A null name defaults to the type name, while an empty string suppresses the outer
			// element so only the alternative's tag is written.
			if (elemName == null) {
				elemName = "NodeOffsetPointXY";
			}
			if (elemName.Length > 0) {
				buffer.EncodeStartElement (elemName);
				((Asn1XmlXerEncoder)buffer).IncrLevel();
			} /* if (elemName.Length > 0) { */

			// Each case sends an underscore-named event and encodes the child under the
			// hyphen-form tag that XML Decode accepts.
			switch (choiceID)
			{
				case _NODE_XY1:
				Node_XY_20b node_XY1 = (Node_XY_20b)GetElement();
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("node_XY1", -1);
				((Asn1Type)node_XY1).Encode(buffer, "node-XY1");
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("node_XY1", -1);
				break;

				case _NODE_XY2:
				Node_XY_22b node_XY2 = (Node_XY_22b)GetElement();
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("node_XY2", -1);
				((Asn1Type)node_XY2).Encode(buffer, "node-XY2");
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("node_XY2", -1);
				break;

				case _NODE_XY3:
				Node_XY_24b node_XY3 = (Node_XY_24b)GetElement();
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("node_XY3", -1);
				((Asn1Type)node_XY3).Encode(buffer, "node-XY3");
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("node_XY3", -1);
				break;

				case _NODE_XY4:
				Node_XY_26b node_XY4 = (Node_XY_26b)GetElement();
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("node_XY4", -1);
				((Asn1Type)node_XY4).Encode(buffer, "node-XY4");
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("node_XY4", -1);
				break;

				case _NODE_XY5:
				Node_XY_28b node_XY5 = (Node_XY_28b)GetElement();
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("node_XY5", -1);
				((Asn1Type)node_XY5).Encode(buffer, "node-XY5");
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("node_XY5", -1);
				break;

				case _NODE_XY6:
				Node_XY_32b node_XY6 = (Node_XY_32b)GetElement();
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("node_XY6", -1);
				((Asn1Type)node_XY6).Encode(buffer, "node-XY6");
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("node_XY6", -1);
				break;

				case _NODE_LATLON:
				Node_LLmD_64b node_LatLon = (Node_LLmD_64b)GetElement();
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("node_LatLon", -1);
				((Asn1Type)node_LatLon).Encode(buffer, "node-LatLon");
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("node_LatLon", -1);
				break;

				case _REGIONAL:
				RegionalExtension regional = (RegionalExtension)GetElement();
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("regional", -1);
				((Asn1Type)regional).Encode(buffer, "regional");
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("regional", -1);
				break;

			default:
				throw new Asn1InvalidChoiceOptionException ();
			}

			// Closes the outer tag and lowers the level only when they were opened above, keeping
			// the encoder's nesting balanced.
			if (elemName.Length > 0) {
				((Asn1XmlXerEncoder)buffer).DecrLevel ();
				buffer.EncodeEndElement (elemName);
			}
		} // Encode
	} // NodeOffsetPointXY
}
