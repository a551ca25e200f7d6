/*
 * Holds a sequence of NodeXY values in the public elements array and converts it to and from PER
 * and XML. PER Decode reads a length under a 2 to 63 size constraint, allocates the array and
 * decodes each entry in order, and PER Encode writes the length and then each entry. XML Decode
 * gathers NodeXY child elements into a list, copies them to the array and checks the 2 to 63 bound
 * after reading. XML Encode checks the same bound before writing the entries.
 */
namespace DSRC
{
	using System;
	using System.Xml;
	using System.Collections.Generic;
	using Com.Garlabex.Asn1.Runtime;
		/*<summary>
		* Root class representation of NodeSetXY.
		* 
		*</summary>
		*/

	public class NodeSetXY
	:
		Asn1SeqOf
	 , Asn1XerDecodeMethod
	{
		public string AsnTypeName {
			get { return "NodeSetXY"; }
		}

		//static initialization of run-time type table
		static NodeSetXY ()
		{
				_SetKey2 (_DSRCValues._rtkey);
		} // static initialization

		/// <summary>
		/// getLength and both Encode methods read elements.Length, so elements must be set or
		/// decoded before they are called.
		/// </summary>
		public NodeXY[] elements;

		public NodeSetXY ()
		{
			elements = null;

		} // NodeSetXY()

		/// <summary>
		/// Allocates numRecords empty slots; each must be filled before encoding, since the Encode
		/// methods call into every entry.
		/// </summary>
		public NodeSetXY (int numRecords)
		{
			elements = new NodeXY[numRecords];
		}

		public NodeSetXY (NodeXY[] elements_)
		{
			elements = elements_;
		}

		public int getLength()
		{
			return elements.Length;
		}

		public override Asn1Type[] GetElementValues()
		{
			// Array covariance returns the same array as Asn1Type[] without copying, so changes
			// made through the result reach elements.
			Asn1Type[] elemVal = elements;
			return elemVal;
		}
	//Decode
	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		int len;

		// The constraint is set before DecodeLength so the length is read under the 2 to 63 bound.
		buffer.SetSizeConstraint (2L, 63L);

		len = (int)buffer.DecodeLength();
		
		elements = new NodeXY[len];

		for (int elemIdx = 0; elemIdx < elements.Length; elemIdx++)
		{
			/* decode next sequence-of element and add to vector */
			buffer.Context.EventDispatcher.StartElement("elements", elemIdx);
			elements[elemIdx] = new NodeXY();
			elements[elemIdx].Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("elements", elemIdx);
		}
	} //Decode

	//Encode
	public override void Encode (Asn1PerEncodeBuffer buffer)
	{
		buffer.SetSizeConstraint (2L, 63L);
		buffer.EncodeLength(elements.Length);

		for (int i = 0; i < elements.Length; i++)
		{
			buffer.Context.EventDispatcher.StartElement("element", i);
			elements[i].Encode (buffer);
			buffer.Context.EventDispatcher.EndElement("element", i);
		}
	} // Encode

	//Decode XML document
		public void DecodeDocument (XmlReader reader)
		{
			reader.Read ();
			if (!reader.IsStartElement ()) {
				throw new Asn1Exception ("start tag expected");
			}
			Decode (reader, false);
		}
	//Decode XML elements
		public void Decode(XmlReader reader, bool asGroup)
		{
			// An empty element yields zero entries, which the size check then rejects, so an empty
			// NodeSetXY element always throws.
			if (!asGroup && reader.IsEmptyElement)
			{
				reader.Read ();
				elements = new NodeXY[0];

				if (elements.Length < 2 || elements.Length > 63)
				{
					throw new Asn1ConsVioException ("elements.Length", elements.Length);
				}
				return;
			}
			if (!asGroup)
			{
				/* read start tag for SEQUENCE OF node */
				reader.Read ();

				/* move to next element */
				reader.MoveToContent ();
				if (reader.NodeType != XmlNodeType.Element &&
					reader.NodeType != XmlNodeType.EndElement)
				{
					throw new XmlException ("tag expected");
				}
			}
			/* declare refs for node pull variables */
			NodeXY e;

			List<NodeXY> seqOfList = new List<NodeXY>();
			while (reader.NodeType == XmlNodeType.Element)
			{
/* NodeXY */

				string elemName = reader.LocalName;
				// Only children named NodeXY are accepted; in group mode the first other name ends
				// the list and leaves that element for the caller.
				if (elemName.Equals("NodeXY"))
				{
					e = new NodeXY();
					e.Decode(reader, false);
					/* move to next element */
					reader.MoveToContent ();
					if (reader.NodeType != XmlNodeType.Element &&
						reader.NodeType != XmlNodeType.EndElement)
					{
						throw new XmlException ("tag expected");
					}
					seqOfList.Add(e);
				}
				else 
				{
					if(asGroup)
					{
						break;
					}
					else
					{
						throw new Asn1XmlUnexpElemExc(elemName);
					}
				}

			} /* end sequence of repeat loop */
			elements = new NodeXY[seqOfList.Count];
			seqOfList.CopyTo(elements);
			// Outside group mode a leftover element throws; otherwise Read consumes the closing
			// tag.
			if (!asGroup)
			{
				if (reader.NodeType == XmlNodeType.Element)
				{
					throw new Asn1XmlUnexpElemExc (reader.LocalName);
				}
				else
				{
					reader.Read ();
				}
			}
			// The bound is checked after reading; for example a single NodeXY child gives a length
			// of 1 and throws.
			if (elements.Length < 2 || elements.Length > 63)
			{
				throw new Asn1ConsVioException ("elements.Length", elements.Length);
			}
		} //Decode

		//Encode XML elements
		public override void Encode (Asn1XerEncoder buffer, string elemName)
		{
			if (elemName == null) {
				elemName = "NodeSetXY";
			}
			buffer.EncodeStartElement (elemName);
			((Asn1XmlXerEncoder)buffer).IncrLevel ();
			// The check runs after the start tag is written, so a failure leaves that element
			// opened in the encoder.
			if (elements.Length < 2 || elements.Length > 63)
			{
				throw new Asn1ConsVioException ("elements.Length", elements.Length);
			}
			for (int i = 0; i < elements.Length; i++)
			{
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("elements[" + i + "]", -1);
				((Asn1Type)elements[i]).Encode (buffer, "NodeXY");
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("elements[" + i + "]", -1);
			}
			((Asn1XmlXerEncoder)buffer).DecrLevel ();
			buffer.EncodeEndElement (elemName);
		} // Encode
	} // NodeSetXY
}
