/*
 * Converts a road segment record between its in-memory form and two wire formats: a PER bit buffer
 * and an XML form. The record has eight named members plus one slot for extension additions. Four
 * members are required (id, revision, refPoint, roadLaneSet) and four are optional (name,
 * laneWidth, speedLimits, regional); in PER, the optional ones are flagged by presence bits
 * written in declaration order. Every decoder calls Init first, so nothing from an earlier decode
 * is left behind, and every member read or write is bracketed by StartElement and EndElement
 * events on the buffer context's dispatcher.
 */
namespace DSRC
{
	using Com.Garlabex.Asn1.Runtime;
	using System;

	/// <summary>
	/// Sequence type RoadSegment 
	/// </summary>
	public class RoadSegment : Asn1Seq, Asn1XerDecodeMethod {
		/// <summary>
		/// A null member means absent: encoders skip a null optional member and throw
		/// Asn1MissingRequiredException for a null required one.
		/// </summary>
		public DescriptiveName name;
		public RoadSegmentReferenceID id;
		public MsgCount revision;
		public Position3D refPoint;
		public LaneWidth laneWidth;
		public SpeedLimitList speedLimits;
		public RoadLaneSetList roadLaneSet;
		public RoadSegment_regional regional;

		/// <summary>
		/// Holds extension additions beyond the eight named members; a null or empty value means
		/// there are none, and PER Encode then writes a zero extension bit.
		/// </summary>
		public Asn1OpenExt extElem1;

		public string AsnTypeName
		{
			get { return "RoadSegment"; }
		}

		static RoadSegment()
		{
			// A static constructor runs once before the type is first used, so the key from
			// _DSRCValues is set before any instance encodes or decodes.
			_SetKey2(_DSRCValues._rtkey);
		}

		/// <summary> 
		/// Default constructor initializes the structure members. 
		/// </summary> 
		public RoadSegment() {
			// Init leaves every member null, so a new instance cannot be PER encoded until id,
			// revision, refPoint and roadLaneSet are assigned.
			Init();
		}

		/// <summary> 
		/// Constructor initializes members of a required or default structure member. 
		/// </summary> 
		public RoadSegment(
			DescriptiveName name_,
			RoadSegmentReferenceID id_,
			MsgCount revision_,
			Position3D refPoint_,
			LaneWidth laneWidth_,
			SpeedLimitList speedLimits_,
			RoadLaneSetList roadLaneSet_,
			RoadSegment_regional regional_
			) {
			name = name_;
			id = id_;
			revision = revision_;
			refPoint = refPoint_;
			laneWidth = laneWidth_;
			speedLimits = speedLimits_;
			roadLaneSet = roadLaneSet_;
			regional = regional_;
		}

		/// <summary> 
		/// Constructor initializes members of a required or default structure member. 
		/// </summary> 
		public RoadSegment(
			RoadSegmentReferenceID id_,
			MsgCount revision_,
			Position3D refPoint_,
			RoadLaneSetList roadLaneSet_
			) {
			// Optional members and extElem1 stay null here, so both encoders leave them out.
			id = id_;
			revision = revision_;
			refPoint = refPoint_;
			roadLaneSet = roadLaneSet_;
		}

		/// <summary> 
		/// Constructor initializes members of a required or default structure member. 
		/// </summary> 
		public RoadSegment(
			string name_,
			RoadSegmentReferenceID id_,
			long revision_,
			Position3D refPoint_,
			long laneWidth_,
			SpeedLimitList speedLimits_,
			RoadLaneSetList roadLaneSet_,
			RoadSegment_regional regional_
			) {
			// The string and long arguments are wrapped in new objects, so name and laneWidth
			// always end up non-null and present in the output; laneWidth cannot be left absent
			// through this overload.
			name = new DescriptiveName(name_);
			id = id_;
			revision = new MsgCount(revision_);
			refPoint = refPoint_;
			laneWidth = new LaneWidth(laneWidth_);
			speedLimits = speedLimits_;
			roadLaneSet = roadLaneSet_;
			regional = regional_;
		}

		/// <summary> 
		/// Constructor initializes members of a required or default structure member. 
		/// </summary> 
		public RoadSegment(
			RoadSegmentReferenceID id_,
			long revision_,
			Position3D refPoint_,
			RoadLaneSetList roadLaneSet_
			) {
			id = id_;
			// Only revision is wrapped from a long; the optional members stay null and absent.
			revision = new MsgCount(revision_);
			refPoint = refPoint_;
			roadLaneSet = roadLaneSet_;
		}

		/// <summary> 
		/// Initialization function. 
		/// </summary> 
		public void Init() {
			name = null;
			id = null;
			revision = null;
			refPoint = null;
			laneWidth = null;
			speedLimits = null;
			roadLaneSet = null;
			regional = null;
			extElem1 = null;
		}


		/// <summary>
		/// Nine is the eight named members plus extElem1, which sits at index 8 in GetElementValue
		/// and GetElementName.
		/// </summary>
		public override int GetElementCount() { return 9; }

		public override object GetElementValue(int index) {
			switch (index)
			{
				case 0: return name;
				case 1: return id;
				case 2: return revision;
				case 3: return refPoint;
				case 4: return laneWidth;
				case 5: return speedLimits;
				case 6: return roadLaneSet;
				case 7: return regional;
				case 8: return extElem1;
			}
			// Indexes outside 0 to 8 give null rather than an exception.
			return null;
		}

		public override string GetElementName(int index) {
			switch (index)
			{
				case 0: return "name";
				case 1: return "id";
				case 2: return "revision";
				case 3: return "refPoint";
				case 4: return "laneWidth";
				case 5: return "speedLimits";
				case 6: return "roadLaneSet";
				case 7: return "regional";
				// The extension slot has no element name, so callers that walk elements by name
				// get null for index 8.
				case 8: return null;
			}
			return null;
		}


		/// <summary> 
		/// Decodes the structure from the specified PER encoded buffer. 
		/// </summary> 
		public override void Decode(Asn1PerDecodeBuffer buffer) {
			// Clearing first means optional members that are absent in this buffer end up null
			// rather than keeping earlier values.
			Init();
			bool[] tmpbool;

			// The header is the extension bit followed by one presence bit for each optional
			// member, in the order name, laneWidth, speedLimits, regional; Encode writes these
			// bits in the same order, and the order must stay matched.
			Boolean extbit = buffer.DecodeBit("extbit");
			Boolean namePresent = buffer.DecodeBit("namePresent");
			Boolean laneWidthPresent = buffer.DecodeBit("laneWidthPresent");
			Boolean speedLimitsPresent = buffer.DecodeBit("speedLimitsPresent");
			Boolean regionalPresent = buffer.DecodeBit("regionalPresent");
			if (namePresent) {
				buffer.Context.EventDispatcher.StartElement("name", -1);
				name = new DescriptiveName();
				((Asn1Type)name).Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("name", -1);
			}
			else {
				name = null;
			}
			// Required members have no presence bit and are always read, in field order, between
			// the optional ones.
			buffer.Context.EventDispatcher.StartElement("id", -1);
			id = new RoadSegmentReferenceID();
			((Asn1Type)id).Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("id", -1);
			buffer.Context.EventDispatcher.StartElement("revision", -1);
			revision = new MsgCount();
			((Asn1Type)revision).Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("revision", -1);
			buffer.Context.EventDispatcher.StartElement("refPoint", -1);
			refPoint = new Position3D();
			((Asn1Type)refPoint).Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("refPoint", -1);
			if (laneWidthPresent) {
				buffer.Context.EventDispatcher.StartElement("laneWidth", -1);
				laneWidth = new LaneWidth();
				((Asn1Type)laneWidth).Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("laneWidth", -1);
			}
			else {
				laneWidth = null;
			}
			if (speedLimitsPresent) {
				buffer.Context.EventDispatcher.StartElement("speedLimits", -1);
				speedLimits = new SpeedLimitList();
				((Asn1Type)speedLimits).Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("speedLimits", -1);
			}
			else {
				speedLimits = null;
			}
			buffer.Context.EventDispatcher.StartElement("roadLaneSet", -1);
			roadLaneSet = new RoadLaneSetList();
			((Asn1Type)roadLaneSet).Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("roadLaneSet", -1);
			if (regionalPresent) {
				buffer.Context.EventDispatcher.StartElement("regional", -1);
				regional = new RoadSegment_regional();
				((Asn1Type)regional).Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("regional", -1);
			}
			else {
				regional = null;
			}
			// The extension section holds a small length, then that many presence bits, then one
			// open type for each set bit. For example, extlen 3 with bits 1,0,1 decodes open types
			// into positions 0 and 2 and sets position 1 to null, because extn advances on both
			// branches.
			if (extbit) {
				int extlen = (int)buffer.DecodeSmallLength();
				int i = 0;
				long bitpos = buffer.BitOffset + extlen;

				tmpbool = new bool[extlen];
				while (i < extlen) tmpbool[i++] = buffer.DecodeBit("unknown");
				i = 0;
				if (i < extlen) {
					Asn1OpenType openType = null;

					// extElem1 is created only when the extension bit was set and at least one
					// extension bit was read.
					extElem1 = new Asn1OpenExt();
					int extn = 0;
					while (i < extlen) {
						if (tmpbool[i]) {
							buffer.Context.EventDispatcher.StartElement("...", -1);
							openType = extElem1.DecodeOpenType(buffer, true, extn++);
							buffer.Context.EventDispatcher.EndElement("...", -1);
						}
						else {
							extElem1.SetOpenType(null, extn++);
						}
						i++;
					}
				}
			}
		}


		/// <summary> 
		/// Encodes the structure to the specified PER encoded buffer. 
		/// </summary> 
		public override void Encode(Asn1PerEncodeBuffer buffer) {
			// Extensions are signalled only when extElem1 exists and holds at least one entry.
			bool hasExtensions = ((extElem1 != null) && (extElem1.mValue.Count > 0));
			buffer.EncodeBit(hasExtensions, "extbit");
			// These presence bits come from null checks and must follow the order that Decode
			// reads them in.
			buffer.EncodeBit(name != null);
			buffer.EncodeBit(laneWidth != null);
			buffer.EncodeBit(speedLimits != null);
			buffer.EncodeBit(regional != null);
			if (name != null) {
				buffer.Context.EventDispatcher.StartElement("name", -1);
				((Asn1Type)name).Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("name", -1);
			}
			// The header bits are already in the buffer when a required member is found null, so
			// the exception leaves partly written output behind.
			if (id != null) {
				buffer.Context.EventDispatcher.StartElement("id", -1);
				((Asn1Type)id).Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("id", -1);
			}
			else {
				throw new Asn1MissingRequiredException("id");
			}
			if (revision != null) {
				buffer.Context.EventDispatcher.StartElement("revision", -1);
				((Asn1Type)revision).Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("revision", -1);
			}
			else {
				throw new Asn1MissingRequiredException("revision");
			}
			if (refPoint != null) {
				buffer.Context.EventDispatcher.StartElement("refPoint", -1);
				((Asn1Type)refPoint).Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("refPoint", -1);
			}
			else {
				throw new Asn1MissingRequiredException("refPoint");
			}
			if (laneWidth != null) {
				buffer.Context.EventDispatcher.StartElement("laneWidth", -1);
				((Asn1Type)laneWidth).Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("laneWidth", -1);
			}
			if (speedLimits != null) {
				buffer.Context.EventDispatcher.StartElement("speedLimits", -1);
				((Asn1Type)speedLimits).Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("speedLimits", -1);
			}
			if (roadLaneSet != null) {
				buffer.Context.EventDispatcher.StartElement("roadLaneSet", -1);
				((Asn1Type)roadLaneSet).Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("roadLaneSet", -1);
			}
			else {
				throw new Asn1MissingRequiredException("roadLaneSet");
			}
			if (regional != null) {
				buffer.Context.EventDispatcher.StartElement("regional", -1);
				((Asn1Type)regional).Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("regional", -1);
			}
			if (hasExtensions) {
				int extlen = 0;
				if (extElem1 != null) {
					extlen += extElem1.mValue.Count;
				}
				// The length is the entry count of extElem1, followed by its presence bitmap and
				// then its encoded open types, the same layout Decode expects.
				buffer.EncodeSmallLength(extlen);
				if ((extElem1 != null) && (extElem1.mValue.Count > 0)) {
					extElem1.EncodeExtBits(buffer);
				}
				if ((extElem1 != null) && (extElem1.mValue.Count > 0)) {
					extElem1.Encode(buffer);
				}
			}
		}

		/// <summary> 
		/// Decode a structure from PER-XER data in a stream. 
		/// </summary> 
		public void DecodeDocument(System.Xml.XmlReader reader) {
			// Moves to the first node, which must be a start tag, then decodes it as a full
			// element rather than as a group.
			reader.Read();
			if (!reader.IsStartElement()) {
				throw new Asn1Exception("start tag expected");
			}
			Decode(reader, false);
		}

		/// <summary> 
		/// Decode structure from PER-XER data in a stream. 
		/// </summary> 
		public void Decode(System.Xml.XmlReader reader, bool asGroup) {
			// When asGroup is false the reader is on the RoadSegment start tag, which is consumed
			// here, and on its end tag, which is consumed at the end. When asGroup is true the
			// reader is already on the first child.
			Init();
			if (asGroup || !reader.IsEmptyElement) {
				string elemName = null;
				if (!asGroup) {
					reader.Read();
					reader.MoveToContent();
					if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
						(reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
						throw new System.Xml.XmlException("tag expected");
					}
				}
				// The optional name is tried first; when it matches, elemName moves on to the next
				// child so the id check sees that child.
				if (reader.NodeType == System.Xml.XmlNodeType.Element) {
					elemName = reader.LocalName;
					if (elemName.Equals("name")) {
						name = new DescriptiveName();
						name.Decode(reader, false);
						reader.MoveToContent();
						if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
							(reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
							throw new System.Xml.XmlException("tag expected");
						}
						if (reader.NodeType == System.Xml.XmlNodeType.Element) {
							elemName = reader.LocalName;
						}
					}
				}
				// When name was absent, elemName still holds the first child's name, so a first
				// child other than name or id is rejected here as unexpected.
				if (reader.NodeType == System.Xml.XmlNodeType.Element) {
					if (elemName.Equals("id")) {
						id = new RoadSegmentReferenceID();
						id.Decode(reader, false);
						reader.MoveToContent();
						if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
							(reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
							throw new System.Xml.XmlException("tag expected");
						}
					}
					else {
						throw new Asn1XmlUnexpElemExc(elemName);
					}
				}
				else {
					// Reaching the end tag before any id element means the required id is missing.
					throw new Asn1MissingRequiredException("id");
				}
				if (reader.NodeType == System.Xml.XmlNodeType.Element) {
					elemName = reader.LocalName;
					if (elemName.Equals("revision")) {
						revision = new MsgCount();
						revision.Decode(reader, false);
						reader.MoveToContent();
						if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
							(reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
							throw new System.Xml.XmlException("tag expected");
						}
					}
					else {
						throw new Asn1XmlUnexpElemExc(elemName);
					}
				}
				else {
					throw new Asn1MissingRequiredException("revision");
				}
				if (reader.NodeType == System.Xml.XmlNodeType.Element) {
					elemName = reader.LocalName;
					if (elemName.Equals("refPoint")) {
						refPoint = new Position3D();
						refPoint.Decode(reader, false);
						reader.MoveToContent();
						if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
							(reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
							throw new System.Xml.XmlException("tag expected");
						}
					}
					else {
						throw new Asn1XmlUnexpElemExc(elemName);
					}
				}
				else {
					throw new Asn1MissingRequiredException("refPoint");
				}
				// Optional members are tried in schema order, and elemName is refreshed only after
				// one matches. A child that is out of order is not consumed here; it falls through
				// and is rejected at the next required check.
				if (reader.NodeType == System.Xml.XmlNodeType.Element) {
					elemName = reader.LocalName;
					if (elemName.Equals("laneWidth")) {
						laneWidth = new LaneWidth();
						laneWidth.Decode(reader, false);
						reader.MoveToContent();
						if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
							(reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
							throw new System.Xml.XmlException("tag expected");
						}
						if (reader.NodeType == System.Xml.XmlNodeType.Element) {
							elemName = reader.LocalName;
						}
					}
				}
				if (reader.NodeType == System.Xml.XmlNodeType.Element) {
					if (elemName.Equals("speedLimits")) {
						speedLimits = new SpeedLimitList();
						speedLimits.Decode(reader, false);
						reader.MoveToContent();
						if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
							(reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
							throw new System.Xml.XmlException("tag expected");
						}
						if (reader.NodeType == System.Xml.XmlNodeType.Element) {
							elemName = reader.LocalName;
						}
					}
				}
				// At this point elemName is the child left over from the optional checks, and it
				// must be roadLaneSet.
				if (reader.NodeType == System.Xml.XmlNodeType.Element) {
					if (elemName.Equals("roadLaneSet")) {
						roadLaneSet = new RoadLaneSetList();
						roadLaneSet.Decode(reader, false);
						reader.MoveToContent();
						if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
							(reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
							throw new System.Xml.XmlException("tag expected");
						}
					}
					else {
						throw new Asn1XmlUnexpElemExc(elemName);
					}
				}
				else {
					throw new Asn1MissingRequiredException("roadLaneSet");
				}
				// The optional regional is the last named member; any element after it is treated
				// as an extension.
				if (reader.NodeType == System.Xml.XmlNodeType.Element) {
					elemName = reader.LocalName;
					if (elemName.Equals("regional")) {
						regional = new RoadSegment_regional();
						regional.Decode(reader, false);
						reader.MoveToContent();
						if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
							(reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
							throw new System.Xml.XmlException("tag expected");
						}
						if (reader.NodeType == System.Xml.XmlNodeType.Element) {
							elemName = reader.LocalName;
						}
					}
				}
				// Each remaining child element is captured whole as character data and stored in
				// extElem1 at the next position, starting from 0. extElem1 is created only when at
				// least one such element exists.
				int extn = 0;
				while (reader.NodeType == System.Xml.XmlNodeType.Element) {
					Asn1OpenType openType = new Asn1OpenType();
					openType.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false),
										 3);
					reader.MoveToContent();
					if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
						(reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
						throw new System.Xml.XmlException("tag expected");
					}
					if (extElem1 == null) {
						extElem1 = new Asn1OpenExt();
					}
					extElem1.SetOpenType(openType, extn++);
				}
				// In non-group mode the end tag of RoadSegment is consumed, leaving the reader
				// just past this element.
				if (!asGroup) {
					if (reader.NodeType == System.Xml.XmlNodeType.Element) {
						throw new Asn1XmlUnexpElemExc(reader.LocalName);
					}
					reader.Read();
				}
			}
			else {
				// An empty RoadSegment element cannot hold the required id.
				throw new Asn1MissingRequiredException("id");
			}
		}


		/// <summary> 
		/// Encode a structure to PER-XER data in a stream. 
		/// </summary> 
		public override void Encode(Asn1XerEncoder buffer, String elemName) {

			// A null element name defaults to the type name, which lets a top-level call omit it.
			if (elemName == null) {
				elemName = "RoadSegment";
			}
			buffer.EncodeStartElement(elemName);
			buffer.IncrLevel();

			if (name != null) {
				buffer.Context.EventDispatcher.StartElement("name", -1);
				((Asn1Type)name).Encode(buffer, "name");
				buffer.Context.EventDispatcher.EndElement("name", -1);
			}
			// Required members are encoded without null checks, so id, revision, refPoint and
			// roadLaneSet must be set before this encoder is called.
			buffer.Context.EventDispatcher.StartElement("id", -1);
			((Asn1Type)id).Encode(buffer, "id");
			buffer.Context.EventDispatcher.EndElement("id", -1);
			buffer.Context.EventDispatcher.StartElement("revision", -1);
			((Asn1Type)revision).Encode(buffer, "revision");
			buffer.Context.EventDispatcher.EndElement("revision", -1);
			buffer.Context.EventDispatcher.StartElement("refPoint", -1);
			((Asn1Type)refPoint).Encode(buffer, "refPoint");
			buffer.Context.EventDispatcher.EndElement("refPoint", -1);
			if (laneWidth != null) {
				buffer.Context.EventDispatcher.StartElement("laneWidth", -1);
				((Asn1Type)laneWidth).Encode(buffer, "laneWidth");
				buffer.Context.EventDispatcher.EndElement("laneWidth", -1);
			}
			if (speedLimits != null) {
				buffer.Context.EventDispatcher.StartElement("speedLimits", -1);
				((Asn1Type)speedLimits).Encode(buffer, "speedLimits");
				buffer.Context.EventDispatcher.EndElement("speedLimits", -1);
			}
			buffer.Context.EventDispatcher.StartElement("roadLaneSet", -1);
			((Asn1Type)roadLaneSet).Encode(buffer, "roadLaneSet");
			buffer.Context.EventDispatcher.EndElement("roadLaneSet", -1);
			if (regional != null) {
				buffer.Context.EventDispatcher.StartElement("regional", -1);
				((Asn1Type)regional).Encode(buffer, "regional");
				buffer.Context.EventDispatcher.EndElement("regional", -1);
			}
			// Extension content is written without a wrapping element name, directly inside the
			// RoadSegment element.
			if (extElem1 != null) {
				((Asn1Type)extElem1).Encode(buffer);
			}

			// DecrLevel balances the IncrLevel above before the closing tag is written, so the
			// nesting level is restored for the caller.
			buffer.DecrLevel();
			buffer.EncodeEndElement(elemName);
		}
	}
}
