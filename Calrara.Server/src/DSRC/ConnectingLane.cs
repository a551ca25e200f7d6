/*
 * Represents a sequence of a required LaneID lane and an optional AllowedManeuvers maneuver, and
 * converts it to and from PER and XML. PER writes a presence bit for maneuver first, then lane,
 * then maneuver when that bit is set, and decoding reads them in the same order. XML decoding
 * requires lane as the first child and then accepts an optional maneuver child. GetElementCount,
 * GetElementValue and GetElementName expose the two fields to the runtime by index 0 and 1.
 */
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace DSRC {
public class ConnectingLane : Asn1Seq, Asn1XerDecodeMethod {

	public  String AsnTypeName
	{
		get { return "ConnectingLane"; }
	}
	public LaneID lane;

	public AllowedManeuvers maneuver;

	// constructors
	static ConnectingLane()
	{
		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}

	public ConnectingLane()
	{
		// Both fields start null; Decode also calls Init first, so no value from an earlier decode
		// survives.
		Init();
	}

	public ConnectingLane(LaneID lane_, AllowedManeuvers maneuver_)
	{
		lane = lane_;
		maneuver = maneuver_;
	}

	public ConnectingLane(LaneID lane_)
	{
		// maneuver stays null here, which means it is omitted when the object is encoded.
		lane = lane_;
	}

	public ConnectingLane(long lane_, AllowedManeuvers maneuver_)
	{
		// Wraps the raw number in a LaneID; any range check belongs to LaneID.
		lane = new LaneID(lane_);
		maneuver = maneuver_;
	}

	public ConnectingLane(long lane_)
	{
		lane = new LaneID(lane_);
	}

	public void Init()
	{
		lane = null;
		maneuver = null;
	}

	public override int GetElementCount()
	{
		return 2;
	}

	public override object GetElementValue(int index)
	{
		switch (index) {
			case 0: return lane;
			case 1: return maneuver;
		}
		// An index outside 0..1 returns null, the same value as an absent maneuver.
		return null;
	}

	public override String GetElementName(int index)
	{
		switch (index) {
			case 0: return "lane";
			case 1: return "maneuver";
		}
		return null;
	}

	// encoding/decoding methods
	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		Init();

		// The presence bit comes before lane in the stream, so it must be read first.
		bool maneuver_present = buffer.DecodeBit("maneuverPresent");
		buffer.Context.EventDispatcher.StartElement("lane", -1);
		lane = new LaneID();
lane.Decode(buffer);
		buffer.Context.EventDispatcher.EndElement("lane", -1);

		if (maneuver_present) {
			buffer.Context.EventDispatcher.StartElement("maneuver", -1);
			maneuver = new AllowedManeuvers();
maneuver.Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("maneuver", -1);	
		}
		else {
			maneuver = null;
		}
	}
	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		// The presence bit is written before lane; this order must match Decode.
		buffer.EncodeBit(maneuver != null, null);

		if (lane != null) {
			buffer.Context.EventDispatcher.StartElement("lane", -1);
			lane.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement("lane", -1);
		}
		else {
			// lane is required, and the presence bit has already been written when this throws.
			throw new Asn1MissingRequiredException("lane");
		}
		if (maneuver != null) {
			buffer.Context.EventDispatcher.StartElement("maneuver", -1);
			maneuver.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement("maneuver", -1);
		}
	}

	public void DecodeDocument(XmlReader reader)
	{
		// perform read ahead
		reader.Read();

		if (! reader.IsStartElement())
			throw new Asn1Exception("start tag expected");

		Decode(reader, false);
	}

	public void Decode(XmlReader reader, bool asGroup)
	{
		Init();

		if (!asGroup && reader.IsEmptyElement) {
			// An empty element has no lane child.
			throw new Asn1MissingRequiredException("lane");
		}
		else {
			String __tag = null;
			if (!asGroup) {
				// go to beginning of the first child tag
				reader.Read();
				reader.MoveToContent();

				if (reader.NodeType != XmlNodeType.Element &&
reader.NodeType != XmlNodeType.EndElement)
					throw new XmlException("tag expected");
			}

			if (reader.NodeType == XmlNodeType.Element) {
				__tag = reader.LocalName;
				// lane must be the first child, so any other tag here is rejected, even maneuver.
				if (__tag.Equals("lane")) {
lane = new LaneID();
lane.Decode(reader, false);
				{
					// go to beginning of next tag
					reader.MoveToContent();

					if (reader.NodeType != XmlNodeType.Element &&
reader.NodeType != XmlNodeType.EndElement)
						throw new XmlException("tag expected");

				}
				}
				else
					throw new Asn1XmlUnexpElemExc(__tag);

			} else {
				throw new Asn1MissingRequiredException("lane");
			}

			// The optional maneuver is read only if it comes next; another tag is left unread and
			// rejected below outside group mode.
			if (reader.NodeType == XmlNodeType.Element) {
				__tag = reader.LocalName;
				if (__tag.Equals("maneuver")) {
maneuver = new AllowedManeuvers();
maneuver.Decode(reader, false);
				{
					// go to beginning of next tag
					reader.MoveToContent();

					if (reader.NodeType != XmlNodeType.Element &&
reader.NodeType != XmlNodeType.EndElement)
						throw new XmlException("tag expected");
				if (reader.NodeType == XmlNodeType.Element) {
					__tag = reader.LocalName;
				}

				}
				}

			}

			// Outside group mode only the end tag may remain, and it is consumed here.
			if (!asGroup) {
				if (reader.NodeType == XmlNodeType.Element)
					throw new Asn1XmlUnexpElemExc(reader.LocalName);
				reader.Read();
			}
		}
	}

	public override void Encode(Asn1XerEncoder buffer, String elemName)
	{
		// A null name defaults to "ConnectingLane".
		if (elemName == null)
			elemName = "ConnectingLane";

		buffer.EncodeStartElement(elemName);
		((Asn1XmlXerEncoder)buffer).IncrLevel();

		buffer.Context.EventDispatcher.StartElement("lane", -1);
// lane is used without a null check here, so a null lane raises NullReferenceException rather than
// Asn1MissingRequiredException.
lane.Encode(buffer, "lane");
buffer.Context.EventDispatcher.EndElement("lane", -1);

		if (maneuver != null) {
			buffer.Context.EventDispatcher.StartElement("maneuver", -1);
maneuver.Encode(buffer, "maneuver");
buffer.Context.EventDispatcher.EndElement("maneuver", -1);
		}

		((Asn1XmlXerEncoder)buffer).DecrLevel();
		buffer.EncodeEndElement(elemName);
	}
}
}
