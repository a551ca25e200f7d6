/*
 * Holds an ASN.1 CHOICE between a TemporaryID (choice 1, entityID) and a StationID (choice 2,
 * stationID), converting it to and from PER and XER. The choiceID field selects the alternative
 * and element holds its value. PER writes the zero-based choice index before the alternative's own
 * encoding. XER wraps the alternative in a child element named for it, inside an optional outer
 * element.
 */
#pragma warning disable 675
namespace DSRC{

using System;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;
using Spatem;

public class VehicleID : Asn1Choice, Asn1XerDecodeMethod
{

	public string AsnTypeName {get {return "VehicleID";}}


	/// <summary>
	/// Choice ids are one-based; the PER index is the id minus one.
	/// </summary>
	public const byte _ENTITYID = 1;
	public const byte _STATIONID = 2;

	static VehicleID() { Asn1Type._SetKey2(_DSRCValues._rtkey); }

	public VehicleID() {
	}

	public VehicleID(byte choiceId_, Asn1Type element_) {
		base.SetElement(choiceId_, element_);
    }

	/// <summary>
	/// Gives the current alternative's name for dispatcher events; an unset or unknown choiceID
	/// yields "UNDEFINED".
	/// </summary>
	override public string ElemName {
		get {
		    switch (choiceID) {
		    case 1: return "entityID";
			case 2: return "stationID";
			}
			return "UNDEFINED";
		}
	}

    public void Set_entityID(TemporaryID value) {
		this.SetElement(1, value);
    }
    public void Set_stationID(StationID value) {
		this.SetElement(2, value);
    }



	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		// The index is bounded by 2 and shifted up by one, so index 0 gives entityID and 1 gives
		// stationID. Any other index throws, but only after choiceID has been set and the start
		// event sent.
		int i = (int) buffer.DecodeConsWholeNumber(2, "index");
		choiceID = i + 1;
	    buffer.Context.EventDispatcher.StartElement(ElemName, -1);
	    switch (i) {
		case 0:
			element = new TemporaryID();
			element.Decode(buffer);
			break;
		case 1:
			element = new StationID();
			element.Decode(buffer);
			break;
		default:
			throw new Asn1InvalidChoiceOptionException(buffer, i);
		}
    	buffer.Context.EventDispatcher.EndElement(ElemName, -1);
	}

	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
   	buffer.EncodeConsWholeNumber(choiceID - 1, 2, "index");
	buffer.Context.EventDispatcher.StartElement("ElemName", -1);
	// Each case casts element to the type its choiceID names, so the two must be set together.
	// Set_entityID and Set_stationID always pair them correctly.
	switch (choiceID) {
	case 1:
		TemporaryID v1 = (TemporaryID) element;
		v1.Encode(buffer);
		break;
	case 2:
		StationID v2 = (StationID) element;
		v2.Encode(buffer);
		break;
	default:
		throw new Asn1InvalidChoiceOptionException();
	}
	buffer.Context.EventDispatcher.EndElement("ElemName", -1);
	}

	public void DecodeDocument(
		XmlReader reader)
	{
		reader.Read();
		if (!reader.IsStartElement()) {
			throw new Asn1Exception("start tag expected");
		}
		Decode(reader, false);
	}

	public void Decode(
		XmlReader reader,
		bool asGroup)
	{
		// An empty VehicleID element holds no alternative, and a CHOICE requires one.
		if (!asGroup && reader.IsEmptyElement) {
			throw new Asn1InvalidChoiceOptionException();
		}

		if (!asGroup) {
			reader.Read();
			reader.MoveToContent();
			if ((reader.NodeType != XmlNodeType.Element) &&
			    (reader.NodeType != XmlNodeType.EndElement)) {
				throw new System.Xml.XmlException("tag expected");
			}
		}

		String elemName = null;
		if (reader.NodeType == XmlNodeType.Element) {
		    elemName = reader.LocalName;
			// The child's local name picks the alternative. The child decodes its own tags, then
			// the Set_ call records both the id and the value.
			if (elemName.Equals("entityID")) {
				TemporaryID v1 = new TemporaryID();
				v1.Decode(reader, false);
				Set_entityID(v1);
			}
			else if (elemName.Equals("stationID")) {
				StationID v2 = new StationID();
				v2.Decode(reader, false);
				Set_stationID(v2);
			}
			else {
				throw new Asn1XmlUnexpElemExc(elemName);
			}
			reader.MoveToContent();
			if ((reader.NodeType != XmlNodeType.Element) &&
			    (reader.NodeType != XmlNodeType.EndElement)) {
				throw new System.Xml.XmlException("tag expected");
			}
		}
		else {
			throw new Asn1InvalidChoiceOptionException();
		}
		// Consumes the outer end tag; in group form nothing more is read.
		if (!asGroup) {
			reader.Read();
		}
	}

	public override void Encode(
		Asn1XerEncoder buffer,
		string elemName)
	{
		if (elemName == null) {
			elemName = "VehicleID";
		}
		// An empty element name suppresses the outer wrapper, so only the alternative's own
		// element, e.g. <stationID>, is written.
		if (elemName.Length > 0) {
			buffer.EncodeStartElement(elemName);
			buffer.IncrLevel();
		}
		switch (choiceID) {
		case 1:
			TemporaryID v1 = (TemporaryID)GetElement();
			buffer.Context.EventDispatcher.StartElement("entityID", -1);
			v1.Encode(buffer, "entityID");
			buffer.Context.EventDispatcher.EndElement("entityID", -1);
			break;
		case 2:
			StationID v2 = (StationID)GetElement();
			buffer.Context.EventDispatcher.StartElement("stationID", -1);
			v2.Encode(buffer, "stationID");
			buffer.Context.EventDispatcher.EndElement("stationID", -1);
			break;
		default:
			throw new Asn1InvalidChoiceOptionException();
		}
		if (elemName.Length > 0) {
			buffer.DecrLevel();
			buffer.EncodeEndElement(elemName);
		}
	}
}


}
#pragma warning restore 675
