/*
 * Holds a list of 1 to 16 Connection entries and converts it to and from the bit encoding and XML.
 * The bit-level Decode and Encode give the buffer the 1..16 bound before reading or writing the
 * count, then handle each Connection in order. The XML Decode collects Connection children until
 * another element or the end tag, then checks the bound. The XML Encode checks the bound before
 * writing any child.
 */
namespace DSRC
{
	using System;
	using System.Collections.Generic;
	using Com.Garlabex.Asn1.Runtime;

	public class ConnectsToList : Com.Garlabex.Asn1.Runtime.Asn1SeqOf, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
	{
		static ConnectsToList()
		{
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_DSRCValues._rtkey);
		}

		/// <summary>
		/// elements starts null, so it must be assigned or decoded before getLength or either
		/// Encode is called.
		/// </summary>
		public ConnectsToList()
		{
			elements = null;
		}

		public ConnectsToList(int numRecords)
		{
			elements = new Connection[numRecords];
		}

		public ConnectsToList(Connection[] elements_)
		{
			elements = elements_;
		}

		public int getLength()
		{
			return elements.Length;
		}

		/// <summary>
		/// Returns the same array, not a copy.
		/// </summary>
		public override Com.Garlabex.Asn1.Runtime.Asn1Type[] GetElementValues()
		{
			Com.Garlabex.Asn1.Runtime.Asn1Type[] val = elements;
			
			return val;
		}

		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			// The bound must be set before the count is read, and it must match the bound set in
			// Encode.
			buffer.SetSizeConstraint(1, 16);
			Int64 length = buffer.DecodeLength();
			elements = new Connection[(int)length];
			for (int i = 0; i < elements.Length; i++)
			{
				buffer.Context.EventDispatcher.StartElement("elements",i);
				elements[i] = new Connection();
				elements[i].Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("elements",i);
			}
			
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
		{
			buffer.SetSizeConstraint(1, 16);
			buffer.EncodeLength(elements.Length);
			for (int i = 0; i < elements.Length; i++)
			{
				buffer.Context.EventDispatcher.StartElement("element",i);
				elements[i].Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("element",i);
			}
		}

		public void DecodeDocument(System.Xml.XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
			{
				throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
			}
			Decode(reader, false);
		}

		public void Decode(System.Xml.XmlReader reader, bool asGroup)
		{
			if (asGroup == true || !reader.IsEmptyElement)
			{
				string name;
				if (!asGroup)
				{
					reader.Read();
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
					{
						throw new System.Xml.XmlException("tag expected");
					}
				}
				List<Connection> v = new List<Connection>();

				while (reader.NodeType == System.Xml.XmlNodeType.Element) {
					name = reader.LocalName;
					// Only children named Connection are list entries.
					if (name.Equals("Connection")) {
						Connection xx = new Connection();
						xx.Decode(reader, false);
						reader.MoveToContent();
						if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
						{
							throw new System.Xml.XmlException("tag expected");
						}
						v.Add(xx);
					}

					else {
						// When decoding as a group, another element name ends the list and is left
						// for the caller.
						if (asGroup == true)
							break;
						else throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(name);
					}
				} // while
				  // Initialize array
				elements = new Connection[v.Count];
				v.CopyTo(elements);
				if (!asGroup)
				{
					if (reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(reader.LocalName);
					}
					reader.Read();
				}
			}
			else {
				elements = new Connection[0];
				reader.Read();
			}
			// An empty element gives zero entries and throws here, as does a seventeenth
			// Connection child once all children are read.
			if (elements.Length > 16 || elements.Length < 1)
			{
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("elements.Length", (long)elements.Length);
			}
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, string elemName)
		{
			if (elemName == null)
			{
				elemName = "ConnectsToList";
			}
			buffer.EncodeStartElement(elemName);

			buffer.IncrLevel();
			// This check comes after the start tag is already written.
			if (elements.Length > 16 || elements.Length < 1)
			{
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("elements.Length", (long)elements.Length);
			}
			for (int i = 0; i < elements.Length; i++)
			{
				buffer.Context.EventDispatcher.StartElement("elements" + "[" + i + "]",-1);
				elements[i].Encode(buffer, "Connection");
				buffer.Context.EventDispatcher.EndElement("elements" + "[" + i + "]",-1);
			}
			buffer.DecrLevel();
			buffer.EncodeEndElement(elemName);
		}

		public string AsnTypeName
		{
			get
			{
				return "ConnectsToList";
			}
			
		}
		public Connection[] elements;
	} // end of ConnectsToList
}
