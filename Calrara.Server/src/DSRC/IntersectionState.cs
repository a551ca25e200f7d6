/*
 * Converts an intersection-state record, made of ten named elements plus a holder for unknown
 * extension additions, to and from a packed bit form and an XML form. On the packed side, Encode
 * and Decode handle an extension flag and six presence flags first, then the elements in a fixed
 * order, then the extension additions, so both sides must keep the same order. The XML reader
 * accepts children in any order, keeps unknown ones as extensions only after states has been read,
 * and checks the four required elements at the end. Init clears every field and runs first in each
 * Decode, so a reused object keeps nothing from an earlier message.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
	/// <summary>
	/// IntersectionState ::= SEQUENCE { name DescriptiveName OPTIONAL, id IntersectionReferenceID,
	/// revision MsgCount, status IntersectionStatusObject, moy MinuteOfTheYear OPTIONAL,
	/// timeStamp DSecond OPTIONAL, enabledLanes EnabledLaneList OPTIONAL, states MovementList,
	/// maneuverAssistList ManeuverAssistList OPTIONAL, regional SEQUENCE (SIZE(1..4)) OF
	/// RegionalExtension OPTIONAL, ... }  (SAE J2735 / ISO TS 19091 SPAT)
	/// </summary>
	public class IntersectionState : Asn1Seq, Asn1XerDecodeMethod
	{
		public DescriptiveName name;
		public IntersectionReferenceID id;
		public MsgCount revision;
		public IntersectionStatusObject status;
		public MinuteOfTheYear moy;
		public DSecond timeStamp;
		public EnabledLaneList enabledLanes;
		public MovementList states;
		public ManeuverAssistList maneuverAssistList;
		public IntersectionState_regional regional;
		public Asn1OpenExt extElem1;

		/// <summary>
		/// Index order matches the value arrays in GetElementValue and the XML Encode loop. The
		/// trailing null stands for extElem1, so GetElementName(10) returns null.
		/// </summary>
		private static readonly String[] elemNames = { "name", "id", "revision", "status", "moy", "timeStamp",
			"enabledLanes", "states", "maneuverAssistList", "regional", null };

		virtual public String AsnTypeName
		{
			get { return "IntersectionState"; }
		}

		static IntersectionState()
		{
			Asn1Type._SetKey2(_DSRCValues._rtkey);
		}

		public IntersectionState()
		{
			Init();
		}

		public void Init()
		{
			name = null;
			id = null;
			revision = null;
			status = null;
			moy = null;
			timeStamp = null;
			enabledLanes = null;
			states = null;
			maneuverAssistList = null;
			regional = null;
			extElem1 = null;
		}

		public override Int32 GetElementCount()
		{
			// Counts extElem1 as well as the ten named elements, so it must stay equal to the
			// lengths of elemNames and the values array.
			return 11;
		}

		public override String GetElementName(Int32 index)
		{
			return (index >= 0 && index < elemNames.Length) ? elemNames[index] : null;
		}

		public override Object GetElementValue(Int32 index)
		{
			Asn1Type[] values = { name, id, revision, status, moy, timeStamp, enabledLanes, states, maneuverAssistList, regional, extElem1 };
			return (index >= 0 && index < values.Length) ? values[index] : null;
		}

		/// <summary>
		/// Returns null without reading any bits when the presence flag is false. Otherwise it
		/// decodes a new value between start and end events carrying the element name.
		/// </summary>
		private static T DecodeElement<T>(Asn1PerDecodeBuffer buffer, String elemName, bool present) where T : Asn1Type, new()
		{
			if (!present)
				return null;
			((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement(elemName, -1);
			T value = new T();
			value.Decode(buffer);
			((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement(elemName, -1);
			return value;
		}

		/// <summary>
		/// A null optional element writes nothing, because its presence bit was already sent as 0.
		/// A null required element throws with the element's name.
		/// </summary>
		private static void EncodeElement(Asn1PerEncodeBuffer buffer, String elemName, Asn1Type value, bool required)
		{
			if (value == null)
			{
				if (required)
					throw new Asn1MissingRequiredException(elemName);
				return;
			}
			((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement(elemName, -1);
			value.Encode(buffer);
			((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement(elemName, -1);
		}

		// PER: extension bit, one presence bit per OPTIONAL element in order, the root elements,
		// then the unknown extension additions as open types.
		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Init();
			// These reads must follow the same order as the bits written in Encode: the extension
			// flag, then one flag per OPTIONAL element in definition order.
			bool extbitPresent = buffer.DecodeBit("extbit");
			bool namePresent = buffer.DecodeBit("namePresent");
			bool moyPresent = buffer.DecodeBit("moyPresent");
			bool timeStampPresent = buffer.DecodeBit("timeStampPresent");
			bool enabledLanesPresent = buffer.DecodeBit("enabledLanesPresent");
			bool maneuverAssistListPresent = buffer.DecodeBit("maneuverAssistListPresent");
			bool regionalPresent = buffer.DecodeBit("regionalPresent");

			// Elements are read in definition order, with required ones passed true. Moving a line
			// would shift every later field in the bit stream.
			name = DecodeElement<DescriptiveName>(buffer, "name", namePresent);
			id = DecodeElement<IntersectionReferenceID>(buffer, "id", true);
			revision = DecodeElement<MsgCount>(buffer, "revision", true);
			status = DecodeElement<IntersectionStatusObject>(buffer, "status", true);
			moy = DecodeElement<MinuteOfTheYear>(buffer, "moy", moyPresent);
			timeStamp = DecodeElement<DSecond>(buffer, "timeStamp", timeStampPresent);
			enabledLanes = DecodeElement<EnabledLaneList>(buffer, "enabledLanes", enabledLanesPresent);
			states = DecodeElement<MovementList>(buffer, "states", true);
			maneuverAssistList = DecodeElement<ManeuverAssistList>(buffer, "maneuverAssistList", maneuverAssistListPresent);
			regional = DecodeElement<IntersectionState_regional>(buffer, "regional", regionalPresent);

			if (extbitPresent)
			{
				// The extension section holds a count, then one bit per addition, then each
				// present addition as an open type. Absent additions get null at their index so
				// positions stay aligned. For example, a count of 3 with bits 1,0,1 fills indexes
				// 0 and 2 and leaves 1 null.
				Int32 extCount = buffer.DecodeSmallLength();
				Boolean[] extBits = new Boolean[extCount];
				for (Int32 i = 0; i < extCount; i++)
					extBits[i] = buffer.DecodeBit("unknown");
				extElem1 = new Asn1OpenExt();
				for (Int32 i = 0; i < extCount; i++)
				{
					if (extBits[i])
						extElem1.DecodeOpenType(buffer, true, i);
					else
						extElem1.SetOpenType(null, i);
				}
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			// The flag is set only when the holder exists and has at least one entry, so an empty
			// holder is not encoded.
			bool extbitPresent = (extElem1 != null && extElem1.mValue.Count > 0);
			buffer.EncodeBit(extbitPresent, "extbit");
			buffer.EncodeBit(name != null, null);
			buffer.EncodeBit(moy != null, null);
			buffer.EncodeBit(timeStamp != null, null);
			buffer.EncodeBit(enabledLanes != null, null);
			buffer.EncodeBit(maneuverAssistList != null, null);
			buffer.EncodeBit(regional != null, null);

			EncodeElement(buffer, "name", name, false);
			// A missing required element throws after the flags and any earlier elements have
			// already gone into the buffer.
			EncodeElement(buffer, "id", id, true);
			EncodeElement(buffer, "revision", revision, true);
			EncodeElement(buffer, "status", status, true);
			EncodeElement(buffer, "moy", moy, false);
			EncodeElement(buffer, "timeStamp", timeStamp, false);
			EncodeElement(buffer, "enabledLanes", enabledLanes, false);
			EncodeElement(buffer, "states", states, true);
			EncodeElement(buffer, "maneuverAssistList", maneuverAssistList, false);
			EncodeElement(buffer, "regional", regional, false);

			if (extbitPresent)
			{
				// Writes the count, the per-addition bits and then the values, the same layout
				// Decode reads.
				buffer.EncodeSmallLength(extElem1.mValue.Count);
				extElem1.EncodeExtBits(buffer);
				extElem1.Encode(buffer);
			}
		}

		public void DecodeDocument(XmlReader reader)
		{
			// Advances to the root element and throws if there is no start tag to decode.
			reader.Read();
			if (!reader.IsStartElement())
			{
				throw new Asn1Exception("start tag expected");
			}
			Decode(reader, false);
		}

		private static T DecodeElement<T>(XmlReader reader) where T : Asn1Type, Asn1XerDecodeMethod, new()
		{
			T value = new T();
			value.Decode(reader, false);
			return value;
		}

		// XER: the child elements by name; unknown ones are kept as extensions.
		public void Decode(XmlReader reader, Boolean asGroup)
		{
			Init();
			// An empty wrapper cannot contain the required id, so it is reported as a missing id.
			if (!asGroup && reader.IsEmptyElement)
			{
				throw new Asn1MissingRequiredException("id");
			}
			if (!asGroup)
			{
				// In group mode the reader is already on the first child, and the caller owns the
				// wrapper tags.
				reader.Read();
			}
			reader.MoveToContent();
			Int32 extCount = 0;
			// Each child decoder consumes its own end tag, and the loop stops at the first
			// non-element node, normally the wrapper's end tag. A repeated child name overwrites
			// the earlier value.
			while (reader.NodeType == XmlNodeType.Element)
			{
				switch (reader.LocalName)
				{
					case "name": name = DecodeElement<DescriptiveName>(reader); break;
					case "id": id = DecodeElement<IntersectionReferenceID>(reader); break;
					case "revision": revision = DecodeElement<MsgCount>(reader); break;
					case "status": status = DecodeElement<IntersectionStatusObject>(reader); break;
					case "moy": moy = DecodeElement<MinuteOfTheYear>(reader); break;
					case "timeStamp": timeStamp = DecodeElement<DSecond>(reader); break;
					case "enabledLanes": enabledLanes = DecodeElement<EnabledLaneList>(reader); break;
					case "states": states = DecodeElement<MovementList>(reader); break;
					case "maneuverAssistList": maneuverAssistList = DecodeElement<ManeuverAssistList>(reader); break;
					case "regional": regional = DecodeElement<IntersectionState_regional>(reader); break;
					default:
						// An unknown element seen before states is rejected. One seen after states
						// is captured as raw text and kept as an extension addition.
						if (states == null)
						{
							throw new Asn1XmlUnexpElemExc(reader.LocalName);
						}
						Asn1OpenType openType = new Asn1OpenType();
						openType.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 3);
						if (extElem1 == null)
						{
							extElem1 = new Asn1OpenExt();
						}
						// Additions are stored at indexes 0, 1, 2 and so on, in document order.
						extElem1.SetOpenType(openType, extCount++);
						break;
				}
				reader.MoveToContent();
			}
			// Required elements are checked only after every child has been read. When several are
			// missing, the first in the order id, revision, status, states is reported.
			if (id == null) throw new Asn1MissingRequiredException("id");
			if (revision == null) throw new Asn1MissingRequiredException("revision");
			if (status == null) throw new Asn1MissingRequiredException("status");
			if (states == null) throw new Asn1MissingRequiredException("states");
			if (!asGroup)
			{
				reader.Read();	// move past ending IntersectionState tag
			}
		}

		public override void Encode(Asn1XerEncoder buffer, String elemName)
		{
			if (elemName == null)
			{
				elemName = "IntersectionState";
			}
			buffer.EncodeStartElement(elemName);
			((Asn1XmlXerEncoder)buffer).IncrLevel();
			// extElem1 is left out so that index i lines up with elemNames[i] for 0 to 9. Null,
			// meaning absent, elements produce no XML.
			Asn1Type[] values = { name, id, revision, status, moy, timeStamp, enabledLanes, states, maneuverAssistList, regional };
			for (Int32 i = 0; i < values.Length; i++)
			{
				if (values[i] != null)
				{
					((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement(elemNames[i], -1);
					values[i].Encode(buffer, elemNames[i]);
					((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement(elemNames[i], -1);
				}
			}
			// Extension additions are written after the named children and inside the wrapper.
			if (extElem1 != null)
			{
				extElem1.Encode(buffer);
			}
			((Asn1XmlXerEncoder)buffer).DecrLevel();
			buffer.EncodeEndElement(elemName);
		}
	}
}
