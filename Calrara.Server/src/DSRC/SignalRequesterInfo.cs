/*
 * Models a SignalRequesterInfo sequence with three required fields (id, request, sequenceNumber),
 * two optional ones (role, typeData) and a slot for extension values, and converts it to and from
 * ASN.1 PER and XER. Both codecs handle the fields in that fixed order and call each field type's
 * own Decode or Encode, with null marking an optional field as absent. Decoders begin with Init,
 * so no value from an earlier decode survives. Extensions are carried opaquely in extElem1 as open
 * types, so unrecognised trailing values are kept without being interpreted.
 */
using System;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
	public class SignalRequesterInfo : Asn1Seq, Asn1XerDecodeMethod
	{
		public String AsnTypeName => "SignalRequesterInfo";

		/// <summary>
		/// A static constructor runs before any instance is created or static member is used, so
		/// this call precedes every encode or decode through this type.
		/// </summary>
		static SignalRequesterInfo()
		{
			_SetKey2(_DSRCValues._rtkey);
		}

		public VehicleID id;
		public RequestID request;
		public MsgCount sequenceNumber;
		public BasicVehicleRole role;
		public RequestorType typeData;
		/// <summary>
		/// Holds extension values beyond the known fields; when it is null or empty, PER Encode
		/// writes a 0 extension bit.
		/// </summary>
		public Asn1OpenExt extElem1;

		public SignalRequesterInfo() 
		{ 
			Init();
		}

		public SignalRequesterInfo(
			VehicleID id_,
			RequestID request_,
			MsgCount sequenceNumber_,
			BasicVehicleRole role_,
			RequestorType typeData_) 
		{
			id = id_;

			request = request_;

			sequenceNumber = sequenceNumber_;

			role = role_;

			typeData = typeData_;

		}

		/// <summary>
		/// Leaves role and typeData null, so both optional fields are encoded as absent.
		/// </summary>
		public SignalRequesterInfo(
			VehicleID id_,
			RequestID request_,
			MsgCount sequenceNumber_) 
		{
			id = id_;

			request = request_;

			sequenceNumber = sequenceNumber_;

		}

		/// <summary>
		/// Wraps the raw numbers in RequestID and MsgCount before storing them.
		/// </summary>
		public SignalRequesterInfo(
			VehicleID id_,
			long request_,
			long sequenceNumber_,
			BasicVehicleRole role_,
			RequestorType typeData_
		) 
		{
			id = id_;

			request = new RequestID(request_);

			sequenceNumber = new MsgCount(sequenceNumber_);

			role = role_;

			typeData = typeData_;

		}

		public SignalRequesterInfo(
			VehicleID id_,
			long request_,
			long sequenceNumber_
		) 
		{
			id = id_;

			request = new RequestID(request_);

			sequenceNumber = new MsgCount(sequenceNumber_);

		}

		public void Init()
		{
			id = null;
			request = null;
			sequenceNumber = null;
			role = null;
			typeData = null;
			extElem1 = null;

		}

		/// <summary>
		/// The count includes extElem1 as index 5, which GetElementName reports with a null name.
		/// </summary>
		public override int GetElementCount() { return 6; }

		public override Object GetElementValue(int index)
		{
			switch (index) {
				case 0:
				return id;

				case 1:
				return request;

				case 2:
				return sequenceNumber;

				case 3:
				return role;

				case 4:
				return typeData;

				case 5:
				return extElem1;

			default:	return null;
			}
		}

		public override String GetElementName(int index)
		{
			switch (index) {
				case 0:
				return "id";

				case 1:
				return "request";

				case 2:
				return "sequenceNumber";

				case 3:
				return "role";

				case 4:
				return "typeData";

				case 5:
				return null;

			default:	return null;
			}
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Init();
			// The PER preamble is three bits in this order: extension flag, role present, typeData
			// present. Encode writes them in the same order, and reordering either side misaligns
			// every field that follows.
			bool extbit = buffer.DecodeBit("extbit");

			bool rolePresent = buffer.DecodeBit("rolePresent");

			bool typeDataPresent = buffer.DecodeBit("typeDataPresent");

			buffer.Context.EventDispatcher.StartElement("id", -1);
			this.id = new VehicleID();
			this.id.Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("id", -1);

			buffer.Context.EventDispatcher.StartElement("request", -1);
			this.request = new RequestID();
			this.request.Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("request", -1);

			buffer.Context.EventDispatcher.StartElement("sequenceNumber", -1);
			this.sequenceNumber = new MsgCount();
			this.sequenceNumber.Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("sequenceNumber", -1);

			if (rolePresent)
			{
				buffer.Context.EventDispatcher.StartElement("role", -1);
				// role is an enumeration, so it is decoded as a numeric value and mapped to a
				// BasicVehicleRole through ValueOf instead of decoding into a new object.
				int roleValue = BasicVehicleRole.DecodeEnumValue(buffer);
				role = BasicVehicleRole.ValueOf(roleValue);
				buffer.Context.EventDispatcher.EndElement("role", -1);
			}
			else
			{
				this.role = null;
			}

			if (typeDataPresent)
			{
				buffer.Context.EventDispatcher.StartElement("typeData", -1);
				this.typeData = new RequestorType();
				this.typeData.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("typeData", -1);
			}
			else
			{
				this.typeData = null;
			}

			if (extbit)
			{
				// The extension block is a small length n, then n presence bits, then one open
				// type for each set bit. Example: n=3 with bits 1,0,1 decodes open types at
				// indices 0 and 2 and stores null at index 1, so positions stay aligned with the
				// bits.
				int extCount = buffer.DecodeSmallLength();
				int extCtr = 0;
				bool[] extBits= new bool[extCount];
				while (extCtr < extCount)
				{
					extBits[extCtr++] = buffer.DecodeBit("unknown");
				}

				extCtr = 0;
				if (extCtr < extCount)
				{
					Asn1OpenType openType = null;
					extElem1 = new Asn1OpenExt(); 

					int extIdx = 0;
					while (extCtr < extCount)
					{
						if (extBits[extCtr])
						{
							buffer.Context.EventDispatcher.StartElement("...", -1);
							openType = extElem1.DecodeOpenType(buffer, true, extIdx++);
							buffer.Context.EventDispatcher.EndElement("...", -1);
						}
						else
						{
							extElem1.SetOpenType(null, extIdx++);
						}

						extCtr++;
					}
				}
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			// The extension bit is set only when extElem1 holds at least one value; an allocated
			// but empty extElem1 is encoded as having no extensions.
			var extbitVar = (extElem1 != null && extElem1.mValue.Count > 0);
			buffer.EncodeBit(extbitVar, "extbit");

			// The presence bits are written before any field, so they must match the same null
			// checks used for role and typeData below.
			buffer.EncodeBit(role != null, null);

			buffer.EncodeBit(typeData != null, null);

			// A null required field throws Asn1MissingRequiredException naming that field; by then
			// the three preamble bits have already been written to the buffer.
			if (id != null)
			{
				buffer.Context.EventDispatcher.StartElement("id", -1);
				id.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("id", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("id");
			}

			if (request != null)
			{
				buffer.Context.EventDispatcher.StartElement("request", -1);
				request.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("request", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("request");
			}

			if (sequenceNumber != null)
			{
				buffer.Context.EventDispatcher.StartElement("sequenceNumber", -1);
				sequenceNumber.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("sequenceNumber", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("sequenceNumber");
			}

			if (role != null)
			{
				buffer.Context.EventDispatcher.StartElement("role", -1);
				role.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("role", -1);
			}

			if (typeData != null)
			{
				buffer.Context.EventDispatcher.StartElement("typeData", -1);
				typeData.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("typeData", -1);
			}

			if (extbitVar)
			{
				int extCount = 0;
				if (extElem1 != null)
				{
					extCount += extElem1.mValue.Count;
				}

				// Mirrors Decode: the count, then the per-slot presence bits through
				// EncodeExtBits, then the open-type contents.
				buffer.EncodeSmallLength(extCount);

				if ((extElem1 != null) && (extElem1.mValue.Count > 0))
				{
					extElem1.EncodeExtBits(buffer);
				}

				if ((extElem1 != null) && (extElem1.mValue.Count > 0))
				{
					extElem1.Encode(buffer);
				}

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
		/// Children must appear in the order id, request, sequenceNumber, then optionally role and
		/// typeData. A missing required child throws Asn1MissingRequiredException and a wrong name
		/// throws Asn1XmlUnexpElemExc. After each child the reader moves to the next tag, and any
		/// other node there throws XmlException.
		/// </summary>
		public void Decode(System.Xml.XmlReader reader, bool asGroup)
		{
			Init();
			if (asGroup || (!reader.IsEmptyElement))
			{
				String name = null;

				if (!asGroup)
				{
					reader.Read();
					reader.MoveToContent();
					if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
						(reader.NodeType != System.Xml.XmlNodeType.EndElement))
						throw new System.Xml.XmlException("tag expected");
				}

				if (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					name = reader.LocalName;
					if (name.Equals("id"))
					{
						id = new VehicleID();
						id.Decode(reader, false);
						reader.MoveToContent();
						if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
							(reader.NodeType != System.Xml.XmlNodeType.EndElement))
							throw new System.Xml.XmlException("tag expected");
					}
					else
						throw new Asn1XmlUnexpElemExc(name);
				}
				else
					throw new Asn1MissingRequiredException("id");

				if (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					name = reader.LocalName;
					if (name.Equals("request"))
					{
						request = new RequestID();
						request.Decode(reader, false);
						reader.MoveToContent();
						if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
							(reader.NodeType != System.Xml.XmlNodeType.EndElement))
							throw new System.Xml.XmlException("tag expected");
					}
					else
						throw new Asn1XmlUnexpElemExc(name);
				}
				else
					throw new Asn1MissingRequiredException("request");

				if (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					name = reader.LocalName;
					if (name.Equals("sequenceNumber"))
					{
						sequenceNumber = new MsgCount();
						sequenceNumber.Decode(reader, false);
						reader.MoveToContent();
						if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
							(reader.NodeType != System.Xml.XmlNodeType.EndElement))
							throw new System.Xml.XmlException("tag expected");
					}
					else
						throw new Asn1XmlUnexpElemExc(name);
				}
				else
					throw new Asn1MissingRequiredException("sequenceNumber");

				// Both optional fields are checked from here, with name tracking the current
				// element. atElement turns false when role is followed directly by the parent's
				// end tag, which skips the typeData check.
				if (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					name = reader.LocalName;
					bool atElement = true;
					if (name.Equals("role"))
					{
						if (reader.IsEmptyElement) 
							throw new Asn1Exception("unexpected empty element");

						// The enumerated value is read as an empty child whose tag name is the
						// identifier, as in <role><identifier/></role>. This step captures that
						// child's name and requires it to have no content.
						reader.Read();
						reader.MoveToContent();
						if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
							(reader.NodeType != System.Xml.XmlNodeType.EndElement))
							throw new System.Xml.XmlException("tag expected");

						if (reader.NodeType != System.Xml.XmlNodeType.Element) 
							throw new Asn1Exception("empty element content");

						String tmpString = reader.LocalName;

						if (!reader.IsEmptyElement)
						{
							reader.Read();
							reader.MoveToContent();
							if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
								(reader.NodeType != System.Xml.XmlNodeType.EndElement))
								throw new System.Xml.XmlException("tag expected");

							if (reader.NodeType != System.Xml.XmlNodeType.EndElement) 
								throw new Asn1Exception("non-empty element content");
						}

						reader.Read();
						reader.MoveToContent();
						if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
							(reader.NodeType != System.Xml.XmlNodeType.EndElement))
							throw new System.Xml.XmlException("tag expected");

						// After the identifier child, role's own end tag must come next; it is
						// consumed before the value is parsed.
						if (reader.NodeType != System.Xml.XmlNodeType.EndElement) 
							throw new Asn1Exception("end of element content expected");
						reader.Read();

						int enumValue = BasicVehicleRole.ParseValue(tmpString);
						role = BasicVehicleRole.ValueOf(enumValue);
						reader.MoveToContent();
						if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
							(reader.NodeType != System.Xml.XmlNodeType.EndElement))
							throw new System.Xml.XmlException("tag expected");

						if (reader.NodeType == System.Xml.XmlNodeType.Element)
							name = reader.LocalName;
						else
							atElement = false;
					}

					// typeData is optional and may follow role or come straight after
					// sequenceNumber.
					if (atElement && name.Equals("typeData"))
					{
						typeData = new RequestorType();
						typeData.Decode(reader, false);
						reader.MoveToContent();
						if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
							(reader.NodeType != System.Xml.XmlNodeType.EndElement))
							throw new System.Xml.XmlException("tag expected");
						if (reader.NodeType == System.Xml.XmlNodeType.Element)	name = reader.LocalName;
					}
				}

				// Every element left before the parent's end tag is treated as an extension. Its
				// raw XML is captured and stored at consecutive indices starting at 0, so document
				// order is kept.
				int openTypeIndex  = 0;
				while (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					Asn1OpenType openType = new Asn1OpenType();
					openType.SetCharData(
						Asn1XmlUtil.CaptureElement(reader, false, false),
						3
						);
					reader.MoveToContent();
					if ((reader.NodeType != System.Xml.XmlNodeType.Element) && 
					(reader.NodeType != System.Xml.XmlNodeType.EndElement))
						throw new System.Xml.XmlException("tag expected");

					if (extElem1 == null)
					{
						extElem1 = new Asn1OpenExt();
					}

					extElem1.SetOpenType(openType, openTypeIndex);
					openTypeIndex++;
				}

				// For a standalone element the reader must now be at the parent's end tag, which
				// is consumed so the caller sees the following node.
				if (!asGroup) 
				{
					if (reader.NodeType == System.Xml.XmlNodeType.Element)
						throw new Asn1XmlUnexpElemExc(reader.LocalName);
					reader.Read();
				}
			}
			else
			{
				// A self-closing SignalRequesterInfo has no id, the first required field.
				throw new Asn1MissingRequiredException("id");
			}
		}
		/// <summary>
		/// id, request and sequenceNumber are written unconditionally, so they must be set before
		/// calling. Optional fields are omitted when null, and extensions are appended after them
		/// inside the same element.
		/// </summary>
		public override void Encode(Asn1XerEncoder buffer, String elemName)
		{
			if (null == elemName) elemName = "SignalRequesterInfo";
			buffer.EncodeStartElement(elemName);
			buffer.IncrLevel();
			buffer.Context.EventDispatcher.StartElement("id", -1);
			id.Encode(buffer, "id");
			buffer.Context.EventDispatcher.EndElement("id", -1);

			buffer.Context.EventDispatcher.StartElement("request", -1);
			request.Encode(buffer, "request");
			buffer.Context.EventDispatcher.EndElement("request", -1);

			buffer.Context.EventDispatcher.StartElement("sequenceNumber", -1);
			sequenceNumber.Encode(buffer, "sequenceNumber");
			buffer.Context.EventDispatcher.EndElement("sequenceNumber", -1);
			if (role != null)
			{
				buffer.Context.EventDispatcher.StartElement("role", -1);
				role.Encode(buffer, "role");
				buffer.Context.EventDispatcher.EndElement("role", -1);
			}

			if (typeData != null)
			{
				buffer.Context.EventDispatcher.StartElement("typeData", -1);
				typeData.Encode(buffer, "typeData");
				buffer.Context.EventDispatcher.EndElement("typeData", -1);
			}

			if (extElem1 != null)
			{
				extElem1.Encode(buffer);
			}
			buffer.DecrLevel();
			buffer.EncodeEndElement(elemName);
		}

	} // SignalRequesterInfo
} // DSRC
