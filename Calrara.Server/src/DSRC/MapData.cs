/*
 * Holds one MapData message as nine named components plus an extension holder, and converts it to
 * and from packed bit encoding (PER) and XML encoding (XER). The PER decoder first reads an
 * extension bit and eight presence bits, one for each optional field. It then decodes only the
 * fields whose bit was set, in declaration order. The PER encoder writes the same bits from
 * whether each field is null, so null means absent in both directions. msgIssueRevision has no
 * presence bit and must be present: the PER encoder throws when it is null, and the XML decoder
 * throws when its element is missing. Each decode method calls Init first, so a reused instance
 * keeps no values from an earlier message.
 */
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace DSRC
{
	public class MapData : Asn1Seq, Asn1XerDecodeMethod
	{
		static MapData()
		{
		// Runs once per type, before any instance is used, and hands the shared _DSRCValues._rtkey
		// to the base class.
		_SetKey2(_DSRCValues._rtkey);
		}

		/// <summary>
		/// For every optional field, null marks the component as absent, and Encode derives its
		/// presence bit from that.
		/// </summary>
		public MinuteOfTheYear timeStamp;
		/// <summary>
		/// Required component, and the only one with no presence bit in the PER preamble.
		/// </summary>
		public MsgCount msgIssueRevision;
		public LayerType layerType;
		public LayerID layerID;
		public IntersectionGeometryList intersections;
		public RoadSegmentList roadSegments;
		public DataParameters dataParameters;
		public RestrictionClassList restrictionList;
		public MapData_regional regional;
		/// <summary>
		/// Holds the extension additions found after regional. When it is null or holds no entries,
		/// PER Encode leaves the extension bit clear.
		/// </summary>
		public Asn1OpenExt extElem1;

		public MapData()
		{
			// Leaves every field null, so msgIssueRevision must be set before the PER Encode is
			// called, or it throws.
			Init();
		}
		public MapData(MinuteOfTheYear timeStamp_,MsgCount msgIssueRevision_,LayerType layerType_,LayerID layerID_,IntersectionGeometryList intersections_,RoadSegmentList roadSegments_,DataParameters dataParameters_,RestrictionClassList restrictionList_,MapData_regional regional_)
		{
			// The references are stored as given, with nulls marking absent optional fields.
			// extElem1 is not assigned here, so it stays null.
			timeStamp = timeStamp_;		
			msgIssueRevision = msgIssueRevision_;		
			layerType = layerType_;		
			layerID = layerID_;		
			intersections = intersections_;		
			roadSegments = roadSegments_;		
			dataParameters = dataParameters_;		
			restrictionList = restrictionList_;		
			regional = regional_;		
		}
		public MapData(MsgCount msgIssueRevision_)
		{
			// Sets only the required component, so an instance built this way encodes with all
			// eight presence bits clear.
			msgIssueRevision = msgIssueRevision_;		
		}
		public MapData(long timeStamp_, long msgIssueRevision_, LayerType layerType_, long layerID_, IntersectionGeometryList intersections_, RoadSegmentList roadSegments_, DataParameters dataParameters_, RestrictionClassList restrictionList_, MapData_regional regional_)
		{
			// The numeric arguments are always wrapped in new objects, so timeStamp and layerID
			// always end up present when this instance is encoded.
			timeStamp = new MinuteOfTheYear(timeStamp_);
			msgIssueRevision = new MsgCount(msgIssueRevision_);
			layerType = layerType_;		
			layerID = new LayerID(layerID_);
			intersections = intersections_;		
			roadSegments = roadSegments_;		
			dataParameters = dataParameters_;		
			restrictionList = restrictionList_;		
			regional = regional_;		
		}
		public MapData(long msgIssueRevision_)
		{
			// Wraps the number in a MsgCount and leaves every optional field null.
			msgIssueRevision = new MsgCount(msgIssueRevision_);
		}
		public void Init()
		{
			// Clears all ten fields, extElem1 included. Both decoders rely on this so that
			// components absent from the input read back as null.
			timeStamp = null;
			msgIssueRevision = null;
			layerType = null;
			layerID = null;
			intersections = null;
			roadSegments = null;
			dataParameters = null;
			restrictionList = null;
			regional = null;
			extElem1 = null;
		}

		public override int GetElementCount()
		{
			// Counts nine named components plus the extension holder at index 9. This count must
			// match the indices used in GetElementValue and GetElementName.
			return 10;
		}
		public override object GetElementValue(int index)
		{
			switch (index)
			{
				case 0:
					return (object) timeStamp;
				case 1:
					return (object) msgIssueRevision;
				case 2:
					return (object) layerType;
				case 3:
					return (object) layerID;
				case 4:
					return (object) intersections;
				case 5:
					return (object) roadSegments;
				case 6:
					return (object) dataParameters;
				case 7:
					return (object) restrictionList;
				case 8:
					return (object) regional;
				case 9:
					return (object) extElem1;
				default:
					// Any index outside 0 to 9 yields null rather than throwing.
					return null;
			}
		}
		public override string GetElementName(int index)
		{
			switch (index)
			{
				case 0:
					return "timeStamp"; 
				case 1:
					return "msgIssueRevision"; 
				case 2:
					return "layerType"; 
				case 3:
					return "layerID"; 
				case 4:
					return "intersections"; 
				case 5:
					return "roadSegments"; 
				case 6:
					return "dataParameters"; 
				case 7:
					return "restrictionList"; 
				case 8:
					return "regional"; 
				case 9:
					// The extension slot has no element name, so callers get null for index 9 as
					// well as for indices out of range.
					return null; 
				default:
					return null;
			}
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			// Reads the preamble bits in the exact order that the PER Encode writes them, then the
			// field bodies in declaration order. Any reordering here must be mirrored in Encode.
			Init();
			// The extension bit comes ahead of the eight presence bits, and msgIssueRevision gets
			// no bit because it is required.
			bool extbit = buffer.DecodeBit("extbit");
			bool timeStampPresent = buffer.DecodeBit("timeStampPresent");
			bool layerTypePresent = buffer.DecodeBit("layerTypePresent");
			bool layerIDPresent = buffer.DecodeBit("layerIDPresent");
			bool intersectionsPresent = buffer.DecodeBit("intersectionsPresent");
			bool roadSegmentsPresent = buffer.DecodeBit("roadSegmentsPresent");
			bool dataParametersPresent = buffer.DecodeBit("dataParametersPresent");
			bool restrictionListPresent = buffer.DecodeBit("restrictionListPresent");
			bool regionalPresent = buffer.DecodeBit("regionalPresent");

			if (timeStampPresent)
			{
				// The StartElement and EndElement calls bracket each component by name, so
				// listeners on the context's event dispatcher can follow the decode as it happens.
				buffer.Context.EventDispatcher.StartElement("timeStamp", -1);
				timeStamp = new MinuteOfTheYear();
				timeStamp.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("timeStamp", -1);
			}
			else 
			{
				timeStamp = null;
			}

			// Decoded unconditionally, since the stream carries no presence bit for this field.
			buffer.Context.EventDispatcher.StartElement("msgIssueRevision", -1);
			msgIssueRevision = new MsgCount();
			msgIssueRevision.Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("msgIssueRevision", -1);
			
			if (layerTypePresent)
			{
				buffer.Context.EventDispatcher.StartElement("layerType", -1);
				// The enumerated value arrives as an integer, and ValueOf maps it to the LayerType
				// object.
				int layerType_val = LayerType.DecodeEnumValue(buffer);
				layerType = LayerType.ValueOf(layerType_val);
				buffer.Context.EventDispatcher.EndElement("layerType", -1);
			}
			else 
			{
				layerType = null;
			}

			if (layerIDPresent)
			{
				buffer.Context.EventDispatcher.StartElement("layerID", -1);
				layerID = new LayerID();
				layerID.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("layerID", -1);
			}
			else 
			{
				layerID = null;
			}

			if (intersectionsPresent)
			{
				buffer.Context.EventDispatcher.StartElement("intersections", -1);
				intersections = new IntersectionGeometryList();
				intersections.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("intersections", -1);
			}
			else 
			{
				intersections = null;
			}

			if (roadSegmentsPresent)
			{
				buffer.Context.EventDispatcher.StartElement("roadSegments", -1);
				roadSegments = new RoadSegmentList();
				roadSegments.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("roadSegments", -1);
			}
			else 
			{
				roadSegments = null;
			}

			if (dataParametersPresent)
			{
				buffer.Context.EventDispatcher.StartElement("dataParameters", -1);
				dataParameters = new DataParameters();
				dataParameters.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("dataParameters", -1);
			}
			else 
			{
				dataParameters = null;
			}

			if (restrictionListPresent)
			{
				buffer.Context.EventDispatcher.StartElement("restrictionList", -1);
				restrictionList = new RestrictionClassList();
				restrictionList.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("restrictionList", -1);
			}
			else 
			{
				restrictionList = null;
			}

			if (regionalPresent)
			{
				buffer.Context.EventDispatcher.StartElement("regional", -1);
				regional = new MapData_regional();
				regional.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("regional", -1);
			}
			else 
			{
				regional = null;
			}

			if (extbit)
			{
				// A small length gives the number of extension additions. One presence bit per
				// addition follows, then the contents.
				int elemCount = buffer.DecodeSmallLength();
				int i = 0;
 				long nEndPos = buffer.BitOffset + elemCount;
 				bool[] extbits = new bool[elemCount];
				// All presence bits are read before any content, because in the stream they come
				// ahead of the additions.
				while (i < elemCount) { extbits[i++] = buffer.DecodeBit("unknown");}
				i = 0;
				if (i < elemCount)
				{
					Asn1OpenType openType = null;
					extElem1 = new Asn1OpenExt();
					int j = 0;      
					while (i < elemCount)
					{
						// Slots stay aligned with the stream positions. For example, a count of 3
						// with bits 1,0,1 decodes open types into slots 0 and 2 and stores null in
						// slot 1.
						if (extbits[i])
						{
						buffer.Context.EventDispatcher.StartElement("...", -1);
						openType = extElem1.DecodeOpenType(buffer, true, j++);
						buffer.Context.EventDispatcher.EndElement("...", -1);
						}
						else
							extElem1.SetOpenType(null, j++);
						i++;
					}
				}
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			// The extension bit is set only when extElem1 holds at least one entry, so an empty
			// holder encodes the same as having none.
			bool extbit = (extElem1 != null) && (extElem1.mValue.Count != 0); 
			buffer.EncodeBit(extbit, "extbit");
			// These eight presence bits must stay in the order the PER Decode reads them:
			// timeStamp, layerType, layerID, intersections, roadSegments, dataParameters,
			// restrictionList, regional.
			buffer.EncodeBit(timeStamp != null, null);
			buffer.EncodeBit(layerType != null, null);
			buffer.EncodeBit(layerID != null, null);
			buffer.EncodeBit(intersections != null, null);
			buffer.EncodeBit(roadSegments != null, null);
			buffer.EncodeBit(dataParameters != null, null);
			buffer.EncodeBit(restrictionList != null, null);
			buffer.EncodeBit(regional != null, null);

			if (timeStamp != null)
			{
				buffer.Context.EventDispatcher.StartElement("timeStamp", -1);
				timeStamp.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("timeStamp", -1);
			}
			// The preamble and any timeStamp bits are already in the buffer when the missing-field
			// exception below is thrown.
			if (msgIssueRevision != null)
			{
				buffer.Context.EventDispatcher.StartElement("msgIssueRevision", -1);
				msgIssueRevision.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("msgIssueRevision", -1);
			}
			else
				throw new Asn1MissingRequiredException("msgIssueRevision");
			if (layerType != null)
			{
				buffer.Context.EventDispatcher.StartElement("layerType", -1);
				layerType.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("layerType", -1);
			}
			if (layerID != null)
			{
				buffer.Context.EventDispatcher.StartElement("layerID", -1);
				layerID.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("layerID", -1);
			}
			if (intersections != null)
			{
				buffer.Context.EventDispatcher.StartElement("intersections", -1);
				intersections.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("intersections", -1);
			}
			if (roadSegments != null)
			{
				buffer.Context.EventDispatcher.StartElement("roadSegments", -1);
				roadSegments.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("roadSegments", -1);
			}
			if (dataParameters != null)
			{
				buffer.Context.EventDispatcher.StartElement("dataParameters", -1);
				dataParameters.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("dataParameters", -1);
			}
			if (restrictionList != null)
			{
				buffer.Context.EventDispatcher.StartElement("restrictionList", -1);
				restrictionList.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("restrictionList", -1);
			}
			if (regional != null)
			{
				buffer.Context.EventDispatcher.StartElement("regional", -1);
				regional.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("regional", -1);
			}
			if (extbit)
			{
				// Writes the count, then the per-addition presence bits, then their contents. This
				// is the layout that Decode expects after regional.
				int n_extElems = 0;
				if (extElem1 != null) n_extElems += extElem1.mValue.Count;
				buffer.EncodeSmallLength( n_extElems);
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

		public string AsnTypeName { get { return "MapData"; } }

		public void DecodeDocument(System.Xml.XmlReader reader)
		{
			// IsStartElement skips non-content nodes before it tests, so the reader ends up on the
			// root start tag that Decode consumes.
			reader.Read();
			if (!reader.IsStartElement()) throw new Asn1Exception("start tag expected");
			Decode(reader, false /*input is not a group */);
		}

		//----------------------------------------
		// XER Decode functions
		//----------------------------------------
		public void Decode(System.Xml.XmlReader reader, bool asGroup)
		{
			// With asGroup false, the reader sits on the MapData start tag, which is consumed
			// here, and the matching end tag is consumed at the end. With asGroup true, the reader
			// already sits on the first child, and the enclosing element is left to the caller.
			Init();
			// An empty MapData element cannot contain the required msgIssueRevision, so it is
			// rejected before any reading.
			if (!asGroup && reader.IsEmptyElement) throw new Asn1MissingRequiredException("msgIssueRevision");
			string name = null;
			if (!asGroup)
			{
				reader.Read(); 
				reader.MoveToContent();
				// After each step the next node must be a start or end tag, so stray text between
				// components raises an XmlException.
				if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) throw new System.Xml.XmlException("tag expected");
			}
			if (reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				name = reader.LocalName;
				// Optional elements are matched by local name in declaration order. A non-matching
				// name leaves the reader where it is for the next test. An out-of-order element
				// therefore triggers an error before msgIssueRevision, or is captured by the
				// extension loop after it.
				if (name.Equals("timeStamp"))
				{
					timeStamp = new MinuteOfTheYear();
					timeStamp.Decode(reader, false);
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) throw new System.Xml.XmlException("tag expected");
					if (reader.NodeType == System.Xml.XmlNodeType.Element) name = reader.LocalName;
				}
			}

			// Decode element msgIssueRevision
			if (reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				name = reader.LocalName;
				// Unlike the optional blocks, any other name here is rejected. Reaching an end tag
				// instead means the required element is missing.
				if (name.Equals("msgIssueRevision"))
				{
					msgIssueRevision = new MsgCount();
					msgIssueRevision.Decode(reader, false);
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) throw new System.Xml.XmlException("tag expected");
				}
				else
					throw new Asn1XmlUnexpElemExc(name);
			}
			else
				throw new Asn1MissingRequiredException("msgIssueRevision");
			if (reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				name = reader.LocalName;
				if (name.Equals("layerType"))
				{ 
					// The enumeration is written as a single empty child whose tag name is the
					// value, as in <layerType><X/></layerType>. An empty layerType element is
					// therefore invalid.
					if (reader.IsEmptyElement)
						throw new Asn1Exception("unexpected empty element");
					reader.Read();
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) throw new System.Xml.XmlException("tag expected");
					if (reader.NodeType != System.Xml.XmlNodeType.Element) throw new Asn1Exception("empty element content");
					string val = reader.LocalName;
					// The child may also be written as separate start and end tags, as long as
					// nothing lies between them.
					if (!reader.IsEmptyElement)
					{
						reader.Read();
						reader.MoveToContent();
						if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) throw new System.Xml.XmlException("tag expected");
						if (reader.NodeType != System.Xml.XmlNodeType.EndElement) throw new Asn1Exception("non-empty element content");
					}

					// The next node must be the layerType end tag. A second child element here is
					// reported as an error.
					reader.Read();
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) throw new System.Xml.XmlException("tag expected");
					if (reader.NodeType != System.Xml.XmlNodeType.EndElement) throw new Asn1Exception("end of element content expected");
					reader.Read();
					// ParseValue turns the child's tag name into an integer, and ValueOf turns
					// that integer into the enumeration object, as in the PER path.
					int layerType_val = LayerType.ParseValue(val);
					layerType = LayerType.ValueOf(layerType_val);
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) throw new System.Xml.XmlException("tag expected");
					if (reader.NodeType == System.Xml.XmlNodeType.Element) name = reader.LocalName;
				}
			}

			if (reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				name = reader.LocalName;
				if (name.Equals("layerID"))
				{
					layerID = new LayerID();
					layerID.Decode(reader, false);
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) throw new System.Xml.XmlException("tag expected");
					if (reader.NodeType == System.Xml.XmlNodeType.Element) name = reader.LocalName;
				}
			}

			if (reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				name = reader.LocalName;
				if (name.Equals("intersections"))
				{
					intersections = new IntersectionGeometryList();
					intersections.Decode(reader, false);
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) throw new System.Xml.XmlException("tag expected");
					if (reader.NodeType == System.Xml.XmlNodeType.Element) name = reader.LocalName;
				}
			}

			if (reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				name = reader.LocalName;
				if (name.Equals("roadSegments"))
				{
					roadSegments = new RoadSegmentList();
					roadSegments.Decode(reader, false);
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) throw new System.Xml.XmlException("tag expected");
					if (reader.NodeType == System.Xml.XmlNodeType.Element) name = reader.LocalName;
				}
			}

			if (reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				name = reader.LocalName;
				if (name.Equals("dataParameters"))
				{
					dataParameters = new DataParameters();
					dataParameters.Decode(reader, false);
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) throw new System.Xml.XmlException("tag expected");
					if (reader.NodeType == System.Xml.XmlNodeType.Element) name = reader.LocalName;
				}
			}

			if (reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				name = reader.LocalName;
				if (name.Equals("restrictionList"))
				{
					restrictionList = new RestrictionClassList();
					restrictionList.Decode(reader, false);
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) throw new System.Xml.XmlException("tag expected");
					if (reader.NodeType == System.Xml.XmlNodeType.Element) name = reader.LocalName;
				}
			}

			if (reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				name = reader.LocalName;
				if (name.Equals("regional"))
				{
					regional = new MapData_regional();
					regional.Decode(reader, false);
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) throw new System.Xml.XmlException("tag expected");
					if (reader.NodeType == System.Xml.XmlNodeType.Element) name = reader.LocalName;
				}
			}
			// Elements left after regional are captured as raw XML into extElem1, numbered from 0
			// in document order. For example, two unknown trailing elements fill slots 0 and 1.
			int elemCount = 0;
			while (reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				Asn1OpenType openType = new Asn1OpenType();
				openType.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 3);
				reader.MoveToContent();
				if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) throw new System.Xml.XmlException("tag expected");
				// The holder is created only when an extra element exists, so input without
				// extensions leaves extElem1 null.
				if (extElem1 == null)
					extElem1 = new Asn1OpenExt();
				extElem1.SetOpenType(openType, elemCount);
				elemCount++;
			}
			// In non-group mode the next node must be the MapData end tag. It is consumed so that
			// the reader is left just past the whole element.
			if (!asGroup)
			{
				if (reader.NodeType == System.Xml.XmlNodeType.Element)
				throw new Asn1XmlUnexpElemExc(reader.LocalName);
				reader.Read();
			}
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			// A null name falls back to the type name, giving a MapData root tag when no enclosing
			// name is supplied.
			if (elemName == null) elemName = "MapData";
			buffer.EncodeStartElement(elemName);
			// IncrLevel and DecrLevel bracket the children, so the encoder tracks one extra level
			// of nesting while they are written.
			buffer.IncrLevel();

			// Each component is written as a child named after its field, in the same order that
			// the XML Decode expects, so the two must be changed together.
			if (timeStamp != null)
			{
				buffer.Context.EventDispatcher.StartElement("timeStamp", -1);
				timeStamp.Encode(buffer, "timeStamp");
				buffer.Context.EventDispatcher.EndElement("timeStamp", -1);
			}

			buffer.Context.EventDispatcher.StartElement("msgIssueRevision", -1);
			msgIssueRevision.Encode(buffer, "msgIssueRevision");
			buffer.Context.EventDispatcher.EndElement("msgIssueRevision", -1);

			if (layerType != null)
			{
				buffer.Context.EventDispatcher.StartElement("layerType", -1);
				layerType.Encode(buffer, "layerType");
				buffer.Context.EventDispatcher.EndElement("layerType", -1);
			}

			if (layerID != null)
			{
				buffer.Context.EventDispatcher.StartElement("layerID", -1);
				layerID.Encode(buffer, "layerID");
				buffer.Context.EventDispatcher.EndElement("layerID", -1);
			}

			if (intersections != null)
			{
				buffer.Context.EventDispatcher.StartElement("intersections", -1);
				intersections.Encode(buffer, "intersections");
				buffer.Context.EventDispatcher.EndElement("intersections", -1);
			}

			if (roadSegments != null)
			{
				buffer.Context.EventDispatcher.StartElement("roadSegments", -1);
				roadSegments.Encode(buffer, "roadSegments");
				buffer.Context.EventDispatcher.EndElement("roadSegments", -1);
			}

			if (dataParameters != null)
			{
				buffer.Context.EventDispatcher.StartElement("dataParameters", -1);
				dataParameters.Encode(buffer, "dataParameters");
				buffer.Context.EventDispatcher.EndElement("dataParameters", -1);
			}

			if (restrictionList != null)
			{
				buffer.Context.EventDispatcher.StartElement("restrictionList", -1);
				restrictionList.Encode(buffer, "restrictionList");
				buffer.Context.EventDispatcher.EndElement("restrictionList", -1);
			}

			if (regional != null)
			{
				buffer.Context.EventDispatcher.StartElement("regional", -1);
				regional.Encode(buffer, "regional");
				buffer.Context.EventDispatcher.EndElement("regional", -1);
			}

			if (extElem1 != null)
			{
				// Unlike the named components, the extension content is written with no element
				// name passed in.
				extElem1.Encode(buffer);
			}

			buffer.DecrLevel();
			// Closes with the same name used for the start tag, so a caller-supplied name appears
			// on both tags.
			buffer.EncodeEndElement(elemName);
		}
	} //END Asn1Seq class MapData
} // End namespace DSRC
