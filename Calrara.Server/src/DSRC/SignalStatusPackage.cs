/*
 * Holds one signal status package as an ASN.1 SEQUENCE with two required members (inboundOn,
 * status), six optional members and a trailing extension slot, and converts it to and from PER
 * bits and XER XML. Each PER or XML decode starts with Init, so no value from an earlier decode
 * survives, then reads the members in declaration order. The PER methods first handle a seven-bit
 * preamble (extension flag plus one presence bit per optional member) and then the present
 * members, and Encode must write them in exactly the order Decode reads them. The XML Decode walks
 * sibling elements with one XmlReader, checking the current local name against each member in
 * turn. Both XML and PER keep unknown trailing additions in extElem1 so they can be written back
 * out.
 */
using System;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
// Generic signal status package
public class SignalStatusPackage : Asn1Seq, Asn1XerDecodeMethod
{
	/// <summary>
	/// Optional member; a null value is sent as a cleared presence bit in PER and as an omitted
	/// element in XML.
	/// </summary>
	public SignalRequesterInfo requester;
	/// <summary>
	/// Required member: PER Encode throws when it is null, and XML Decode throws when it is not the
	/// next element.
	/// </summary>
	public IntersectionAccessPoint inboundOn;
	public IntersectionAccessPoint outboundOn;
	public MinuteOfTheYear minute;
	public DSecond second;
	public DSecond duration;
	/// <summary>
	/// Required enumerated member, read in PER through DecodeEnumValue and in XML from the name of
	/// a single empty child element.
	/// </summary>
	public PrioritizationResponseStatus status;
	public SignalStatusPackage_regional regional;
	/// <summary>
	/// Unknown extension additions, kept as open types by position; null means none were decoded or
	/// set.
	/// </summary>
	public Asn1OpenExt extElem1;

	public string AsnTypeName {
		get { return "SignalStatusPackage";  }
	}

	/// <summary>
	/// A static constructor runs once before the type is first used, so this call precedes any
	/// construction, encode or decode.
	/// </summary>
	static SignalStatusPackage ()
	{
		_SetKey2 (_DSRCValues._rtkey);
	}

	/**
	 * Constructor for class DSRC.SignalStatusPackage
	 */
	public SignalStatusPackage ()
	{
		// Fields would already default to null, but Init keeps one reset path shared with both
		// Decode methods.
		Init ();
	}

	/**
	 * Constructor for class DSRC.SignalStatusPackage
	 */
	public SignalStatusPackage
	(
		SignalRequesterInfo requester_,
		IntersectionAccessPoint inboundOn_,
		IntersectionAccessPoint outboundOn_,
		MinuteOfTheYear minute_,
		DSecond second_,
		DSecond duration_,
		PrioritizationResponseStatus status_,
		SignalStatusPackage_regional regional_
	)
	{
		requester = requester_;
		inboundOn = inboundOn_;
		outboundOn = outboundOn_;
		minute = minute_;
		second = second_;
		duration = duration_;
		status = status_;
		regional = regional_;
	}

	/**
	 * Constructor for class DSRC.SignalStatusPackage
	 */
	public SignalStatusPackage
	(
		IntersectionAccessPoint inboundOn_,
		PrioritizationResponseStatus status_
	)
	{
		// Only the two required members are set; every optional member and extElem1 stay null and
		// are therefore encoded as absent.
		inboundOn = inboundOn_;
		status = status_;
	}

	/**
	 * Constructor for class DSRC.SignalStatusPackage
	 */
	public SignalStatusPackage
	(
		SignalRequesterInfo requester_,
		IntersectionAccessPoint inboundOn_,
		IntersectionAccessPoint outboundOn_,
		long minute_,
		long second_,
		long duration_,
		PrioritizationResponseStatus status_,
		SignalStatusPackage_regional regional_
	)
	{
		requester = requester_;
		inboundOn = inboundOn_;
		outboundOn = outboundOn_;
		// Raw numbers are wrapped in their ASN.1 types here; any range check is left to those
		// types.
		minute = new MinuteOfTheYear (minute_);
		second = new DSecond (second_);
		duration = new DSecond (duration_);
		status = status_;
		regional = regional_;
	}

	/**
	 * This method initializes this object's data elements.
	 */
	public void Init ()
	{
		requester = null;
		inboundOn = null;
		outboundOn = null;
		minute = null;
		second = null;
		duration = null;
		status = null;
		regional = null;
		extElem1 = null;
	}

	/**
	 * Get the number of elements in the sequence.
	 */
	public override int GetElementCount ()
	{
		// Eight named members plus the extElem1 slot at index 8, which GetElementValue returns and
		// GetElementName leaves nameless.
		return (9);	// includes preamble
	}

	/* 
	 * Get the value of the element given by the index.
	 */
	public override Object GetElementValue (int index)
	{
		// Indices follow declaration order, which is also the encoding order; any index outside 0
		// to 8 yields null.
		switch (index) {
			case 0:	return (requester);
			case 1:	return (inboundOn);
			case 2:	return (outboundOn);
			case 3:	return (minute);
			case 4:	return (second);
			case 5:	return (duration);
			case 6:	return (status);
			case 7:	return (regional);
			case 8: return (extElem1);
			default: return (null);
		}
	}

	/* 
	 * Get the name of the element given by the index.
	 */
	public override String GetElementName (int index)
	{
		switch (index) {
			case 0:	return ("requester");
			case 1:	return ("inboundOn");
			case 2:	return ("outboundOn");
			case 3:	return ("minute");
			case 4:	return ("second");
			case 5:	return ("duration");
			case 6:	return ("status");
			case 7:	return ("regional");
			case 8: return (null);
			default: return (null);
		}
	}

	/*
	 * This function decodes an instance of this class from a PER message buffer.
	 */
	public override void Decode (Asn1PerDecodeBuffer buffer)
	{

		// Initialize data members for this instance.
		Init ();

		/* decode optional/default bitmask */
		bool preambleBit = buffer.DecodeBit ("extbit");
		// The six presence bits follow the extension bit in member order, and the required members
		// get none; for example bits 0,1,0,0,0,0,1 mean no extensions, requester and regional
		// present, and the rest absent.
		bool requesterPresent = buffer.DecodeBit ("requesterPresent");
		bool outboundOnPresent = buffer.DecodeBit ("outboundOnPresent");
		bool minutePresent = buffer.DecodeBit ("minutePresent");
		bool secondPresent = buffer.DecodeBit ("secondPresent");
		bool durationPresent = buffer.DecodeBit ("durationPresent");
		bool regionalPresent = buffer.DecodeBit ("regionalPresent");

		/* Decode requester */
		if (requesterPresent) {
			buffer.Context.EventDispatcher.StartElement ("requester", -1);
			requester = new SignalRequesterInfo ();
			requester.Decode (buffer);
			buffer.Context.EventDispatcher.EndElement ("requester", -1);
		} else {
			requester = null;
		}

		/* Decode inboundOn */
		buffer.Context.EventDispatcher.StartElement ("inboundOn", -1);
		// inboundOn has no presence bit and is always read from the buffer between requester and
		// outboundOn.
		inboundOn = new IntersectionAccessPoint ();
		inboundOn.Decode (buffer);
		buffer.Context.EventDispatcher.EndElement ("inboundOn", -1);

		/* Decode outboundOn */
		if (outboundOnPresent) {
			buffer.Context.EventDispatcher.StartElement ("outboundOn", -1);
			outboundOn = new IntersectionAccessPoint ();
			outboundOn.Decode (buffer);
			buffer.Context.EventDispatcher.EndElement ("outboundOn", -1);
		} else {
			outboundOn = null;
		}

		/* Decode minute */
		if (minutePresent) {
			buffer.Context.EventDispatcher.StartElement ("minute", -1);
			minute = new MinuteOfTheYear ();
			minute.Decode (buffer);
			buffer.Context.EventDispatcher.EndElement ("minute", -1);
		} else {
			minute = null;
		}

		/* Decode second */
		if (secondPresent) {
			buffer.Context.EventDispatcher.StartElement ("second", -1);
			second = new DSecond ();
			second.Decode (buffer);
			buffer.Context.EventDispatcher.EndElement ("second", -1);
		} else {
			second = null;
		}

		/* Decode duration */
		if (durationPresent) {
			buffer.Context.EventDispatcher.StartElement ("duration", -1);
			duration = new DSecond ();
			duration.Decode (buffer);
			buffer.Context.EventDispatcher.EndElement ("duration", -1);
		} else {
			duration = null;
		}

		/* Decode status */
		buffer.Context.EventDispatcher.StartElement ("status", -1);
		// The wire value is an index, and ValueOf maps it back to the enumeration object stored in
		// status.
		int statusValue = PrioritizationResponseStatus.DecodeEnumValue (buffer);
		status = PrioritizationResponseStatus.ValueOf (statusValue);
		buffer.Context.EventDispatcher.EndElement ("status", -1);

		/* Decode regional */
		if (regionalPresent) {
			buffer.Context.EventDispatcher.StartElement ("regional", -1);
			regional = new SignalStatusPackage_regional ();
			regional.Decode (buffer);
			buffer.Context.EventDispatcher.EndElement ("regional", -1);
		} else {
			regional = null;
		}

		/* decode extension aditions group if preamble bit is set */
		if (preambleBit) {

			// Decode extension presence bitmask
			int count = buffer.DecodeSmallLength ();
			// Extension additions follow the root members: a small length gives how many there
			// are, then that many presence bits come before any content.
			int index = 0;
			long endOffset = buffer.BitOffset + count;
			bool[] bitMask = new bool[count];
			while (index < count) {
				bitMask [index++] = buffer.DecodeBit ("unknown");
			}

			// Decode any extension elements
			index = 0;
			// Since index was just reset to 0, this is true only when count is above zero, so
			// extElem1 stays null for an empty group.
			if (index < count) {
				Asn1OpenType openType;
				extElem1 = new Asn1OpenExt ();
				int extIndex = 0;
				for (; index < count; index++) {
					// extIndex advances for present and absent bits alike, keeping slots aligned
					// with the bitmask; with count 3 and bits 1,0,1, slots 0 and 2 hold decoded
					// open types and slot 1 is set to null.
					if (bitMask[index]) {
						buffer.Context.EventDispatcher.StartElement("...", -1);
						openType = extElem1.DecodeOpenType (buffer, true, extIndex++);
						buffer.Context.EventDispatcher.EndElement("...", -1);
					} else {
						extElem1.SetOpenType (null, extIndex++);
					}
				}

			}

		}

	}	// end of Decode ()


	/*
	 * This function encodes an instance of this class into a PER message buffer.
	 */
	public override void Encode (Asn1PerEncodeBuffer buffer)
	{
		/* encode preamble bit, local preamble bit and optionals bitmask */
		bool preambleBit = (extElem1 != null && extElem1.mValue.Count != 0);
		// The extension bit is set only when extElem1 exists and holds at least one entry, so an
		// empty Asn1OpenExt encodes the same as none; the six presence bits follow in the order
		// Decode reads them.
		buffer.EncodeBit (preambleBit, "extbit");
		buffer.EncodeBit (requester != null, null);
		buffer.EncodeBit (outboundOn != null, null);
		buffer.EncodeBit (minute != null, null);
		buffer.EncodeBit (second != null, null);
		buffer.EncodeBit (duration != null, null);
		buffer.EncodeBit (regional != null, null);

		/* encode requester */
		if (requester != null) {
			buffer.Context.EventDispatcher.StartElement ("requester", -1);
			requester.Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("requester", -1);
		}

		/* Encode inboundOn */
		if (inboundOn != null) {
			buffer.Context.EventDispatcher.StartElement ("inboundOn", -1);
			inboundOn.Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("inboundOn", -1);
		} else {
			// The preamble bits and any requester content have already gone into the buffer when
			// this throws, so a caller should treat the buffer as unusable.
			throw new Asn1MissingRequiredException ("inboundOn");
		}

		/* Encode outboundOn */
		if (outboundOn != null) {
			buffer.Context.EventDispatcher.StartElement ("outboundOn", -1);
			outboundOn.Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("outboundOn", -1);
		}

		/* Encode minute */
		if (minute != null) {
			buffer.Context.EventDispatcher.StartElement ("minute", -1);
			minute.Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("minute", -1);
		}

		/* Encode second */
		if (second != null) {
			buffer.Context.EventDispatcher.StartElement ("second", -1);
			second.Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("second", -1);
		}

		/* Encode duration */
		if (duration != null) {
			buffer.Context.EventDispatcher.StartElement ("duration", -1);
			duration.Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("duration", -1);
		}

		/* Encode status */
		if (status != null) {
			buffer.Context.EventDispatcher.StartElement ("status", -1);
			status.Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("status", -1);
		} else {
			throw new Asn1MissingRequiredException ("status");
		}

		/* Encode regional */
		if (regional != null) {
			buffer.Context.EventDispatcher.StartElement ("regional", -1);
			regional.Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("regional", -1);
		}

		/* encode extension additions if preamble bit is set */
		if (preambleBit) {

			// Encode extension presence bitmask
			int count = 0;
			if (extElem1 != null) {
				count += extElem1.mValue.Count;
			}
			// The count written is extElem1.mValue.Count, and it is the count the PER Decode reads
			// back as the number of presence bits.
			buffer.EncodeSmallLength (count);
			if (extElem1 != null && extElem1.mValue.Count > 0) {
				extElem1.EncodeExtBits (buffer);
			}

			// Encode extension elements
			if (extElem1 != null && extElem1.mValue.Count > 0) {
				// Content comes after every presence bit, matching the order in which Decode first
				// reads all bits and then each present element.
				extElem1.Encode (buffer);
			}
		}
	}	// end of Encode ()

	/// <summary>
	/// Read moves to the first node; IsStartElement then skips to content and requires an element,
	/// which becomes the package's own element.
	/// </summary>
	public void DecodeDocument (XmlReader reader)
	{
		reader.Read ();
		if (!reader.IsStartElement ()) {
			throw new Asn1Exception ("start tag expected");
		}
		Decode (reader, false);
	}

	/*
	 * Move to the current content node and make sure it is a tag.
	 */
	private static void CheckTag (XmlReader reader)
	{
		// MoveToContent skips whitespace, comments and processing instructions, so every caller
		// leaves the reader on a start or end tag or gets an XmlException.
		reader.MoveToContent ();
		if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) {
			throw new XmlException ("tag expected");
		}
	}

	/* 
	 * This method decodes an XML document into this object representation.
	 */
	public void Decode (XmlReader reader, bool asGroup)
	{

		string elemName = null;

		// Initialize data members for this instance.
		Init ();

		// A self-closing package element cannot contain the required inboundOn, so it is reported
		// as that missing member.
		if (!asGroup && reader.IsEmptyElement) {
			throw new Asn1MissingRequiredException ("inboundOn");
		}

		// Move to first child element
		if (!asGroup) {
			// Outside group mode the reader sits on the package's start tag and must step onto its
			// first child; in group mode it already sits there.
			reader.Read ();
			CheckTag (reader);
		}

		// Decode optional requester
		if (reader.NodeType == XmlNodeType.Element) {
			elemName = reader.LocalName;
			// When the first child is not requester, elemName still holds its name, which the
			// inboundOn check below relies on.
			if (elemName.Equals ("requester")) {
				requester = new SignalRequesterInfo ();
				requester.Decode (reader, false);
				CheckTag (reader);
				if (reader.NodeType == XmlNodeType.Element) {
					// After each member is decoded, elemName takes the next sibling's name so the
					// following check compares against the right element.
					elemName = reader.LocalName;
				}
			}
		}

		// Decode inboundOn
		if (reader.NodeType == XmlNodeType.Element) {
			if (elemName.Equals ("inboundOn")) {
				inboundOn = new IntersectionAccessPoint ();
				inboundOn.Decode (reader, false);
				CheckTag (reader);
			} else {
				// A child other than inboundOn in this position is rejected rather than skipped,
				// because inboundOn is required.
				throw new Asn1XmlUnexpElemExc (elemName);
			}
		} else {
			throw new Asn1MissingRequiredException ("inboundOn");
		}

		// Decode optional outboundOn
		if (reader.NodeType == XmlNodeType.Element) {
			elemName = reader.LocalName;
			if (elemName.Equals ("outboundOn")) {
				outboundOn = new IntersectionAccessPoint ();
				outboundOn.Decode (reader, false);
				CheckTag (reader);
				if (reader.NodeType == XmlNodeType.Element) {
					elemName = reader.LocalName;
				}
			}
		}

		// Decode optional minute
		if (reader.NodeType == XmlNodeType.Element && elemName.Equals ("minute")) {
			minute = new MinuteOfTheYear ();
			minute.Decode (reader, false);
			CheckTag (reader);
			if (reader.NodeType == XmlNodeType.Element) {
				elemName = reader.LocalName;
			}
		}

		// Decode optional second
		if (reader.NodeType == XmlNodeType.Element && elemName.Equals ("second")) {
			second = new DSecond ();
			second.Decode (reader, false);
			CheckTag (reader);
			if (reader.NodeType == XmlNodeType.Element) {
				elemName = reader.LocalName;
			}
		}

		// Decode optional duration
		if (reader.NodeType == XmlNodeType.Element && elemName.Equals ("duration")) {
			duration = new DSecond ();
			duration.Decode (reader, false);
			CheckTag (reader);
			if (reader.NodeType == XmlNodeType.Element) {
				elemName = reader.LocalName;
			}
		}

		// Decode status
		if (reader.NodeType == XmlNodeType.Element) {
			if (elemName.Equals ("status")) {
				string valueAsString;
				// The value is a child element whose local name is the enumeration identifier, for
				// example <status><x/></status> yields "x"; a self-closing <status/> holds no
				// identifier.
				if (reader.IsEmptyElement) {
					throw new Asn1Exception ("unexpected empty element");
				}
				reader.Read ();
				CheckTag (reader);
				if (reader.NodeType != XmlNodeType.Element) {
					throw new Asn1Exception ("empty element content");
				}
				valueAsString = reader.LocalName;
				// Also accepts <x></x>, provided nothing but an end tag follows the identifier.
				if (!reader.IsEmptyElement) {
					reader.Read ();
					CheckTag (reader);
					if (reader.NodeType != XmlNodeType.EndElement) {
						throw new Asn1Exception ("non-empty element content");
					}
				}
				// Moves from the identifier element to the closing status tag, which must be next.
				reader.Read ();
				CheckTag (reader);
				if (reader.NodeType != XmlNodeType.EndElement) {
					throw new Asn1Exception ("end of element content expected");
				}
				// Steps past the closing status tag, so CheckTag below lands on whatever follows
				// status.
				reader.Read ();
				int intValue = PrioritizationResponseStatus.ParseValue (valueAsString);
				status = PrioritizationResponseStatus.ValueOf (intValue);
				CheckTag (reader);
			} else {
				throw new Asn1XmlUnexpElemExc (elemName);
			}
		} else {
			throw new Asn1MissingRequiredException ("status");
		}

		// Decode optional regional
		if (reader.NodeType == XmlNodeType.Element) {
			elemName = reader.LocalName;
			if (elemName.Equals ("regional")) {
				regional = new SignalStatusPackage_regional ();
				regional.Decode (reader, false);
				CheckTag (reader);
				if (reader.NodeType == XmlNodeType.Element) {
					elemName = reader.LocalName;
				}
			}
		}

		int elemIndex;
		// Decode optional extension additions
		for (elemIndex = 0; reader.NodeType == XmlNodeType.Element; elemIndex++) {
			// Every element left after regional is captured unparsed as an open type, placed at
			// slots 0, 1, 2 in document order.
			Asn1OpenType openType = new Asn1OpenType ();
			openType.SetCharData (Asn1XmlUtil.CaptureElement (reader, false, false), 3);
			CheckTag (reader);
			if (extElem1 == null) {
				extElem1 = new Asn1OpenExt ();
			}
			extElem1.SetOpenType (openType, elemIndex);
		}

		if (!asGroup) {
			// ensure we are at the end of this element
			if (reader.NodeType == XmlNodeType.Element) {
				throw new Asn1XmlUnexpElemExc (reader.LocalName);
			}
			// Consumes the package's end tag so the caller resumes at the following sibling.
			reader.Read ();
		}
	}	// end of Decode ()

	/* 
	 * This method encodes this object representation into an XML document.
	 */
	public override void Encode (Asn1XerEncoder buffer, string elemName)
	{
		if (elemName == null) {
			// With no name given, the type name becomes the element name, which is the name
			// DecodeDocument's root would carry.
			elemName = "SignalStatusPackage";
		}
		// Every start element written here is matched by EncodeEndElement at the end, and
		// IncrLevel by DecrLevel.
		buffer.EncodeStartElement (elemName);

		((Asn1XmlXerEncoder)buffer).IncrLevel ();

		/* Encode requester */
		if (requester != null) {
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement ("requester", -1);
			requester.Encode (buffer, "requester");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement ("requester", -1);
		}

		/* Encode Element inboundOn */
		((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement ("inboundOn", -1);
		// No null check is made here, unlike in the PER Encode.
		inboundOn.Encode (buffer, "inboundOn");
		((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement ("inboundOn", -1);

		/* Encode outboundOn */
		if (outboundOn != null) {
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement ("outboundOn", -1);
			outboundOn.Encode (buffer, "outboundOn");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement ("outboundOn", -1);
		}

		/* Encode minute */
		if (minute != null) {
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement ("minute", -1);
			minute.Encode (buffer, "minute");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement ("minute", -1);
		}

		/* Encode second */
		if (second != null) {
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement ("second", -1);
			second.Encode (buffer, "second");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement ("second", -1);
		}

		/* Encode duration */
		if (duration != null) {
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement ("duration", -1);
			duration.Encode (buffer, "duration");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement ("duration", -1);
		}

		/* Encode status */
		((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement ("status", -1);
		// Written after the three optional time members, in the order the XML Decode expects.
		status.Encode (buffer, "status");
		((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement ("status", -1);

		/* Encode regional */
		if (regional != null) {
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement ("regional", -1);
			regional.Encode (buffer, "regional");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement ("regional", -1);
		}

		// Encode extension additions
		if (extElem1 != null) {
			// Extension additions are written last, which is where the XML Decode collects any
			// trailing unknown elements.
			extElem1.Encode (buffer);
		}

		((Asn1XmlXerEncoder)buffer).DecrLevel ();

		buffer.EncodeEndElement (elemName);
	}	// end of Encode ()

}

}
