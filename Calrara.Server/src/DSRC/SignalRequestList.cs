/*
 * Holds a list of SignalRequestPackage values and converts it to and from ASN.1 PER and XER (XML).
 * Each codec hands every item to SignalRequestPackage's own Decode or Encode and keeps the list at
 * 1 to 32 items. The PER paths pass that range to the buffer, while the XER paths check it
 * directly and throw Asn1ConsVioException. Decoding replaces the elements array wholesale.
 */
using System;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{

	public class SignalRequestList : Asn1SeqOf, Asn1XerDecodeMethod
	{
		public String AsnTypeName => "SignalRequestList";

		static SignalRequestList() 
		{ 
			_SetKey2(_DSRCValues._rtkey);
		}

		/// <summary>
		/// Leaves elements null, so it must be assigned before getLength or either Encode runs,
		/// since they read elements.Length.
		/// </summary>
		public SignalRequestList() 
		{ 
			elements = null;
		}

		public SignalRequestList(int numRecords) 
		{ 
			elements = new SignalRequestPackage[numRecords];
		}

		public SignalRequestList(SignalRequestPackage[] elements_) 
		{
			elements = elements_;
		}

		public int getLength() {  return elements.Length; }

		public override Asn1Type[] GetElementValues()
		{
			return elements;
		}

		public SignalRequestPackage[] elements;

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			// Declares the 1..32 range before reading the count, so the length is decoded within
			// that constrained range; Encode sets the same range so both sides agree on the length
			// format.
			buffer.SetSizeConstraint(1, 32);

			long elementsLength = buffer.DecodeLength();
			elements = new SignalRequestPackage[(int)elementsLength];

			for(int i=0; i < elements.Length; i++)
			{
				buffer.Context.EventDispatcher.StartElement("elements", i);
				elements[i] = new SignalRequestPackage();
				elements[i].Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("elements", i);
			}

		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			buffer.SetSizeConstraint(1, 32);

			buffer.EncodeLength(elements.Length);
			for(int i = 0; i < elements.Length; i++)
			{
				   buffer.Context.EventDispatcher.StartElement("element", i);
				   elements[i].Encode(buffer);
				   buffer.Context.EventDispatcher.EndElement("element", i);
			}
		}

		public void DecodeDocument(System.Xml.XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement()) 
				throw new Asn1Exception("start tag expected");
			Decode(reader, false);
		}

		/// <summary>
		/// With asGroup false the reader sits on the list's own start tag and this call consumes
		/// through its end tag; with asGroup true the reader is already on the first child, and the
		/// loop stops at the first element not named SignalRequestPackage, leaving it for the
		/// caller.
		/// </summary>
		public void Decode(System.Xml.XmlReader reader, bool asGroup)
		{
			if (asGroup || (!reader.IsEmptyElement))
			{
				if (!asGroup) {
					reader.Read();
					reader.MoveToContent();
					if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
						(reader.NodeType != System.Xml.XmlNodeType.EndElement))
						throw new System.Xml.XmlException("tag expected");
				}

				System.Collections.Generic.List<SignalRequestPackage> elementsList
				    = new System.Collections.Generic.List<SignalRequestPackage>();
				while (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					String name = reader.LocalName;
					if (name.Equals("SignalRequestPackage"))
					{
						SignalRequestPackage elementsItem = new SignalRequestPackage();
						elementsItem.Decode(reader, false);
						reader.MoveToContent();
						if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
							(reader.NodeType != System.Xml.XmlNodeType.EndElement))
							throw new System.Xml.XmlException("tag expected");

						elementsList.Add(elementsItem);
					}
					else
					{
						if (asGroup) 
							break;
						else
							throw new Asn1XmlUnexpElemExc(name); 
					}
				}
				this.elements = new SignalRequestPackage[elementsList.Count];
				elementsList.CopyTo(this.elements);

				if (!asGroup) 
				{
					if (reader.NodeType == System.Xml.XmlNodeType.Element) {
						throw new Asn1XmlUnexpElemExc(reader.LocalName);
					}
					reader.Read();
				}
			}
			else 
			{
				// A self-closing list tag yields zero items, which the size check below then
				// rejects.
				elements = new SignalRequestPackage[0];
				reader.Read();
			}
			// Example: 33 SignalRequestPackage children parse fine but throw here, and so does an
			// empty list.
			if(elements.Length < 1 || elements.Length > 32)
				throw new Asn1ConsVioException("elements.Length", elements.Length);

		}

		public override void Encode(Asn1XerEncoder buffer, String elemName)
		{
			if (null == elemName) elemName = "SignalRequestList";
			buffer.EncodeStartElement(elemName);
			buffer.IncrLevel();
			if(elements.Length < 1 || elements.Length > 32)
				throw new Asn1ConsVioException("elements.Length", elements.Length);

			for(int i = 0; i < elements.Length; i++)
			{
				buffer.Context.EventDispatcher.StartElement("elements[" + i + "]", -1);
				elements[i].Encode(buffer, "SignalRequestPackage");
				buffer.Context.EventDispatcher.EndElement("elements[" + i + "]", -1);
			}

			buffer.DecrLevel();
			buffer.EncodeEndElement(elemName);
		}

	} // SignalRequestList
} // DSRC
