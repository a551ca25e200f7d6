/*
 * Holds one signal status message as an ASN.1 sequence and converts it to and from PER bit buffers
 * and XML. It has five named fields plus an open extension holder, and second and status are
 * required; a null field means the element is absent. Both PER paths begin with a preamble: an
 * extension bit, then one presence bit for each optional field, so Decode and Encode must keep the
 * same field order. The XML paths walk child elements in declared order and keep any trailing
 * unknown elements as raw open types in the extension holder.
 */
using System;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
/**
 * ASN.1 Record (SEQUENCE) class   : SignalStatusMessage
 * ASN.1 Module                    : DSRC
 *
 **/
public class SignalStatusMessage : Asn1Seq, Asn1XerDecodeMethod {

	/// <summary>
	/// Optional; when null, no element and no field bits are written for it, and only its presence
	/// bit records the absence.
	/// </summary>
	public MinuteOfTheYear timeStamp;

	/// <summary>
	/// Required: PER Encode throws Asn1MissingRequiredException when this is null, and XML Decode
	/// throws when its element is missing.
	/// </summary>
	public DSecond second;

	public MsgCount sequenceNumber;

	public SignalStatusList status;

	/// <summary>
	/// Optional list of 1 to 4 regional extensions; null means the whole list is absent.
	/// </summary>
	public SignalStatusMessage_regional regional;

	/* extension holder */
	public Asn1OpenExt extElem1;

	public string AsnTypeName {
		get { return "SignalStatusMessage"; }
	}

	/// <summary>
	/// Runs once, before the first instance is created or any static member is used, and passes
	/// _DSRCValues._rtkey to Asn1Type._SetKey2 before any codec call.
	/// </summary>
	static SignalStatusMessage ()
	{
		Asn1Type._SetKey2 (_DSRCValues._rtkey);
	}

	/// <summary>
	/// Every field starts out null, so the object cannot be PER-encoded until second and status are
	/// set.
	/// </summary>
	public SignalStatusMessage ()
	{
		Init();
	}
	
	public SignalStatusMessage
	(
		MinuteOfTheYear timeStamp_,
		DSecond second_,
		MsgCount sequenceNumber_,
		SignalStatusList status_,
		SignalStatusMessage_regional regional_
	)
	{
		timeStamp = timeStamp_;
		second = second_;
		sequenceNumber = sequenceNumber_;
		status = status_;
		regional = regional_;
	}

	/// <summary>
	/// Sets only the two required fields; timeStamp, sequenceNumber and regional stay null and
	/// count as absent.
	/// </summary>
	public SignalStatusMessage
	(
		DSecond second_,
		SignalStatusList status_
	)
	{
		second = second_;
		status = status_;
	}

	/// <summary>
	/// Wraps the raw numbers in their ASN.1 value types, while the list arguments are stored as
	/// given.
	/// </summary>
	public SignalStatusMessage
	(
		long timeStamp_,
		long second_,
		long sequenceNumber_,
		SignalStatusList status_,
		SignalStatusMessage_regional regional_
	)
	{
		timeStamp = new MinuteOfTheYear(timeStamp_);
		second = new DSecond(second_);
		sequenceNumber = new MsgCount(sequenceNumber_);
		status = status_;
		regional = regional_;
	}

	public SignalStatusMessage
	(
		long second_,
		SignalStatusList status_
	)
	{
		second = new DSecond(second_);
		status = status_;
	}

	/// <summary>
	/// Both Decode methods call this first, so no value from an earlier decode survives when an
	/// optional element is missing from the new input.
	/// </summary>
	public void Init ()
	{
		timeStamp = null;
		second = null;
		sequenceNumber = null;
		status = null;
		regional = null;
		extElem1 = null;
	}

	/// <summary>
	/// Counts the five named fields plus the extension holder, which match indexes 0 to 5 in
	/// GetElementValue.
	/// </summary>
	public override int GetElementCount ()
	{
		return (6);
	}

	/// <summary>
	/// Positions follow declaration order, and any index outside 0 to 5 gives null.
	/// </summary>
	public override Object GetElementValue (int index)
	{

		Asn1Type element;
		switch (index) {
			case 0 : element = timeStamp; break;
			case 1 : element = second; break;
			case 2 : element = sequenceNumber; break;
			case 3 : element = status; break;
			case 4 : element = regional; break;
			case 5 : element = extElem1; break;
			default: element = null; break;
		}
		return element;

	}

	public override String GetElementName (int index)
	{

		String name = null;
		switch (index) {
			case 0 : name = "timeStamp"; break;
			case 1 : name = "second"; break;
			case 2 : name = "sequenceNumber"; break;
			case 3 : name = "status"; break;
			case 4 : name = "regional"; break;
			default: name = null; break;
		}
		return name;

	}

	
	/// <summary>
	/// The preamble is read first: the extension flag, then presence bits for timeStamp,
	/// sequenceNumber and regional in that order. For example, bits 0,1,0,0 mean no extensions,
	/// timeStamp present and the other two optional fields absent. Required fields have no presence
	/// bit and are always read.
	/// </summary>
	public override void Decode (Asn1PerDecodeBuffer buffer)
	{
		Init ();

		bool extbit = buffer.DecodeBit ("extbit");
		bool timeStampPresent = buffer.DecodeBit ("timeStampPresent");
		bool sequenceNumberPresent = buffer.DecodeBit ("sequenceNumberPresent");
		bool regionalPresent = buffer.DecodeBit ("regionalPresent");

		if (timeStampPresent) {
			buffer.Context.EventDispatcher.StartElement ("timeStamp", -1);
			timeStamp = new MinuteOfTheYear();
			timeStamp.Decode (buffer);
			buffer.Context.EventDispatcher.EndElement ("timeStamp", -1);
		} else timeStamp = null;

		buffer.Context.EventDispatcher.StartElement ("second", -1);
		second = new DSecond();
		second.Decode (buffer);
		buffer.Context.EventDispatcher.EndElement ("second", -1);

		if (sequenceNumberPresent) {
			buffer.Context.EventDispatcher.StartElement ("sequenceNumber", -1);
			sequenceNumber = new MsgCount();
			sequenceNumber.Decode (buffer);
			buffer.Context.EventDispatcher.EndElement ("sequenceNumber", -1);
		} else sequenceNumber = null;

		buffer.Context.EventDispatcher.StartElement ("status", -1);
		status = new SignalStatusList();
		status.Decode (buffer);
		buffer.Context.EventDispatcher.EndElement ("status", -1);

		if (regionalPresent) {
			buffer.Context.EventDispatcher.StartElement ("regional", -1);
			regional = new SignalStatusMessage_regional();
			regional.Decode (buffer);
			buffer.Context.EventDispatcher.EndElement ("regional", -1);
		} else regional = null;

		/* decode extension fields */
		if (extbit) {
			// A small length gives the number of extension slots, followed by one presence bit per
			// slot. Each present slot is decoded as an open type at its slot index, and absent
			// slots are stored as null so indexes still match slot positions. Example: a count of
			// 3 with bits 1,0,1 stores open types at 0 and 2 and null at 1.
			int numextns = buffer.DecodeSmallLength ();
			int j = 0;
			long endpos = buffer.BitOffset + numextns;
			bool[] pres = new bool [numextns];
			while (j < numextns) {
				pres [j++] = buffer.DecodeBit ("unknown");
			}
			j = 0;
			if (j < numextns) {
				Asn1OpenType openType = null;
				/* decode extension elements */
				extElem1 = new Asn1OpenExt();
				int k = 0;
				while (j < numextns) {
					if (pres [j]) {
						buffer.Context.EventDispatcher.StartElement ("...", -1);
						openType = extElem1.DecodeOpenType (buffer, true, k++);
						buffer.Context.EventDispatcher.EndElement ("...", -1);
					} else extElem1.SetOpenType (null, k++);
					j++;
				}
			}
		}

	}

	/// <summary>
	/// Writes the preamble in the order Decode reads it; the extension bit is set only if extElem1
	/// holds at least one value. Optional fields are emitted only when non-null, and a null
	/// required field throws after the preamble and the earlier fields are already in the buffer.
	/// </summary>
	public override void Encode (Asn1PerEncodeBuffer buffer)
	{
		bool extbit = (extElem1 != null) && (extElem1.mValue.Count > 0);

		buffer.EncodeBit (extbit, "extbit");

		buffer.EncodeBit (timeStamp != null, null);

		buffer.EncodeBit (sequenceNumber != null, null);

		buffer.EncodeBit (regional != null, null);

		if (timeStamp != null) {
			buffer.Context.EventDispatcher.StartElement ("timeStamp", -1);
			timeStamp.Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("timeStamp", -1);
		}

		if (second != null) {
			buffer.Context.EventDispatcher.StartElement ("second", -1);
			second.Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("second", -1);
		}  else {
			throw new Asn1MissingRequiredException ("second");
		}

		if (sequenceNumber != null) {
			buffer.Context.EventDispatcher.StartElement ("sequenceNumber", -1);
			sequenceNumber.Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("sequenceNumber", -1);
		}

		if (status != null) {
			buffer.Context.EventDispatcher.StartElement ("status", -1);
			status.Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("status", -1);
		}  else {
			throw new Asn1MissingRequiredException ("status");
		}

		if (regional != null) {
			buffer.Context.EventDispatcher.StartElement ("regional", -1);
			regional.Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("regional", -1);
		}

		/* encode extension fields */
		if (extbit) {
			// The slot count equals extElem1.mValue.Count. It is written as a small length, then
			// the per-slot presence bits, then the slot contents, in the same order Decode reads
			// them.
			int numextns = 0;
			/* calculate number of extension elements */
			if (extElem1 != null) {
				numextns += extElem1.mValue.Count;
			}
			/* encode number of extension fields */
			buffer.EncodeSmallLength (numextns);
			/* encode extension bits */
			if ((extElem1 != null) && (extElem1.mValue.Count > 0)) {
				extElem1.EncodeExtBits (buffer);
			}
			/* encode extension elements */
			if ((extElem1 != null) && (extElem1.mValue.Count > 0)) {
				extElem1.Encode (buffer);
			}
		}
	}


	/// <summary>
	/// Advances to the first node and requires it to be a start tag, then decodes the whole message
	/// element from there.
	/// </summary>
	public void DecodeDocument (XmlReader reader)
	{
		reader.Read ();
		if (!reader.IsStartElement ()) {
			throw new Asn1Exception ("start tag expected");
		}
		Decode (reader, false);
	}

	/// <summary>
	/// With asGroup false the reader sits on the message's own start tag, which this method steps
	/// into, and the matching end tag is consumed at the end. With asGroup true the children are
	/// read in place and the enclosing tags are left to the caller. An empty message element fails
	/// at once because second is required.
	/// </summary>
	public void Decode (XmlReader reader, bool asGroup)
	{
		Init ();

		if (!asGroup && reader.IsEmptyElement) {
			throw new Asn1MissingRequiredException ("second");
		}

		String startTag = null;

		/* get group name if not reading as a group */
		if (!asGroup) {
			reader.Read ();
			reader.MoveToContent ();
			if ((reader.NodeType != XmlNodeType.Element) &&
			    (reader.NodeType != XmlNodeType.EndElement)) {
				throw new XmlException ("tag expected");
			}
		}

		/* element timeStamp begins here */

			if (reader.NodeType == XmlNodeType.Element) {
				// startTag carries the current child's name forward: if it is not timeStamp, it is
				// left unchanged for the second check below. Example: children second and status
				// skip both optional branches and decode only the two required fields.
				startTag = reader.LocalName;

				if (startTag.Equals("timeStamp")) {
			timeStamp = new MinuteOfTheYear();
			timeStamp.Decode (reader, false);
			reader.MoveToContent();
			if ((reader.NodeType != XmlNodeType.Element) &&
				(reader.NodeType != XmlNodeType.EndElement)) {
				throw new XmlException ("tag expected");
			}

			if (reader.NodeType == XmlNodeType.Element)
				startTag = reader.LocalName;
				}
			} 
		/* element second begins here */

		if (reader.NodeType == XmlNodeType.Element) {
			// Required: an element with another name throws as unexpected, and reaching an end tag
			// here means the element is missing.
			if (startTag.Equals("second")) {
			second = new DSecond();
			second.Decode (reader, false);
			reader.MoveToContent();
			if ((reader.NodeType != XmlNodeType.Element) &&
				(reader.NodeType != XmlNodeType.EndElement)) {
				throw new XmlException ("tag expected");
			}
			}
			else {
				throw new Asn1XmlUnexpElemExc (startTag);
			}
		}
		else {
			throw new Asn1MissingRequiredException ("second");
		}
		/* element sequenceNumber begins here */

			if (reader.NodeType == XmlNodeType.Element) {
				// The name is read again because the second branch does not update startTag after
				// moving on.
				startTag = reader.LocalName;

				if (startTag.Equals("sequenceNumber")) {
			sequenceNumber = new MsgCount();
			sequenceNumber.Decode (reader, false);
			reader.MoveToContent();
			if ((reader.NodeType != XmlNodeType.Element) &&
				(reader.NodeType != XmlNodeType.EndElement)) {
				throw new XmlException ("tag expected");
			}

			if (reader.NodeType == XmlNodeType.Element)
				startTag = reader.LocalName;
				}
			} 
		/* element status begins here */

		if (reader.NodeType == XmlNodeType.Element) {
			if (startTag.Equals("status")) {
			status = new SignalStatusList();
			status.Decode (reader, false);
			reader.MoveToContent();
			if ((reader.NodeType != XmlNodeType.Element) &&
				(reader.NodeType != XmlNodeType.EndElement)) {
				throw new XmlException ("tag expected");
			}
			}
			else {
				throw new Asn1XmlUnexpElemExc (startTag);
			}
		}
		else {
			throw new Asn1MissingRequiredException ("status");
		}
		/* element regional begins here */

			if (reader.NodeType == XmlNodeType.Element) {
				startTag = reader.LocalName;

				if (startTag.Equals("regional")) {
			regional = new SignalStatusMessage_regional();
			regional.Decode (reader, false);
			reader.MoveToContent();
			if ((reader.NodeType != XmlNodeType.Element) &&
				(reader.NodeType != XmlNodeType.EndElement)) {
				throw new XmlException ("tag expected");
			}

			if (reader.NodeType == XmlNodeType.Element)
				startTag = reader.LocalName;
				}
			} 
		// Any elements left after regional are captured whole as character data and stored as open
		// types at indexes 0, 1, 2 and so on. extElem1 is created only when the first such element
		// appears, so it stays null when there are none.
		int j = 0;
		/* decode extension fields */
			while (reader.NodeType == XmlNodeType.Element) {
				/* capture element chardata and decode an extension element */
				Asn1OpenType openType = new Asn1OpenType ();
				openType.SetCharData
					(Asn1XmlUtil.CaptureElement (reader, false, false), 3);

			reader.MoveToContent();
			if ((reader.NodeType != XmlNodeType.Element) &&
				(reader.NodeType != XmlNodeType.EndElement)) {
				throw new XmlException ("tag expected");
			}

				if (extElem1 == null) {
					extElem1 = new Asn1OpenExt();
				}
				extElem1.SetOpenType (openType, j);
				j++;
			}

		// After the extension loop only an end tag can remain, and reading past it leaves the
		// reader on the node after the message.
		if (!asGroup) {
			if (reader.NodeType == XmlNodeType.Element) {
				throw new Asn1XmlUnexpElemExc (reader.LocalName);
			}
			reader.Read ();
		}
	}

	/// <summary>
	/// Writes a start tag named elemName, or SignalStatusMessage when that is null, then each
	/// non-null child under its field name in declared order, then any extension content and the
	/// matching end tag. IncrLevel and DecrLevel bracket the children and must stay paired.
	/// </summary>
	public override void Encode (Asn1XerEncoder buffer, String elemName)
	{
		if (elemName == null) {
			elemName = "SignalStatusMessage";
		}

		buffer.EncodeStartElement (elemName);
			buffer.IncrLevel ();

		if (timeStamp != null) {
			buffer.Context.EventDispatcher.StartElement ("timeStamp", -1);
			timeStamp.Encode (buffer, "timeStamp");
			buffer.Context.EventDispatcher.EndElement ("timeStamp", -1);
		}

		buffer.Context.EventDispatcher.StartElement ("second", -1);
		second.Encode (buffer, "second");
		buffer.Context.EventDispatcher.EndElement ("second", -1);

		if (sequenceNumber != null) {
			buffer.Context.EventDispatcher.StartElement ("sequenceNumber", -1);
			sequenceNumber.Encode (buffer, "sequenceNumber");
			buffer.Context.EventDispatcher.EndElement ("sequenceNumber", -1);
		}

		buffer.Context.EventDispatcher.StartElement ("status", -1);
		status.Encode (buffer, "status");
		buffer.Context.EventDispatcher.EndElement ("status", -1);

		if (regional != null) {
			buffer.Context.EventDispatcher.StartElement ("regional", -1);
			regional.Encode (buffer, "regional");
			buffer.Context.EventDispatcher.EndElement ("regional", -1);
		}

		/* encode extension fields */
		if (extElem1 != null) {
			extElem1.Encode (buffer);
		}

		buffer.DecrLevel ();
			buffer.EncodeEndElement (elemName);
	}

}  /* end of class SignalStatusMessage */

} /* End of package "DSRC" */
