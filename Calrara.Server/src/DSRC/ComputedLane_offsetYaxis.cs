/*
 * Holds a two-way choice between a DrivenLineOffsetSm ("small") and a DrivenLineOffsetLg ("large")
 * value, and converts it to and from PER and XML. The chosen alternative lives in choiceID (1 or
 * 2) and element, both set through SetElement, and ElemName maps choiceID to its tag name. PER
 * encoding writes choiceID-1 as a constrained index before the alternative's own bits, and
 * decoding reads them back in that same order. XML decoding expects one child tag that names the
 * alternative, and XML encoding can wrap that child in an optional outer element.
 */
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace DSRC {
public class ComputedLane_offsetYaxis : Asn1Choice, Asn1XerDecodeMethod {

	public  String AsnTypeName
	{
		get { return "CHOICE"; }
	}
	/// <summary>
	/// Values stored in choiceID; the PER index is one less, so it is 0 for small and 1 for large.
	/// </summary>
	public const byte _SMALL = 1;

	public const byte _LARGE = 2;
	//constructors
	static ComputedLane_offsetYaxis()
	{
		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}

	public ComputedLane_offsetYaxis()
	{
	}

	public ComputedLane_offsetYaxis(byte choiceId_, Asn1Type element_)
	{
		// Encode casts element according to choiceID, so a value whose type does not match the id
		// fails with a cast error only when it is encoded.
		SetElement(choiceId_, element_);
	}

	public override string ElemName
	{
		get {
			switch (choiceID) {
				case 1 : return "small";
				case 2 : return "large";
			}
			// Returned while no alternative is set, for example on an object built with the
			// parameterless constructor.
			return "UNDEFINED"; 
		}
	}

	public void Set_small(DrivenLineOffsetSm value)
	{
		SetElement(1, value);
	}
	public void Set_large(DrivenLineOffsetLg value)
	{
		SetElement(2, value);
	}

	// encoding/decoding methods

	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		// Reads a zero-based index over two possible values; for example, index 1 gives choiceID
		// 2, which is large.
		int index = (int)buffer.DecodeConsWholeNumber(2, "index");
		choiceID = index + 1;

		// ElemName is read only after choiceID is assigned, so the event carries the chosen
		// alternative's name.
		buffer.Context.EventDispatcher.StartElement(ElemName, -1);

		switch (index) {
			case 0 : 
				DrivenLineOffsetSm  value_small;
				element = value_small = new DrivenLineOffsetSm ();
value_small.Decode(buffer);
			break;
			case 1 : 
				DrivenLineOffsetLg  value_large;
				element = value_large = new DrivenLineOffsetLg ();
value_large.Decode(buffer);
			break;

			default: 
				throw new Asn1InvalidChoiceOptionException(buffer, index);
		}

		buffer.Context.EventDispatcher.EndElement(ElemName, -1);
	}


	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		// choiceID must already be 1 or 2, and the index is written before the alternative's bits
		// to match the read order in Decode.
		buffer.EncodeConsWholeNumber(choiceID-1, 2, "index");

		buffer.Context.EventDispatcher.StartElement(ElemName, -1);

		switch (choiceID) {
			case 1 : 
				DrivenLineOffsetSm value_small = (DrivenLineOffsetSm)element;
value_small.Encode(buffer);
			break;
			case 2 : 
				DrivenLineOffsetLg value_large = (DrivenLineOffsetLg)element;
value_large.Encode(buffer);
			break;

			default: 
				// Reached when choiceID is neither 1 nor 2; by then the index has already been
				// written to the buffer.
				throw new Asn1InvalidChoiceOptionException();
		}

		buffer.Context.EventDispatcher.EndElement(ElemName, -1);
	}

	/// <summary>
	/// Entry point for a whole document: it moves the reader onto the root element and decodes it
	/// as a wrapper, not as a group.
	/// </summary>
	public void DecodeDocument(XmlReader reader)
	{
		// perform read ahead
		reader.Read();

		if (! reader.IsStartElement())
			throw new Asn1Exception("start tag expected");

		Decode(reader, false);
	}
	/// <summary>
	/// With asGroup false the reader sits on the wrapper, whose first child names the alternative;
	/// with asGroup true it already sits on that child.
	/// </summary>
	public void Decode(XmlReader reader, bool asGroup)
	{
		// An empty wrapper carries no alternative, which a choice requires.
		if (!asGroup && reader.IsEmptyElement)
			throw new Asn1InvalidChoiceOptionException();

		if (! asGroup) {
			// go to beginning of the first child tag
			reader.Read();
			reader.MoveToContent();

			if (reader.NodeType != XmlNodeType.Element &&
reader.NodeType != XmlNodeType.EndElement)
				throw new XmlException("tag expected");
		}

		String childTag = null;
		if (reader.NodeType == XmlNodeType.Element) {
			childTag = reader.LocalName;
			// The child's tag picks the alternative; for example, <small>…</small> ends with
			// choiceID 1.
			if (childTag.Equals("small")) {
				DrivenLineOffsetSm value_small = new DrivenLineOffsetSm ();
value_small.Decode(reader, false);
				Set_small(value_small);
			}
			else if (childTag.Equals("large")) {
				DrivenLineOffsetLg value_large = new DrivenLineOffsetLg ();
value_large.Decode(reader, false);
				Set_large(value_large);
			}
			else
				throw new Asn1XmlUnexpElemExc(childTag);

			// go to beginning of next tag
			reader.MoveToContent();

			// After the child, only another element or the wrapper's end tag is accepted; text is
			// rejected.
			if (reader.NodeType != XmlNodeType.Element &&
reader.NodeType != XmlNodeType.EndElement)
				throw new XmlException("tag expected");

		}
		else {
			// Reached when no child element is present, for example when the wrapper's end tag
			// follows at once.
			throw new Asn1InvalidChoiceOptionException();
		}

		// Only the wrapper's end tag is consumed here; in group mode the caller keeps control of
		// the reader position.
		if (!asGroup)
			reader.Read();
	}

	public override void Encode(Asn1XerEncoder buffer, String elemName)
	{
		// A null name defaults to "CHOICE", while an empty name writes no wrapper, only the
		// alternative's own element.
		if (elemName == null)
			elemName = "CHOICE";

		if (elemName.Length > 0) {
			buffer.EncodeStartElement(elemName);
			((Asn1XmlXerEncoder)buffer).IncrLevel();
		}

		// Each alternative is written under the same tag name that the XML Decode matches on.
		switch (choiceID) {
			case 1:
				DrivenLineOffsetSm value_small = (DrivenLineOffsetSm)GetElement();
buffer.Context.EventDispatcher.StartElement("small", -1);
				value_small.Encode(buffer, "small");
buffer.Context.EventDispatcher.EndElement("small", -1);
			break;
			case 2:
				DrivenLineOffsetLg value_large = (DrivenLineOffsetLg)GetElement();
buffer.Context.EventDispatcher.StartElement("large", -1);
				value_large.Encode(buffer, "large");
buffer.Context.EventDispatcher.EndElement("large", -1);
			break;
			
			default: 
				throw new Asn1InvalidChoiceOptionException();
		}

		if (elemName.Length > 0) {
			((Asn1XmlXerEncoder)buffer).DecrLevel();
			buffer.EncodeEndElement(elemName);
		}
	}
}
}
