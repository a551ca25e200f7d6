/*
 * Holds one lane connection's maneuver-assist record and converts it to and from the packed bit
 * encoding used by Asn1PerDecodeBuffer and Asn1PerEncodeBuffer, and to and from XML. connectionID
 * is required, the five other members are optional, and a null field means the member is absent.
 * extElem1 carries extension entries that have no named member. Both bit-level methods handle a
 * preamble of one extension bit and five presence bits before any member, so the member order in
 * Decode and Encode must stay the same. ConnectionManeuverAssist_regional is the list type used
 * for the regional member, with the same three encode and decode paths.
 */
namespace DSRC
{
	using System;
	using System.Collections.Generic;
	using Com.Garlabex.Asn1.Runtime;

	public class ConnectionManeuverAssist : Com.Garlabex.Asn1.Runtime.Asn1Seq, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
	{
		static ConnectionManeuverAssist()
		{
			// Runs once before the first instance is used and hands the shared _DSRCValues._rtkey
			// value to Asn1Type.
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_DSRCValues._rtkey);
		}

		/// <summary>
		/// Leaves every member null, so connectionID must be set before the object can be
		/// bit-encoded.
		/// </summary>
		public ConnectionManeuverAssist()
		{
			Init();
		}

		/// <summary>
		/// Takes already-built member objects as given; pass null for any optional member to mark
		/// it absent.
		/// </summary>
		public ConnectionManeuverAssist(LaneConnectionID connectionID_, ZoneLength queueLength_, ZoneLength availableStorageLength_, WaitOnStopline waitOnStop_, PedestrianBicycleDetect pedBicycleDetect_, ConnectionManeuverAssist_regional regional_)
		{
			connectionID = connectionID_;
			queueLength = queueLength_;
			availableStorageLength = availableStorageLength_;
			waitOnStop = waitOnStop_;
			pedBicycleDetect = pedBicycleDetect_;
			regional = regional_;
		}

		/// <summary>
		/// Sets only the required member; the optional fields stay null and are encoded as absent.
		/// </summary>
		public ConnectionManeuverAssist(LaneConnectionID connectionID_)
		{
			connectionID = connectionID_;
		}

		/// <summary>
		/// Wraps each raw value in its member type, so every member except regional is always
		/// present with this overload.
		/// </summary>
		public ConnectionManeuverAssist(long connectionID_, long queueLength_, long availableStorageLength_, bool waitOnStop_, bool pedBicycleDetect_, ConnectionManeuverAssist_regional regional_)
		{
			connectionID = new LaneConnectionID(connectionID_);
			queueLength = new ZoneLength(queueLength_);
			availableStorageLength = new ZoneLength(availableStorageLength_);
			waitOnStop = new WaitOnStopline(waitOnStop_);
			pedBicycleDetect = new PedestrianBicycleDetect(pedBicycleDetect_);
			regional = regional_;
		}

		public ConnectionManeuverAssist(long connectionID_)
		{
			connectionID = new LaneConnectionID(connectionID_);
		}

		/// <summary>
		/// Resets every member, including the extension holder, to null. Both Decode overloads call
		/// it first, so no member left from an earlier decode survives when the new input omits it.
		/// </summary>
		public void Init()
		{
			connectionID = null;
			queueLength = null;
			availableStorageLength = null;
			waitOnStop = null;
			pedBicycleDetect = null;
			regional = null;
			extElem1 = null;
		}

		public string AsnTypeName
		{
			get
			{
				return "ConnectionManeuverAssist";
			}
		}

		/// <summary>
		/// Seven slots: the six named members plus extElem1 at index 6, which GetElementValue and
		/// GetElementName also use.
		/// </summary>
		public override int GetElementCount()
		{
			return 7;
		}

		public override object GetElementValue(int index)
		{
			switch (index)
			{
				case 0: 
					return connectionID;

				case 1: 
					return queueLength;

				case 2: 
					return availableStorageLength;

				case 3: 
					return waitOnStop;

				case 4: 
					return pedBicycleDetect;

				case 5: 
					return regional;

				case 6: 
					return extElem1;

			}
			return null;
		}

		/// <summary>
		/// Index 6, the extension slot, has no name and returns null, as does any index outside
		/// 0..6.
		/// </summary>
		public override string GetElementName(int index)
		{
			switch (index)
			{
				case 0: 
					return "connectionID";

				case 1: 
					return "queueLength";

				case 2: 
					return "availableStorageLength";

				case 3: 
					return "waitOnStop";

				case 4: 
					return "pedBicycleDetect";

				case 5: 
					return "regional";

				case 6: 
					return null;

			}
			return null;
		}

		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			Init();

			// The preamble comes first: the extension bit, then one presence bit per optional
			// member in declaration order. For bits 0,1,0,0,0,1 there is no extension, and only
			// connectionID, queueLength and regional follow.
			bool extbit = buffer.DecodeBit("extbit");
			bool queueLengthPresent = buffer.DecodeBit("queueLengthPresent");
			bool availableStorageLengthPresent = buffer.DecodeBit("availableStorageLengthPresent");
			bool waitOnStopPresent = buffer.DecodeBit("waitOnStopPresent");
			bool pedBicycleDetectPresent = buffer.DecodeBit("pedBicycleDetectPresent");
			bool regionalPresent = buffer.DecodeBit("regionalPresent");

			// connectionID has no presence bit and is always read.
			buffer.Context.EventDispatcher.StartElement("connectionID",-1);
			connectionID = new LaneConnectionID();
			connectionID.Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("connectionID",-1);

			if (queueLengthPresent == true)
			{
				buffer.Context.EventDispatcher.StartElement("queueLength",-1);
				queueLength = new ZoneLength();
				queueLength.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("queueLength",-1);
			}
			else
			{
				queueLength = null;
			}

			if (availableStorageLengthPresent == true)
			{
				buffer.Context.EventDispatcher.StartElement("availableStorageLength",-1);
				availableStorageLength = new ZoneLength();
				availableStorageLength.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("availableStorageLength",-1);
			}
			else
			{
				availableStorageLength = null;
			}

			if (waitOnStopPresent == true)
			{
				buffer.Context.EventDispatcher.StartElement("waitOnStop",-1);
				waitOnStop = new WaitOnStopline();
				waitOnStop.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("waitOnStop",-1);
			}
			else
			{
				waitOnStop = null;
			}

			if (pedBicycleDetectPresent == true)
			{
				buffer.Context.EventDispatcher.StartElement("pedBicycleDetect",-1);
				pedBicycleDetect = new PedestrianBicycleDetect();
				pedBicycleDetect.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("pedBicycleDetect",-1);
			}
			else
			{
				pedBicycleDetect = null;
			}

			if (regionalPresent == true)
			{
				buffer.Context.EventDispatcher.StartElement("regional",-1);
				regional = new ConnectionManeuverAssist_regional();
				regional.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("regional",-1);
			}
			else
			{
				regional = null;
			}

			// Extension entries follow the root members only when the first preamble bit was set.
			if (extbit == true)
			{
				// xx is the number of extension slots, and one presence bit is read for each slot
				// before any extension value.
				int xx = buffer.DecodeSmallLength();
				int i = 0;
				long endBitPos = buffer.BitOffset+xx;
				bool[] extBits = new bool[xx];
				while (i < xx)
				{
					extBits[i++] = buffer.DecodeBit("unknown");
				}
				i = 0;
				if (i < xx)
				{
					Com.Garlabex.Asn1.Runtime.Asn1OpenType open = null;
					extElem1 = new Com.Garlabex.Asn1.Runtime.Asn1OpenExt();
					int j = 0;
					while (i < xx)
					{
						// Each slot keeps its position: for xx = 3 with bits 1,0,1, slots 0 and 2
						// are decoded as open types and slot 1 is stored as null.
						if (extBits[i] == true)
						{
							buffer.Context.EventDispatcher.StartElement("...",-1);
							open = extElem1.DecodeOpenType(buffer, true, j++);
							buffer.Context.EventDispatcher.EndElement("...",-1);
						}
						else
						{
							extElem1.SetOpenType(null, j++);
						}
						++i;
					}
				}
			}
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
		{
			bool extbit = false;
			// The extension bit is set only when extElem1 holds at least one entry; an empty
			// holder is written as no extension at all.
			extbit = (extElem1 != null && extElem1.mValue.Count > 0);
			buffer.EncodeBit(extbit, "extbit");
			// These presence bits must follow the order Decode reads them in: queueLength,
			// availableStorageLength, waitOnStop, pedBicycleDetect, regional.
			buffer.EncodeBit((queueLength != null), null);
			buffer.EncodeBit((availableStorageLength != null), null);
			buffer.EncodeBit((waitOnStop != null), null);
			buffer.EncodeBit((pedBicycleDetect != null), null);
			buffer.EncodeBit((regional != null), null);

			if (connectionID != null) {
				buffer.Context.EventDispatcher.StartElement("connectionID",-1);
				connectionID.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("connectionID",-1);
			}
			else
			{
				// The exception is raised after the preamble bits are already in the buffer but
				// before any member value is written.
				throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("connectionID");
			}

			if (queueLength != null) {
				buffer.Context.EventDispatcher.StartElement("queueLength",-1);
				queueLength.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("queueLength",-1);
			}

			if (availableStorageLength != null) {
				buffer.Context.EventDispatcher.StartElement("availableStorageLength",-1);
				availableStorageLength.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("availableStorageLength",-1);
			}

			if (waitOnStop != null) {
				buffer.Context.EventDispatcher.StartElement("waitOnStop",-1);
				waitOnStop.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("waitOnStop",-1);
			}

			if (pedBicycleDetect != null) {
				buffer.Context.EventDispatcher.StartElement("pedBicycleDetect",-1);
				pedBicycleDetect.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("pedBicycleDetect",-1);
			}

			if (regional != null) {
				buffer.Context.EventDispatcher.StartElement("regional",-1);
				regional.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("regional",-1);
			}

			if (extbit == true)
			{
				int xx = 0;
				if (extElem1 != null)
				{
					xx += extElem1.mValue.Count;
				}
				// Writes the slot count, then one bit per slot through EncodeExtBits, then the
				// slot values, which are the three steps Decode reads.
				buffer.EncodeSmallLength(xx);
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
		/// Moves the reader onto the first node and requires it to be a start tag, then decodes
		/// that element as this type.
		/// </summary>
		public void DecodeDocument(System.Xml.XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
			{
				throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
			}
			Decode(reader, false);
		}

		/// <summary>
		/// When asGroup is false, the reader starts on this type's own start tag, which is stepped
		/// over here, and the end tag is consumed at the end. When asGroup is true, the reader is
		/// already on the first child and no tags of an enclosing element are read.
		/// </summary>
		public void Decode(System.Xml.XmlReader reader, bool asGroup)
		{
			Init();
			if (asGroup == true || !reader.IsEmptyElement)
			{
				string tmpStr;
				if (!asGroup)
				{
					reader.Read();
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
					{
						throw new System.Xml.XmlException("tag expected");
					}
				}

				if (reader.NodeType == System.Xml.XmlNodeType.Element) {
					tmpStr = reader.LocalName;
					// The first child must be connectionID; any other name throws, and an end tag
					// at this point means the required member is missing.
					if (tmpStr.Equals("connectionID")) {
						connectionID = new LaneConnectionID();
						connectionID.Decode(reader, false);
						reader.MoveToContent();
						if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
						{
							throw new System.Xml.XmlException("tag expected");
						}
					}
					else {
						throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(tmpStr);
					}
				}

				else {
					throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("connectionID");
				}

				// Optional members are matched in declaration order, and each test uses the name
				// of the element after the last match. For children connectionID, waitOnStop,
				// queueLength, waitOnStop is decoded and queueLength falls through to the
				// extension loop below.
				if (reader.NodeType == System.Xml.XmlNodeType.Element) {
					tmpStr = reader.LocalName;
					if (tmpStr.Equals("queueLength")) {
						queueLength = new ZoneLength();
						queueLength.Decode(reader, false);
						reader.MoveToContent();
						if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
						{
							throw new System.Xml.XmlException("tag expected");
						}
						if (reader.NodeType == System.Xml.XmlNodeType.Element) {
							tmpStr = reader.LocalName;
						}
					}
					if (tmpStr.Equals("availableStorageLength")) {
						availableStorageLength = new ZoneLength();
						availableStorageLength.Decode(reader, false);
						reader.MoveToContent();
						if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
						{
							throw new System.Xml.XmlException("tag expected");
						}
						if (reader.NodeType == System.Xml.XmlNodeType.Element) {
							tmpStr = reader.LocalName;
						}
					}
					if (tmpStr.Equals("waitOnStop")) {
						waitOnStop = new WaitOnStopline();
						waitOnStop.Decode(reader, false);
						reader.MoveToContent();
						if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
						{
							throw new System.Xml.XmlException("tag expected");
						}
						if (reader.NodeType == System.Xml.XmlNodeType.Element) {
							tmpStr = reader.LocalName;
						}
					}
					if (tmpStr.Equals("pedBicycleDetect")) {
						pedBicycleDetect = new PedestrianBicycleDetect();
						pedBicycleDetect.Decode(reader, false);
						reader.MoveToContent();
						if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
						{
							throw new System.Xml.XmlException("tag expected");
						}
						if (reader.NodeType == System.Xml.XmlNodeType.Element) {
							tmpStr = reader.LocalName;
						}
					}
					if (tmpStr.Equals("regional")) {
						regional = new ConnectionManeuverAssist_regional();
						regional.Decode(reader, false);
						reader.MoveToContent();
						if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
						{
							throw new System.Xml.XmlException("tag expected");
						}
						if (reader.NodeType == System.Xml.XmlNodeType.Element) {
							tmpStr = reader.LocalName;
						}
					}
				}

				int extCnt = 0;
				// Every remaining child element is captured whole as character data into a new
				// extension slot, numbered from 0 in document order.
				while (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					Com.Garlabex.Asn1.Runtime.Asn1OpenType xx = new Com.Garlabex.Asn1.Runtime.Asn1OpenType();
					xx.SetCharData(Com.Garlabex.Asn1.Runtime.Asn1XmlUtil.CaptureElement(reader, false, false), 3);
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
					{
						throw new System.Xml.XmlException("tag expected");
					}
					if (extElem1 == null)
						extElem1 = new Com.Garlabex.Asn1.Runtime.Asn1OpenExt();
					extElem1.SetOpenType(xx, extCnt);
					extCnt++;
				}

				// Any element still pending here is rejected before the end tag is consumed.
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
				// An empty element such as <ConnectionManeuverAssist/> has no connectionID and is
				// rejected.
				throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("connectionID");

			}
		}

		/// <summary>
		/// Writes an element named elemName, or ConnectionManeuverAssist when elemName is null,
		/// with one child per present member named after that member, then any extension entries.
		/// Absent optional members produce no child.
		/// </summary>
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, string elemName)
		{
			if (elemName == null)
			{
				elemName = "ConnectionManeuverAssist";
			}
			buffer.EncodeStartElement(elemName);

			buffer.IncrLevel();
			buffer.Context.EventDispatcher.StartElement("connectionID",-1);
			connectionID.Encode(buffer, "connectionID");
			buffer.Context.EventDispatcher.EndElement("connectionID",-1);

			if (queueLength != null) {
				buffer.Context.EventDispatcher.StartElement("queueLength",-1);
				queueLength.Encode(buffer, "queueLength");
				buffer.Context.EventDispatcher.EndElement("queueLength",-1);
			}

			if (availableStorageLength != null) {
				buffer.Context.EventDispatcher.StartElement("availableStorageLength",-1);
				availableStorageLength.Encode(buffer, "availableStorageLength");
				buffer.Context.EventDispatcher.EndElement("availableStorageLength",-1);
			}

			if (waitOnStop != null) {
				buffer.Context.EventDispatcher.StartElement("waitOnStop",-1);
				waitOnStop.Encode(buffer, "waitOnStop");
				buffer.Context.EventDispatcher.EndElement("waitOnStop",-1);
			}

			if (pedBicycleDetect != null) {
				buffer.Context.EventDispatcher.StartElement("pedBicycleDetect",-1);
				pedBicycleDetect.Encode(buffer, "pedBicycleDetect");
				buffer.Context.EventDispatcher.EndElement("pedBicycleDetect",-1);
			}

			if (regional != null) {
				buffer.Context.EventDispatcher.StartElement("regional",-1);
				regional.Encode(buffer, "regional");
				buffer.Context.EventDispatcher.EndElement("regional",-1);
			}

			if (extElem1 != null) {
				extElem1.Encode(buffer);
			}
			buffer.DecrLevel();
			buffer.EncodeEndElement(elemName);
		}

		/// <summary>
		/// Required member; the bit-level Encode throws Asn1MissingRequiredException when it is
		/// null.
		/// </summary>
		public LaneConnectionID connectionID;
		/// <summary>
		/// For this field and the four below, null means the member is absent, and its presence bit
		/// is written as false.
		/// </summary>
		public ZoneLength queueLength;

		public ZoneLength availableStorageLength;

		public WaitOnStopline waitOnStop;

		public PedestrianBicycleDetect pedBicycleDetect;

		public ConnectionManeuverAssist_regional regional;
		
		/// <summary>
		/// Extension slots; null or empty means no extension is written.
		/// </summary>
		public Com.Garlabex.Asn1.Runtime.Asn1OpenExt extElem1;
	} // end of ConnectionManeuverAssist

	/// <summary>
	/// List of 1 to 4 RegionalExtension entries used as the regional member. Both XML paths check
	/// the bound here, and the bit-level paths pass it to the buffer.
	/// </summary>
	public class ConnectionManeuverAssist_regional : Com.Garlabex.Asn1.Runtime.Asn1SeqOf, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
	{
		static ConnectionManeuverAssist_regional()
		{
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_DSRCValues._rtkey);
		}

		/// <summary>
		/// elements starts null, so it must be assigned or decoded before getLength or either
		/// Encode is called.
		/// </summary>
		public ConnectionManeuverAssist_regional()
		{
			elements = null;
		}

		/// <summary>
		/// Allocates numRecords empty slots, and each slot must be filled before encoding.
		/// </summary>
		public ConnectionManeuverAssist_regional(int numRecords)
		{
			elements = new RegionalExtension[numRecords];
		}

		public ConnectionManeuverAssist_regional(RegionalExtension[] elements_)
		{
			elements = elements_;
		}

		public int getLength()
		{
			return elements.Length;
		}

		/// <summary>
		/// Returns the same array, not a copy, because a RegionalExtension array converts to
		/// Asn1Type[] directly.
		/// </summary>
		public override Com.Garlabex.Asn1.Runtime.Asn1Type[] GetElementValues()
		{
			Com.Garlabex.Asn1.Runtime.Asn1Type[] val = elements;
			
			return val;
		}

		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			// The 1..4 bound is set before the count is read because the buffer reads the count
			// according to it; Encode sets the same bound.
			buffer.SetSizeConstraint(1, 4);
			Int64 length = buffer.DecodeLength();
			elements = new RegionalExtension[(int)length];
			for (int i = 0; i < elements.Length; i++)
			{
				buffer.Context.EventDispatcher.StartElement("elements",i);
				elements[i] = new RegionalExtension();
				elements[i].Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("elements",i);
			}
			
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
		{
			buffer.SetSizeConstraint(1, 4);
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

				List<RegionalExtension> v =  new List<RegionalExtension>();

				while (reader.NodeType == System.Xml.XmlNodeType.Element) {
					name = reader.LocalName;
					if (name.Equals("RegionalExtension")) {
						RegionalExtension xx = new RegionalExtension();
						xx.Decode(reader, false);
						reader.MoveToContent();
						if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
						{
							throw new System.Xml.XmlException("tag expected");
						}
						v.Add(xx);
					}

					else {
						// When decoding as a group, the list ends at the first element with
						// another name and leaves it for the caller; otherwise that element is an
						// error.
						if (asGroup == true)
							break;
						else throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(name);
					}
				} // while
				elements = new RegionalExtension[v.Count];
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
				elements = new RegionalExtension[0];
				reader.Read();
			}
			// The check runs on every path. An empty element decodes to zero entries and then
			// throws, and a fifth RegionalExtension child throws only after all children are read.
			if (elements.Length > 4 || elements.Length < 1)
			{
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("elements.Length", (long)elements.Length);
			}
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, string elemName)
		{
			if (elemName == null)
			{
				// SEQUENCE_OF is only the fallback name; ConnectionManeuverAssist passes regional.
				elemName = "SEQUENCE_OF";
			}
			buffer.EncodeStartElement(elemName);

			buffer.IncrLevel();
			// The bound is checked after the start tag is written, so a violation leaves an
			// unfinished element in the encoder.
			if (elements.Length > 4 || elements.Length < 1)
			{
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("elements.Length", (long)elements.Length);
			}
			for (int i = 0; i < elements.Length; i++)
			{
				buffer.Context.EventDispatcher.StartElement("elements" + "[" + i + "]",-1);
				elements[i].Encode(buffer, "RegionalExtension");
				buffer.Context.EventDispatcher.EndElement("elements" + "[" + i + "]",-1);
			}
			buffer.DecrLevel();
			buffer.EncodeEndElement(elemName);
		}

		public string AsnTypeName
		{
			get
			{
				return "SEQUENCE OF";
			}
			
		}
		public RegionalExtension[] elements;
	} // end of ConnectionManeuverAssist_regional
}
