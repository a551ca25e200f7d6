/*
 * Maps a protected communication zone record, a list of one to sixteen such records, and two
 * integer field types to and from ASN.1 PER bit streams and XER XML text.
 * ProtectedCommunicationZone holds one zone. Its PER form starts with one presence bit for each
 * optional field, and its XER form is read in a fixed element order.
 * ProtectedCommunicationZonesRSU wraps an array of zones and checks the 1 to 16 size on both
 * paths. ProtectedZoneID limits values to 0 through 134217727. ProtectedZoneRadius adds a PER
 * extension bit so that values outside 1 to 255 can still be carried.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;
namespace Spatem {
	/// <summary>
	/// A sequence of six fields: zone type, latitude and longitude are required, and expiryTime,
	/// radius and ID are optional, with null meaning absent. Field order here is the wire order for
	/// both PER and XER.
	/// </summary>
	public class ProtectedCommunicationZone : Asn1Seq, Asn1XerDecodeMethod {
		/// Local variables ///
		public ProtectedZoneType protectedZoneType;
		/// <summary>
		/// Optional. A null value clears its presence bit in PER and leaves out its element in XER.
		/// </summary>
		public TimestampIts expiryTime;
		public Latitude protectedZoneLatitude;
		public Longitude protectedZoneLongitude;
		/// <summary>
		/// Optional, like expiryTime and protectedZoneID. Its own encoding may use an extension
		/// bit.
		/// </summary>
		public ProtectedZoneRadius protectedZoneRadius;
		public ProtectedZoneID protectedZoneID;

		/// ASN type name ///
		public string AsnTypeName {
			get { return "ProtectedCommunicationZone"; }
		}

		/// Static declarations ///
		static ProtectedCommunicationZone() {
			/* set the root key */
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

/* constructors */

		public ProtectedCommunicationZone() {
			// Starts with every field null, so a fresh instance has no optional parts until they
			// are assigned.
			Init();
		}

		/// shorthand constructor for creating a ProtectedCommunicationZone
		public ProtectedCommunicationZone(ProtectedZoneType protectedZoneType_, TimestampIts expiryTime_, Latitude protectedZoneLatitude_, Longitude protectedZoneLongitude_, ProtectedZoneRadius protectedZoneRadius_, ProtectedZoneID protectedZoneID_) {
		// Stores the given wrapper objects as they are, and any of them may be null. A null
		// required argument fails only when encoding.
		protectedZoneType = protectedZoneType_;
		expiryTime = expiryTime_;
		protectedZoneLatitude = protectedZoneLatitude_;
		protectedZoneLongitude = protectedZoneLongitude_;
		protectedZoneRadius = protectedZoneRadius_;
		protectedZoneID = protectedZoneID_;
		}

		/// shorthand constructor for creating a ProtectedCommunicationZone
		public ProtectedCommunicationZone(ProtectedZoneType protectedZoneType_, Latitude protectedZoneLatitude_, Longitude protectedZoneLongitude_) {
		// Fills only the three required fields and leaves the optional ones null, so encoding
		// omits them.
		protectedZoneType = protectedZoneType_;
		protectedZoneLatitude = protectedZoneLatitude_;
		protectedZoneLongitude = protectedZoneLongitude_;
		}

		/// shorthand constructor for creating a ProtectedCommunicationZone
		public ProtectedCommunicationZone(ProtectedZoneType protectedZoneType_, long expiryTime_, long protectedZoneLatitude_, long protectedZoneLongitude_, long protectedZoneRadius_, long protectedZoneID_) {
		protectedZoneType = protectedZoneType_;
		// Wraps each raw long in its field type. No range check happens here: PER checks a value
		// when it is encoded, and XER decode checks ProtectedZoneID.
		expiryTime = new TimestampIts(expiryTime_);
		protectedZoneLatitude = new Latitude(protectedZoneLatitude_);
		protectedZoneLongitude = new Longitude(protectedZoneLongitude_);
		protectedZoneRadius = new ProtectedZoneRadius(protectedZoneRadius_);
		protectedZoneID = new ProtectedZoneID(protectedZoneID_);
		}

		/// shorthand constructor for creating a ProtectedCommunicationZone
		public ProtectedCommunicationZone(ProtectedZoneType protectedZoneType_, long protectedZoneLatitude_, long protectedZoneLongitude_) {
		protectedZoneType = protectedZoneType_;
		protectedZoneLatitude = new Latitude(protectedZoneLatitude_);
		protectedZoneLongitude = new Longitude(protectedZoneLongitude_);
		}

		/// initialize elements
		public void Init() {
			// Each decode path calls this first, so fields from an earlier decode of the same
			// instance can't leak into the new result when an optional part is absent.
			protectedZoneType = null;
			expiryTime = null;
			protectedZoneLatitude = null;
			protectedZoneLongitude = null;
			protectedZoneRadius = null;
			protectedZoneID = null;
		}

		/// Return the number of elements in this type.
		public override int GetElementCount() {
			// Must stay in step with the indices 0 to 5 used by GetElementValue and
			// GetElementName.
			return 6;
		}

		/// Return the value of an element at a specific index
		public override object GetElementValue(int index) {
			// The index follows declaration order, so index 1 is expiryTime. An index outside 0 to
			// 5 returns null rather than throwing.
			switch (index) {
			case 0: return protectedZoneType;
			case 1: return expiryTime;
			case 2: return protectedZoneLatitude;
			case 3: return protectedZoneLongitude;
			case 4: return protectedZoneRadius;
			case 5: return protectedZoneID;
			default: return null;
			}
		}

		/// Return the element name at the given index
		public override string GetElementName(int index) {
			switch (index) {
			case 0: return "protectedZoneType";
			case 1: return "expiryTime";
			case 2: return "protectedZoneLatitude";
			case 3: return "protectedZoneLongitude";
			case 4: return "protectedZoneRadius";
			case 5: return "protectedZoneID";
			default: return null;
			}
		}

		/// PER Methods ///
		/// PER decode method
		public override void Decode(Asn1PerDecodeBuffer buffer) {
			Init();
			// Reads the three presence bits in the order Encode writes them: expiryTime, radius,
			// ID. For example, bits 1,0,1 mean expiryTime and ID follow but radius does not.
			bool expiryTimePresent = buffer.DecodeBit("expiryTimePresent");
			bool protectedZoneRadiusPresent = buffer.DecodeBit("protectedZoneRadiusPresent");
			bool protectedZoneIDPresent = buffer.DecodeBit("protectedZoneIDPresent");
		
			buffer.Context.EventDispatcher.StartElement("protectedZoneType");
			// The enum arrives as an index and ValueOf turns it into the instance stored in the
			// field.
			int protectedZoneType_idx_ = ProtectedZoneType.DecodeEnumValue(buffer);
			protectedZoneType = ProtectedZoneType.ValueOf(protectedZoneType_idx_);
			buffer.Context.EventDispatcher.EndElement("protectedZoneType");

			// Reads an optional field only when its preamble bit was set. Otherwise the stream
			// holds nothing for it.
			if (expiryTimePresent) {
				buffer.Context.EventDispatcher.StartElement("expiryTime");
				expiryTime = new TimestampIts();
				expiryTime.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("expiryTime");
			}
			else
			{
				expiryTime = null;
			}

			// Latitude and longitude are required, so they are always read, between expiryTime and
			// radius.
			buffer.Context.EventDispatcher.StartElement("protectedZoneLatitude");
			protectedZoneLatitude = new Latitude();
			protectedZoneLatitude.Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("protectedZoneLatitude");

			buffer.Context.EventDispatcher.StartElement("protectedZoneLongitude");
			protectedZoneLongitude = new Longitude();
			protectedZoneLongitude.Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("protectedZoneLongitude");

			if (protectedZoneRadiusPresent) {
				buffer.Context.EventDispatcher.StartElement("protectedZoneRadius");
				protectedZoneRadius = new ProtectedZoneRadius();
				protectedZoneRadius.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("protectedZoneRadius");
			}
			else
			{
				protectedZoneRadius = null;
			}

			if (protectedZoneIDPresent) {
				buffer.Context.EventDispatcher.StartElement("protectedZoneID");
				protectedZoneID = new ProtectedZoneID();
				protectedZoneID.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("protectedZoneID");
			}
			else
			{
				protectedZoneID = null;
			}

		}

		/// PER encode method
		public override void Encode(Asn1PerEncodeBuffer buffer) {
			// The presence bits come before any field data, and their order must match Decode.
			// With only radius set, the bits written are 0,1,0.
			buffer.EncodeBit((expiryTime == null) ? false : true, null);
			buffer.EncodeBit((protectedZoneRadius == null) ? false : true, null);
			buffer.EncodeBit((protectedZoneID == null) ? false : true, null);

			// Each required field throws if it is null. The presence bits have already gone into
			// the buffer by this point.
			if (protectedZoneType != null) {
				buffer.Context.EventDispatcher.StartElement("protectedZoneType");
				protectedZoneType.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("protectedZoneType");
			}
			else throw new Asn1MissingRequiredException("protectedZoneType");

			if (expiryTime != null) {
				buffer.Context.EventDispatcher.StartElement("expiryTime");
				expiryTime.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("expiryTime");
			}
			if (protectedZoneLatitude != null) {
				buffer.Context.EventDispatcher.StartElement("protectedZoneLatitude");
				protectedZoneLatitude.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("protectedZoneLatitude");
			}
			else throw new Asn1MissingRequiredException("protectedZoneLatitude");

			if (protectedZoneLongitude != null) {
				buffer.Context.EventDispatcher.StartElement("protectedZoneLongitude");
				protectedZoneLongitude.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("protectedZoneLongitude");
			}
			else throw new Asn1MissingRequiredException("protectedZoneLongitude");

			if (protectedZoneRadius != null) {
				buffer.Context.EventDispatcher.StartElement("protectedZoneRadius");
				protectedZoneRadius.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("protectedZoneRadius");
			}
			if (protectedZoneID != null) {
				buffer.Context.EventDispatcher.StartElement("protectedZoneID");
				protectedZoneID.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("protectedZoneID");
			}

		}

		/// XER decode method
		public void DecodeDocument(XmlReader reader)
		{
			// Moves to the first node. IsStartElement then skips whitespace, comments and
			// declarations before checking for a start tag.
			reader.Read();
			if (!reader.IsStartElement())
				throw new Asn1Exception("start tag expected");
			this.Decode(reader, false);
		}

		/// XER decode method
		public void Decode(XmlReader reader, bool asGroup)
		{
			Init ();
			// An empty wrapper element such as a self-closing tag holds no children, so the first
			// required field is reported as missing.
			if (!asGroup && reader.IsEmptyElement)
				throw new Asn1MissingRequiredException ("protectedZoneType");
			string elemName = null;
			// Outside group mode the reader sits on the wrapper's start tag and must step inside.
			// In group mode it is already on the first child.
			if (!asGroup)
			{
				reader.Read();
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
					throw new XmlException("tag expected");
			}
			if (reader.NodeType == XmlNodeType.Element)
			{
				elemName = reader.LocalName;
				// The first child must be protectedZoneType, and any other name is rejected before
				// optional fields are tried.
				if (elemName.Equals("protectedZoneType"))
				{
					if (reader.IsEmptyElement) 
						throw new Asn1Exception("unexpected empty element");
					reader.Read();
					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
						throw new XmlException("tag expected");
					if (reader.NodeType != XmlNodeType.Element)	throw new Asn1Exception("empty element content");
					// The enum value is the local name of a single child element, not text
					// content, and this name is later passed to ParseValue.
					string protectedZoneType_string_ = reader.LocalName;
					// The enum child may be self-closing or an open/close pair, but it can't
					// contain anything.
					if (!reader.IsEmptyElement) {
						reader.Read();
						reader.MoveToContent();
						if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
							throw new XmlException("tag expected");
						if (reader.NodeType != XmlNodeType.EndElement)
							throw new Asn1Exception("non-empty element content");
					}
					// Steps past the enum child, then requires the closing protectedZoneType tag
					// to come next.
					reader.Read();
					reader.MoveToContent();

					if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
						throw new XmlException("tag expected");
					if (reader.NodeType != XmlNodeType.EndElement)
						throw new Asn1Exception("end of element content expected");
					// Consumes the closing protectedZoneType tag so the reader moves to the next
					// sibling.
					reader.Read();
					int protectedZoneType_idx_ = ProtectedZoneType.ParseValue(protectedZoneType_string_);
					protectedZoneType = ProtectedZoneType.ValueOf(protectedZoneType_idx_);

					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
						throw new XmlException("tag expected");
				}
				else throw new Asn1XmlUnexpElemExc(elemName);
			}
			else throw new Asn1MissingRequiredException("protectedZoneType");
			// expiryTime is optional. If the next element has another name, nothing is read and
			// elemName already holds that name for the latitude check.
			if (reader.NodeType == XmlNodeType.Element)
			{
				elemName = reader.LocalName;
				if (elemName.Equals("expiryTime"))
				{
					expiryTime = new TimestampIts();
					expiryTime.Decode(reader, false);

					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
						throw new XmlException("tag expected");
					if (reader.NodeType == XmlNodeType.Element)
						elemName = reader.LocalName;
				}
			}
			if (reader.NodeType == XmlNodeType.Element)
			{
				// elemName is current on both paths: it was set before the expiryTime test, or
				// refreshed after expiryTime was decoded.
				if (elemName.Equals("protectedZoneLatitude"))
				{
					protectedZoneLatitude = new Latitude();
					protectedZoneLatitude.Decode(reader, false);

					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
						throw new XmlException("tag expected");
				}
				else throw new Asn1XmlUnexpElemExc(elemName);
			}
			else throw new Asn1MissingRequiredException("protectedZoneLatitude");
			if (reader.NodeType == XmlNodeType.Element)
			{
				elemName = reader.LocalName;
				if (elemName.Equals("protectedZoneLongitude"))
				{
					protectedZoneLongitude = new Longitude();
					protectedZoneLongitude.Decode(reader, false);

					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
						throw new XmlException("tag expected");
				}
				else throw new Asn1XmlUnexpElemExc(elemName);
			}
			else throw new Asn1MissingRequiredException("protectedZoneLongitude");
			// Radius and ID are both optional and checked in order. An unknown element here is not
			// rejected at this point; the end-of-group check rejects it outside group mode.
			if (reader.NodeType == XmlNodeType.Element)
			{
				elemName = reader.LocalName;
				if (elemName.Equals("protectedZoneRadius"))
				{
					protectedZoneRadius = new ProtectedZoneRadius();
					protectedZoneRadius.Decode(reader, false);

					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
						throw new XmlException("tag expected");
					if (reader.NodeType == XmlNodeType.Element)
						elemName = reader.LocalName;
				}
				// Tests NodeType again because decoding radius may have left the reader on the
				// wrapper's end tag.
				if (reader.NodeType == XmlNodeType.Element && elemName.Equals("protectedZoneID"))
				{
					protectedZoneID = new ProtectedZoneID();
					protectedZoneID.Decode(reader, false);

					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
						throw new XmlException("tag expected");
					if (reader.NodeType == XmlNodeType.Element)
						elemName = reader.LocalName;
				}
			}

			// Outside group mode any leftover child element is an error, and Read consumes the
			// wrapper's end tag. In group mode the caller owns both.
			if (!asGroup) {
				if (reader.NodeType == XmlNodeType.Element) throw new Asn1XmlUnexpElemExc(reader.LocalName);
				reader.Read();
			}
		}

		/// XER Methods ///
		/// XER encode method
		public override void Encode(Asn1XerEncoder buffer, String elemName)
		{
			// A null name falls back to the ASN type name, so a top-level zone is written as
			// ProtectedCommunicationZone.
			if (elemName == null) elemName = this.AsnTypeName;
			buffer.EncodeStartElement(elemName);
			((Asn1XmlXerEncoder)buffer).IncrLevel();


			// Required fields are written with no null check, and optional ones only when
			// non-null, in the same order the XER decoder expects.
			buffer.Context.EventDispatcher.StartElement("protectedZoneType");
			protectedZoneType.Encode(buffer, "protectedZoneType");
			buffer.Context.EventDispatcher.EndElement("protectedZoneType");

			if (expiryTime != null) {
				buffer.Context.EventDispatcher.StartElement("expiryTime");
				expiryTime.Encode(buffer, "expiryTime");
				buffer.Context.EventDispatcher.EndElement("expiryTime");
			}

			buffer.Context.EventDispatcher.StartElement("protectedZoneLatitude");
			protectedZoneLatitude.Encode(buffer, "protectedZoneLatitude");
			buffer.Context.EventDispatcher.EndElement("protectedZoneLatitude");

			buffer.Context.EventDispatcher.StartElement("protectedZoneLongitude");
			protectedZoneLongitude.Encode(buffer, "protectedZoneLongitude");
			buffer.Context.EventDispatcher.EndElement("protectedZoneLongitude");

			if (protectedZoneRadius != null) {
				buffer.Context.EventDispatcher.StartElement("protectedZoneRadius");
				protectedZoneRadius.Encode(buffer, "protectedZoneRadius");
				buffer.Context.EventDispatcher.EndElement("protectedZoneRadius");
			}
			if (protectedZoneID != null) {
				buffer.Context.EventDispatcher.StartElement("protectedZoneID");
				protectedZoneID.Encode(buffer, "protectedZoneID");
				buffer.Context.EventDispatcher.EndElement("protectedZoneID");
			}

			((Asn1XmlXerEncoder)buffer).DecrLevel();
			buffer.EncodeEndElement(elemName);
		}

	} /***** ProtectedCommunicationZone *****/

	/// <summary>
	/// Type definition: ProtectedCommunicationZonesRSU
	/// </summary>
	public class ProtectedCommunicationZonesRSU : Asn1SeqOf, Asn1XerDecodeMethod {
		/// <summary>
		/// Null after the parameterless constructor, so getLength and the encoders need it assigned
		/// first.
		/// </summary>
		public ProtectedCommunicationZone[] elements;

		/// ASN type name ///
		public string AsnTypeName {
			get { return "ProtectedCommunicationZonesRSU"; }
		}

		/// Static declarations ///
		static ProtectedCommunicationZonesRSU() {
			/* set the root key */
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		/// constructor
		public ProtectedCommunicationZonesRSU() {
		elements = null;
		}

		/// shorthand constructor for creating a ProtectedCommunicationZonesRSU
		public ProtectedCommunicationZonesRSU(int numRecords) {
		// Creates numRecords slots that stay null until the caller fills each one.
		elements = new ProtectedCommunicationZone [numRecords];
		}

		/// shorthand constructor for creating a ProtectedCommunicationZonesRSU
		public ProtectedCommunicationZonesRSU(ProtectedCommunicationZone [] elements_) {
		elements = elements_;
		}

		/// size method ///
		public int getLength() {
			return elements.Length;
		}

		/// setting up the array
		public override Asn1Type[] GetElementValues()
		{
			// Returns the same array through C# array covariance, with no copy, so changes made
			// through the result affect elements.
			Asn1Type[] elements_ = elements; return elements_;
		}

		/// PER Methods ///
		/// PER decode method
		public override void Decode(Asn1PerDecodeBuffer buffer) {
			// Sets the 1 to 16 size bound before reading the count, so the length is decoded
			// within that range.
			buffer.SetSizeConstraint(1, 16);
			int count_ = (int)buffer.DecodeLength();
			// The count read from the stream sets the array size, and each slot gets a fresh zone
			// decoded in sequence.
			elements = new ProtectedCommunicationZone [count_];
			for (int i=0; i < elements.Length; i++) {
				buffer.Context.EventDispatcher.StartElement("elements", i);
				elements[i] = new ProtectedCommunicationZone();
				elements[i].Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("elements", i);
			}
		}

		/// PER encode method
		public override void Encode(Asn1PerEncodeBuffer buffer) {
			// Uses the same bound as Decode, so the length written here is read back the same way.
			buffer.SetSizeConstraint(1, 16);
			buffer.EncodeLength(elements.Length);
			for (int i=0; i < elements.Length; i++) {
				buffer.Context.EventDispatcher.StartElement("element", i);
				elements[i].Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("element", i);
			}
		}

		/// XER decode method
		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
				throw new Asn1Exception("start tag expected");
			this.Decode(reader, false);
		}

		/// XER decode method
		public void Decode(XmlReader reader, bool asGroup)
		 {
			// An empty list element produces no zones, so the length check at the end fails on the
			// empty array.
			if (!asGroup && reader.IsEmptyElement)
			{
				elements = new ProtectedCommunicationZone[0];
				reader.Read();
			}
			else {
				if (!asGroup) {
					reader.Read();
					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
						throw new XmlException("tag expected");
				}
				List<ProtectedCommunicationZone> vec = new List<ProtectedCommunicationZone>();
				// Collects consecutive ProtectedCommunicationZone children. The loop stops at the
				// wrapper's end tag or, in group mode, at the first element with another name.
				while (reader.NodeType == XmlNodeType.Element)
				{
					string elemName = reader.LocalName;
					if (elemName.Equals("ProtectedCommunicationZone"))
					{
						ProtectedCommunicationZone el = new ProtectedCommunicationZone();
						el.Decode(reader, false);

						reader.MoveToContent();
						if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
							throw new XmlException("tag expected");

						vec.Add(el);
					}
					else
					{
						// In group mode a foreign element belongs to the enclosing type, so the
						// loop stops and leaves the reader on it.
						if (asGroup)
							break;
						throw new Asn1XmlUnexpElemExc(elemName);
					}
				}

				// Copies the collected zones into a right-sized array. Three children give a
				// three-element array.
				elements = new ProtectedCommunicationZone[vec.Count];
				vec.CopyTo(elements);

				if (!asGroup) {
					if (reader.NodeType == XmlNodeType.Element) throw new Asn1XmlUnexpElemExc(reader.LocalName);
					reader.Read();
				}
			}
			// Applies the 1 to 16 size bound to both paths, including the empty-element case; a
			// list with 17 zones is also rejected.
			if (elements.Length < 1 || elements.Length > 16)
				throw new Asn1ConsVioException("elements.Length", elements.Length);
		 }

		/// XER Methods ///
		/// XER encode method
		public override void Encode(Asn1XerEncoder buffer, String elemName)
		{
			if (elemName == null) elemName = this.AsnTypeName;
			buffer.EncodeStartElement(elemName);
			((Asn1XmlXerEncoder)buffer).IncrLevel();
			// The range check runs after the start tag has already been sent to the encoder.
			if (elements.Length < 1 || elements.Length > 16)
				throw new Asn1ConsVioException("elements.Length", elements.Length);
			// Each zone is written under the element name ProtectedCommunicationZone, which
			// matches the name the XER decoder looks for.
			for (int i=0; i < elements.Length; i++) {
				buffer.Context.EventDispatcher.StartElement("elements[" + i + "]");
				elements[i].Encode(buffer, "ProtectedCommunicationZone");
				buffer.Context.EventDispatcher.EndElement("elements[" + i + "]");
			}
			((Asn1XmlXerEncoder)buffer).DecrLevel();
			buffer.EncodeEndElement(elemName);
		}

	} /***** ProtectedCommunicationZonesRSU *****/

	/// <summary>
	/// Type definition: ProtectedZoneID
	/// </summary>
	public class ProtectedZoneID : Asn1Integer, Asn1XerDecodeMethod {
		/// ASN type name ///
		public string AsnTypeName {
			get { return "ProtectedZoneID"; }
		}

		/// Static declarations ///
		static ProtectedZoneID() {
			/* set the root key */
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

/* constructors */

		public ProtectedZoneID() {
		}

		/// constructor for handling default values
		public ProtectedZoneID(long value_) : base(value_) {}

		/// PER Methods ///
		/// PER decode method
		public override void Decode(Asn1PerDecodeBuffer buffer) {
			// The bound 134217727 equals 2^27 - 1, so the constrained PER form spans 0 through
			// 2^27 - 1.
			base.Decode(buffer, 0, 134217727);
		}

		/// PER encode method
		public override void Encode(Asn1PerEncodeBuffer buffer) {
			base.Encode(buffer, 0, 134217727);
		}

		/// XER Methods ///
		/// XER decode method
		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
				throw new Asn1Exception("start tag expected");
			this.Decode(reader, false);
		}

		/// XER decode method
		public void Decode(XmlReader reader, bool asGroup)
		{
			// ReadElementContentAsString reads the element's text and moves past its end tag.
			// DecodeXER then parses that text into mValue.
			String s = reader.ReadElementContentAsString();
			DecodeXER(s, null);
			// PER range checks happen inside the base codec, but XER parsing doesn't check range,
			// so the same bound is applied here.
			if (mValue < 0 || mValue > 134217727)
				throw new Asn1ConsVioException("mValue", mValue);
		}

		/// XER encode method
		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			// Rejects an out-of-range value before any output is written.
			if (mValue < 0 || mValue > 134217727)
				throw new Asn1ConsVioException("mValue", mValue);
			base.Encode(buffer, elemName);
		}

	} /***** ProtectedZoneID *****/

	/// <summary>
	/// Type definition: ProtectedZoneRadius
	/// </summary>
	public class ProtectedZoneRadius : Asn1Integer, Asn1XerDecodeMethod {
		/// named number
		public const int oneMeter = 1;

		/// ASN type name ///
		public string AsnTypeName {
			get { return "ProtectedZoneRadius"; }
		}

		/// Static declarations ///
		static ProtectedZoneRadius() {
			/* set the root key */
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		/// constructor
		public ProtectedZoneRadius() {
		}

		/// constructor for handling default values
		public ProtectedZoneRadius(long value_) : base(value_) {}

		/// PER Methods ///
		/// PER decode method
		public override void Decode(Asn1PerDecodeBuffer buffer) {
			// The leading bit says whether the value is within the 1 to 255 root range, which is
			// constrained, or outside it, which is unconstrained.
			bool ext_ = buffer.DecodeBit("extbit");
			if (!ext_) {
				base.Decode(buffer, 1, 255);
			}
			else base.Decode(buffer);
		}

		/// PER encode method
		public override void Encode(Asn1PerEncodeBuffer buffer) {
			// The extension bit is set for any value outside 1 to 255. For example, 300 and 0 both
			// take the unconstrained branch, while 255 is encoded within the root range.
			bool ext_ = (((mValue>=1) && (mValue<=255)) ? false : true);
			buffer.EncodeBit(ext_, "extbit");
			if (ext_) {
				base.Encode(buffer);
			}
			else base.Encode(buffer, 1, 255);
		}

		/// XER Methods ///
		/// XER decode method
		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
				throw new Asn1Exception("start tag expected");
			this.Decode(reader, false);
		}

		/// XER decode method
		public void Decode(XmlReader reader, bool asGroup)
		{
			// Unlike ProtectedZoneID, this XER path applies no range check to the parsed value.
			String s = reader.ReadElementContentAsString();
			DecodeXER(s, null);
		}

	} /***** ProtectedZoneRadius *****/

} /***** Spatem *****/
