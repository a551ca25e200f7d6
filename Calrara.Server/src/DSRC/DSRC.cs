/*
 * Maps three ASN.1 types to C# classes that encode and decode themselves in two forms: PER bit
 * form and XER (XML) form. MovementState is a sequence with an optional name, a required signal
 * group, a required state list, an optional assist list, an optional regional list and a slot that
 * keeps unknown extension additions. Its PER codec writes an extension bit and three presence bits
 * ahead of the fields, and its XML codec reads child elements in one fixed order.
 * MovementState_regional holds one to four RegionalExtension entries, and MsgCount is an integer
 * held to 0..127. Each class's static constructor passes _DSRCValues._rtkey to _SetKey2 before the
 * type is first used.
 */
#pragma warning disable 0162, 0219, 1591

using System;
using Com.Garlabex.Asn1.Runtime;
using DSRC;




namespace DSRC
{

	/// <summary>
	/// Sequence whose PER and XML codecs must agree with each other on field order: movementName,
	/// signalGroup, state_time_speed, maneuverAssistList, regional, then extension additions.
	/// </summary>
	public class MovementState : Asn1Seq, Asn1XerDecodeMethod
	{
		public DescriptiveName movementName;
		public SignalGroupID signalGroup;
		public MovementEventList state_time_speed;
		public ManeuverAssistList maneuverAssistList;
		public MovementState_regional regional;
		/// <summary>
		/// Holds extension additions this type does not know, kept as open types so a decoded value
		/// can be encoded again with them in place; null or empty means there are none.
		/// </summary>
		public Asn1OpenExt extElem1;

		public string AsnTypeName
		{
			get
			{
				return "MovementState";
			}
		}

		/// <summary>
		/// Runs once, before the first instance or static member is used.
		/// </summary>
		static MovementState()
		{
			_SetKey2(_DSRCValues._rtkey);
		}

		public MovementState()
		{
			this.Init();
		}

		/// <summary>
		/// Unlike the parameterless constructor, these constructors do not call Init; any field
		/// they do not set keeps the C# default of null.
		/// </summary>
		public MovementState(DescriptiveName movementName_, SignalGroupID signalGroup_, MovementEventList state_time_speed_, ManeuverAssistList maneuverAssistList_, MovementState_regional regional_)
		{
			movementName = movementName_;
			signalGroup = signalGroup_;
			state_time_speed = state_time_speed_;
			maneuverAssistList = maneuverAssistList_;
			regional = regional_;
		}

		/// <summary>
		/// Takes only the two required fields, so the optional ones and the extension slot stay
		/// null and are left out on encode.
		/// </summary>
		public MovementState(SignalGroupID signalGroup_, MovementEventList state_time_speed_)
		{
			signalGroup = signalGroup_;
			state_time_speed = state_time_speed_;
		}

		/// <summary>
		/// Wraps a raw string and number in their ASN.1 types; any range check happens inside those
		/// types, not here.
		/// </summary>
		public MovementState(string movementName_, long signalGroup_, MovementEventList state_time_speed_, ManeuverAssistList maneuverAssistList_, MovementState_regional regional_)
		{
			movementName = new DescriptiveName(movementName_);
			signalGroup = new SignalGroupID(signalGroup_);
			state_time_speed = state_time_speed_;
			maneuverAssistList = maneuverAssistList_;
			regional = regional_;
		}

		public MovementState(long signalGroup_, MovementEventList state_time_speed_)
		{
			signalGroup = new SignalGroupID(signalGroup_);
			state_time_speed = state_time_speed_;
		}

		/// <summary>
		/// Both Decode methods call this first, so no field from an earlier decode into the same
		/// object is left over.
		/// </summary>
		public void Init()
		{
			movementName = null;
			signalGroup = null;
			state_time_speed = null;
			maneuverAssistList = null;
			regional = null;
			extElem1 = null;
		}

		/// <summary>
		/// Counts the five named fields plus the extension slot, matching the indexes used by
		/// GetElementValue and GetElementName.
		/// </summary>
		public override int GetElementCount()
		{
			return 6;
		}

		public override object GetElementValue(int index)
		{
			switch (index)
			{
				case 0:
					return movementName;
				case 1:
					return signalGroup;
				case 2:
					return state_time_speed;
				case 3:
					return maneuverAssistList;
				case 4:
					return regional;
				case 5:
					return extElem1;
				default:
					return null;
			}
		}

		/// <summary>
		/// The extension slot at index 5 has no element name, so it returns null just like an
		/// out-of-range index.
		/// </summary>
		public override string GetElementName(int index)
		{
			switch (index)
			{
				case 0:
					return "movementName";
				case 1:
					return "signalGroup";
				case 2:
					return "state-time-speed";
				case 3:
					return "maneuverAssistList";
				case 4:
					return "regional";
				case 5:
					return null;
				default:
					return null;
			}
		}

		/// <summary>
		/// The header bits must be read in exactly the order Encode writes them: extension bit,
		/// then presence bits for movementName, maneuverAssistList and regional; the two required
		/// fields have no presence bit.
		/// </summary>
		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Init();
			bool extBit = buffer.DecodeBit("extbit");
			bool  movementNamePresent = buffer.DecodeBit("movementNamePresent");
			bool  maneuverAssistListPresent = buffer.DecodeBit("maneuverAssistListPresent");
			bool  regionalPresent = buffer.DecodeBit("regionalPresent");
			if (movementNamePresent)
			{
				buffer.Context.EventDispatcher.StartElement("movementName", -1);
				movementName = new DescriptiveName();
				movementName.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("movementName", -1);
			}
			else
			{
				movementName = null;
			}
			// signalGroup and state_time_speed are required, so they are always read, with no
			// presence bit to check.
			buffer.Context.EventDispatcher.StartElement("signalGroup", -1);
			signalGroup = new SignalGroupID();
			signalGroup.Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("signalGroup", -1);
			buffer.Context.EventDispatcher.StartElement("state_time_speed", -1);
			state_time_speed = new MovementEventList();
			state_time_speed.Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("state_time_speed", -1);
			if (maneuverAssistListPresent)
			{
				buffer.Context.EventDispatcher.StartElement("maneuverAssistList", -1);
				maneuverAssistList = new ManeuverAssistList();
				maneuverAssistList.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("maneuverAssistList", -1);
			}
			else
			{
				maneuverAssistList = null;
			}
			if (regionalPresent)
			{
				buffer.Context.EventDispatcher.StartElement("regional", -1);
				regional = new MovementState_regional();
				regional.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("regional", -1);
			}
			else
			{
				regional = null;
			}
			// The extension part is a count, then one bit per addition, then each addition whose
			// bit is set. For example, count 2 with bits true,false decodes slot 0 as an open type
			// and sets slot 1 to null.
			if (extBit)
			{
				int extCount = buffer.DecodeSmallLength();
				int i = 0;
				var  extBits = new bool [extCount];
				long start = buffer.BitOffset + extCount;
				while (i < extCount)
				{
					extBits[i++] = buffer.DecodeBit("unknown");
				}
				i = 0;
				// i was just reset to 0, so this holds whenever the count is above zero, and only
				// then is extElem1 created.
				if (i < extCount)
				{
					Asn1OpenType openType = null;
					extElem1 = new Asn1OpenExt();
					int j = 0;
					while (i < extCount)
					{
						if (extBits[i])
						{
							buffer.Context.EventDispatcher.StartElement("...", -1);
							openType = extElem1.DecodeOpenType(buffer, true, j++);
							buffer.Context.EventDispatcher.EndElement("...", -1);
						}
						else
						{
							extElem1.SetOpenType(null, j++);
						}
						i++;
					}
				}
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			// The extension bit is set only when extElem1 holds at least one value; an empty
			// Asn1OpenExt is written the same way as null.
			bool  extBit = extElem1 != null && extElem1.mValue.Count > 0;
			buffer.EncodeBit(extBit, "extbit");
			// Presence bits come from null checks alone, in the same order Decode reads them.
			buffer.EncodeBit(movementName != null, null);
			buffer.EncodeBit(maneuverAssistList != null, null);
			buffer.EncodeBit(regional != null, null);
			if (movementName != null)
			{
				buffer.Context.EventDispatcher.StartElement("movementName", -1);
				movementName.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("movementName", -1);
			}
			// A null required field throws Asn1MissingRequiredException, but the header bits and
			// any earlier fields are already in the buffer by then.
			if (signalGroup != null)
			{
				buffer.Context.EventDispatcher.StartElement("signalGroup", -1);
				signalGroup.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("signalGroup", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("signalGroup");
			}
			if (state_time_speed != null)
			{
				buffer.Context.EventDispatcher.StartElement("state_time_speed", -1);
				state_time_speed.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("state_time_speed", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("state_time_speed");
			}
			if (maneuverAssistList != null)
			{
				buffer.Context.EventDispatcher.StartElement("maneuverAssistList", -1);
				maneuverAssistList.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("maneuverAssistList", -1);
			}
			if (regional != null)
			{
				buffer.Context.EventDispatcher.StartElement("regional", -1);
				regional.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("regional", -1);
			}
			if (extBit)
			{
				int extCount = 0;
				if (extElem1 != null)
				{
					extCount += extElem1.mValue.Count;
				}
				// The addition count goes first, then the presence bits from EncodeExtBits, then
				// the addition contents, the layout Decode expects.
				buffer.EncodeSmallLength(extCount);
				if (extElem1 != null && extElem1.mValue.Count > 0)
				{
					extElem1.EncodeExtBits(buffer);
				}
				if (extElem1 != null && extElem1.mValue.Count > 0)
				{
					extElem1.Encode(buffer);
				}
			}
		}

		/// <summary>
		/// Reads the first node, requires it to be a start tag, then decodes that element as the
		/// MovementState itself rather than as a group.
		/// </summary>
		public void DecodeDocument(System.Xml.XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
			{
				throw new Asn1Exception("start tag expected");
			}
			Decode(reader, false);
		}

		/// <summary>
		/// With asGroup true the reader is taken to be already on the first child and no closing
		/// tag is consumed; otherwise it steps into the element first. An empty element throws a
		/// missing signalGroup error, since that field is required.
		/// </summary>
		public void Decode(System.Xml.XmlReader reader, bool asGroup)
		{
			Init();
			if (asGroup || !reader.IsEmptyElement)
			{
				string  nodeName = null;
				if (!asGroup)
				{
					reader.Read();
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
						throw new System.Xml.XmlException("tag expected");
				}
				// movementName is optional, so when it is present nodeName is moved on to the next
				// element's name before the signalGroup check.
				if (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					nodeName = reader.LocalName;
					if (nodeName.Equals("movementName"))
					{
						movementName = new DescriptiveName();
						movementName.Decode(reader, false);
						reader.MoveToContent();
						if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
							throw new System.Xml.XmlException("tag expected");
						if (reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							nodeName = reader.LocalName;
						}
					}
				}
				// If the reader is already on a closing tag here, no signalGroup was given, which
				// is an error.
				if (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (nodeName.Equals("signalGroup"))
					{
						signalGroup = new SignalGroupID();
						signalGroup.Decode(reader, false);
						reader.MoveToContent();
						if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
							throw new System.Xml.XmlException("tag expected");
					}
					else
					{
						throw new Asn1XmlUnexpElemExc(nodeName);
					}
				}
				else
				{
					throw new Asn1MissingRequiredException("signalGroup");
				}
				// Children are matched by their XML names, so this one must be spelled
				// state-time-speed with hyphens, not the field name.
				if (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					nodeName = reader.LocalName;
					if (nodeName.Equals("state-time-speed"))
					{
						state_time_speed = new MovementEventList();
						state_time_speed.Decode(reader, false);
						reader.MoveToContent();
						if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
							throw new System.Xml.XmlException("tag expected");
					}
					else
					{
						throw new Asn1XmlUnexpElemExc(nodeName);
					}
				}
				else
				{
					throw new Asn1MissingRequiredException("state-time-speed");
				}
				// Both members are optional; regional is tried after maneuverAssistList, and
				// nodeName still holds the last name read when the reader has reached the closing
				// tag.
				if (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					nodeName = reader.LocalName;
					if (nodeName.Equals("maneuverAssistList"))
					{
						maneuverAssistList = new ManeuverAssistList();
						maneuverAssistList.Decode(reader, false);
						reader.MoveToContent();
						if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
							throw new System.Xml.XmlException("tag expected");
						if (reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							nodeName = reader.LocalName;
						}
					}
					if (nodeName.Equals("regional"))
					{
						regional = new MovementState_regional();
						regional.Decode(reader, false);
						reader.MoveToContent();
						if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
							throw new System.Xml.XmlException("tag expected");
						if (reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							nodeName = reader.LocalName;
						}
					}
				}
				// Any further child elements are taken as unknown extension additions, captured as
				// raw XML text and stored in extElem1 at slots 0, 1, 2 and so on.
				int j = 0;
				while (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					Asn1OpenType elem = new Asn1OpenType();
					elem.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 3);
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
						throw new System.Xml.XmlException("tag expected");
					if (extElem1 == null)
					{
						extElem1 = new Asn1OpenExt();
					}
					extElem1.SetOpenType(elem, j);
					j ++;
				}
				// The closing tag must be next; another element here throws, and Read consumes the
				// closing tag.
				if (!asGroup)
				{
					if (reader.NodeType == System.Xml.XmlNodeType.Element)
						throw new Asn1XmlUnexpElemExc(reader.LocalName);
					reader.Read();
				}
			}
			else
			{
				throw new Asn1MissingRequiredException("signalGroup");
			}
		}

		/// <summary>
		/// Writes the sequence inside an element named elemName, or MovementState when none is
		/// given; children use the same hyphenated XML names that Decode matches.
		/// </summary>
		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			if (elemName == null)
			{
				elemName = "MovementState";
			}
			buffer.EncodeStartElement(elemName);
			buffer.IncrLevel();
			if (movementName != null)
			{
				buffer.Context.EventDispatcher.StartElement("movementName", -1);
				movementName.Encode(buffer, "movementName");
				buffer.Context.EventDispatcher.EndElement("movementName", -1);
			}
			buffer.Context.EventDispatcher.StartElement("signalGroup", -1);
			signalGroup.Encode(buffer, "signalGroup");
			buffer.Context.EventDispatcher.EndElement("signalGroup", -1);
			buffer.Context.EventDispatcher.StartElement("state_time_speed", -1);
			state_time_speed.Encode(buffer, "state-time-speed");
			buffer.Context.EventDispatcher.EndElement("state_time_speed", -1);
			if (maneuverAssistList != null)
			{
				buffer.Context.EventDispatcher.StartElement("maneuverAssistList", -1);
				maneuverAssistList.Encode(buffer, "maneuverAssistList");
				buffer.Context.EventDispatcher.EndElement("maneuverAssistList", -1);
			}
			if (regional != null)
			{
				buffer.Context.EventDispatcher.StartElement("regional", -1);
				regional.Encode(buffer, "regional");
				buffer.Context.EventDispatcher.EndElement("regional", -1);
			}
			// Stored additions are written back after the known fields, in the same position where
			// XML Decode collects them.
			if (extElem1 != null)
			{
				extElem1.Encode(buffer);
			}
			buffer.DecrLevel();
			buffer.EncodeEndElement(elemName);
		}

	} // end of sequence MovementState

	/// <summary>
	/// List of one to four RegionalExtension entries; the PER codecs give that range to the buffer,
	/// and the XML codecs check it themselves.
	/// </summary>
	public class MovementState_regional : Asn1SeqOf, Asn1XerDecodeMethod
	{
		public RegionalExtension[] elements;

		public string AsnTypeName
		{
			get
			{
				return "SEQUENCE OF";
			}
		}

		static MovementState_regional()
		{
			_SetKey2(_DSRCValues._rtkey);
		}

		public MovementState_regional()
		{
			elements = null;
		}

		/// <summary>
		/// Creates an array of numRecords null entries, which the caller must fill before encoding.
		/// </summary>
		public MovementState_regional(int numRecords)
		{
			elements = new RegionalExtension[numRecords];
		}

		public MovementState_regional(RegionalExtension[] elements_)
		{
			elements = elements_;
		}

		public int getLength()
		{
			return elements.Length;
		}

		/// <summary>
		/// Returns the array itself, not a copy, so changes made through the result also change
		/// this object.
		/// </summary>
		public override Asn1Type [] GetElementValues()
		{
			Asn1Type [] list = elements;
			return list;
		}

		/// <summary>
		/// The 1..4 size constraint is set before the length is read, so the length is decoded
		/// against that range.
		/// </summary>
		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			buffer.SetSizeConstraint(1, 4);
			int numRecords = (int)buffer.DecodeLength();
			elements = new RegionalExtension[numRecords];
			for (int i = 0; i < elements.Length; i++)
			{
				buffer.Context.EventDispatcher.StartElement("elements", i);
				elements[i] = new RegionalExtension();
				elements[i].Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("elements", i);
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			buffer.SetSizeConstraint(1, 4);
			buffer.EncodeLength(elements.Length);
			for (int i = 0; i < elements.Length; i++)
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
			{
				throw new Asn1Exception("start tag expected");
			}
			Decode(reader, false);
		}

		/// <summary>
		/// Collects RegionalExtension children in order. In group mode, a child with another name
		/// ends the list; otherwise it throws.
		/// </summary>
		public void Decode(System.Xml.XmlReader reader, bool asGroup)
		{
			if (asGroup || !reader.IsEmptyElement)
			{
				if (!asGroup)
				{
					reader.Read();
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
						throw new System.Xml.XmlException("tag expected");
				}
				System.Collections.Generic.List<RegionalExtension>  aList = new System.Collections.Generic.List<RegionalExtension>();
				while (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					string nodeName = reader.LocalName;
					if (nodeName.Equals("RegionalExtension"))
					{
						RegionalExtension anObj;
						anObj = new RegionalExtension();
						anObj.Decode(reader, false);
						reader.MoveToContent();
						if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
							throw new System.Xml.XmlException("tag expected");
						aList.Add(anObj);
					}
					else
					{
						if (asGroup)
						{
							break;
						}
						throw new Asn1XmlUnexpElemExc(nodeName);
					}
				}
				elements = new RegionalExtension[aList.Count];
				aList.CopyTo(elements);
				if (!asGroup)
				{
					if (reader.NodeType == System.Xml.XmlNodeType.Element)
						throw new Asn1XmlUnexpElemExc(reader.LocalName);
					reader.Read();
				}
			}
			else
			{
				// An empty element gives no entries, so the length check below throws on the empty
				// array.
				elements = new RegionalExtension[0];
				reader.Read();
			}
			// Applies to both paths. For example, five children give length 5 and throw
			// Asn1ConsVioException, and an empty element gives length 0 and throws as well.
			if (elements.Length < 1 || elements.Length > 4)
			{
				throw new Asn1ConsVioException("elements.Length", elements.Length);
			}
		}

		/// <summary>
		/// The start tag is written before the size check, so a size error leaves a partly written
		/// element in the encoder.
		/// </summary>
		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			if (elemName == null)
			{
				elemName = "SEQUENCE_OF";
			}
			buffer.EncodeStartElement(elemName);
			buffer.IncrLevel();
			if (elements.Length < 1 || elements.Length > 4)
			{
				throw new Asn1ConsVioException("elements.Length", elements.Length);
			}
			for (int nCount = 0; nCount < elements.Length; nCount++)
			{
				buffer.Context.EventDispatcher.StartElement("elements[" + nCount + "]", -1);
				elements[nCount].Encode(buffer, "RegionalExtension");
				buffer.Context.EventDispatcher.EndElement("elements[" + nCount + "]", -1);
			}
			buffer.DecrLevel();
			buffer.EncodeEndElement(elemName);
		}

	} // end of sequence of MovementState_regional

	/// <summary>
	/// Integer held to the range 0..127 in both PER and XML form.
	/// </summary>
	public class MsgCount : Asn1Integer, Asn1XerDecodeMethod
	{
		public string AsnTypeName
		{
			get
			{
				return "MsgCount";
			}
		}

		static MsgCount()
		{
			_SetKey2(_DSRCValues._rtkey);
		}

		public MsgCount()
		{
		}

		public MsgCount(long value_) : base(value_)
		{
		}

		/// <summary>
		/// With bounds 0 and 127 there are 128 possible values, so PER writes the value as a 7-bit
		/// constrained whole number.
		/// </summary>
		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 127L);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 127L);
		}

		public void DecodeDocument(System.Xml.XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
			{
				throw new Asn1Exception("start tag expected");
			}
			Decode(reader, false);
		}

		/// <summary>
		/// Reads the element's text, parses it, then checks the range. For example, text 128 is
		/// parsed and then rejected with Asn1ConsVioException.
		/// </summary>
		public void Decode(System.Xml.XmlReader reader, bool asGroup)
		{
			string valueAsStr = reader.ReadElementContentAsString();
			base.DecodeXER(valueAsStr, null);
			if (mValue < 0L || mValue > 127L)
			{
				throw new Asn1ConsVioException("mValue", mValue);
			}
		}

		/// <summary>
		/// The range is checked before anything is written, so an out-of-range value leaves the
		/// encoder untouched.
		/// </summary>
		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			if (mValue < 0L || mValue > 127L)
			{
				throw new Asn1ConsVioException("mValue", mValue);
			}
			base.Encode(buffer, elemName);
		}

	} // end of integer MsgCount
}
