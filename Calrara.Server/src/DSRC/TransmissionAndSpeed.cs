/*
 * Holds an ASN.1 SEQUENCE of two required members, a TransmissionState and a Velocity, and
 * converts it to and from PER and XER. Every path visits the members in one fixed order,
 * transmisson then speed. The PER and XER encoders also report each member to the context's event
 * dispatcher with start and end events. PER encoding throws Asn1MissingRequiredException when a
 * member is null. XER decoding demands both child elements in that order and throws on a missing,
 * unknown or extra element.
 */
#pragma warning disable 675
namespace DSRC{
using System;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

public class TransmissionAndSpeed : Asn1Seq, Asn1XerDecodeMethod
{

	public string AsnTypeName {get {return "TransmissionAndSpeed";}}


	/// <summary>
	/// The XER element names and dispatcher event names below use this field's name exactly as
	/// spelled, so those strings and the field name must stay in step.
	/// </summary>
	public TransmissionState transmisson;
	public Velocity speed;


	static TransmissionAndSpeed() { Asn1Type._SetKey2(_DSRCValues._rtkey); }

	/// <summary>
	/// Both members start null; PER encoding throws until both are set.
	/// </summary>
	public TransmissionAndSpeed() {
		Init();
	}

	public TransmissionAndSpeed(
		TransmissionState transmisson_,
		Velocity speed_
		) {
		transmisson = transmisson_;
		speed = speed_;
	}

	/// <summary>
	/// This overload wraps the raw speed number in a new Velocity.
	/// </summary>
	public TransmissionAndSpeed(
		TransmissionState transmisson_,
		long speed_
		) {
		transmisson = transmisson_;
		speed = new Velocity(speed_);
	}

	public void Init()
	{
		transmisson = null;
		speed = null;
	}
	
	public override int GetElementCount()
	{
		return 2;
	}

	/// <summary>
	/// Index 0 is transmisson and 1 is speed, matching GetElementName; any other index yields null.
	/// </summary>
	public override Object GetElementValue(int index)
	{
		switch (index) {
		case 0:
			return transmisson;
		case 1:
			return speed;
		default:
			return null;
		}
	}

	public override String GetElementName(int index)
	{
		switch (index) {
		case 0:
			return "transmisson";
		case 1:
			return "speed";
		default:
			return null;
		}
	}

	/// <summary>
	/// No presence bits are read, because both members are required. The enum index comes first and
	/// the velocity follows directly.
	/// </summary>
	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		Init();
		buffer.Context.EventDispatcher.StartElement("transmisson", -1);
		// DecodeEnumValue yields the value and ValueOf maps it to the shared instance; an
		// out-of-range value throws.
		int i0 = TransmissionState.DecodeEnumValue(buffer);
		this.transmisson = TransmissionState.ValueOf(i0);
		buffer.Context.EventDispatcher.EndElement("transmisson", -1);

		buffer.Context.EventDispatcher.StartElement("speed", -1);
		this.speed = new Velocity();
		this.speed.Decode(buffer);
		buffer.Context.EventDispatcher.EndElement("speed", -1);
	}

	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
// Each member is null-checked just before it is written. A null speed therefore throws after
// transmisson has already been written to the buffer.
if (transmisson != null) {
		buffer.Context.EventDispatcher.StartElement("transmisson", -1);
		transmisson.Encode(buffer);
		buffer.Context.EventDispatcher.EndElement("transmisson", -1);
	} else {
		throw new Asn1MissingRequiredException("transmisson");
	}
if (speed != null) {
		buffer.Context.EventDispatcher.StartElement("speed", -1);
		speed.Encode(buffer);
		buffer.Context.EventDispatcher.EndElement("speed", -1);
	} else {
		throw new Asn1MissingRequiredException("speed");
	}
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
		// Clearing first means values from an earlier decode never survive into this one.
		Init();
		// An empty outer element cannot hold the required first member.
		if (!asGroup && reader.IsEmptyElement) {
			throw new Asn1MissingRequiredException("transmisson");
		}

		String elemName = null;
		// In group form the reader already sits on the first child, so no outer start tag is
		// consumed here.
		if (!asGroup) {
			reader.Read();
			reader.MoveToContent();
			if ((reader.NodeType != XmlNodeType.Element) &&
			    (reader.NodeType != XmlNodeType.EndElement)) {
				throw new System.Xml.XmlException("tag expected");
			}
		}
		if (reader.NodeType == XmlNodeType.Element) {
			elemName = reader.LocalName;
			// The enum is written as an empty child element named for its value, e.g.
			// <transmisson><park/></transmisson>, so that child's local name is the value.
			if (elemName.Equals("transmisson")) {
				if (reader.IsEmptyElement) {
					throw new Asn1Exception("unexpected empty element");
				}
				reader.Read();
				reader.MoveToContent();
				if ((reader.NodeType != XmlNodeType.Element) &&
				    (reader.NodeType != XmlNodeType.EndElement)) {
					throw new System.Xml.XmlException("tag expected");
				}
				if (reader.NodeType != XmlNodeType.Element) {
					throw new Asn1Exception("empty element content");
				}
				String val = reader.LocalName;
				// Both <park/> and <park></park> are accepted, but any content between the tags is
				// rejected.
				if (!reader.IsEmptyElement) {
					reader.Read();
					reader.MoveToContent();
					if ((reader.NodeType != XmlNodeType.Element) &&
					    (reader.NodeType != XmlNodeType.EndElement)) {
						throw new System.Xml.XmlException("tag expected");
					}
					if (reader.NodeType != XmlNodeType.EndElement) {
						throw new Asn1Exception("non-empty element content");
					}
				}
				reader.Read();
				reader.MoveToContent();
				if ((reader.NodeType != XmlNodeType.Element) &&
				    (reader.NodeType != XmlNodeType.EndElement)) {
					throw new System.Xml.XmlException("tag expected");
				}
				if (reader.NodeType != XmlNodeType.EndElement) {
					throw new Asn1Exception("end of element content expected");
				}
				reader.Read();
				// An unrecognised name parses to -999, which ValueOf rejects with
				// Asn1InvalidEnumException.
				int i0 = TransmissionState.ParseValue(val);
				transmisson = TransmissionState.ValueOf(i0);
				reader.MoveToContent();
				if ((reader.NodeType != XmlNodeType.Element) &&
				    (reader.NodeType != XmlNodeType.EndElement)) {
					throw new System.Xml.XmlException("tag expected");
				}
			}
			else {
				throw new Asn1XmlUnexpElemExc(elemName);
			}
		}
		else {
			throw new Asn1MissingRequiredException("transmisson");
		}
		if (reader.NodeType == XmlNodeType.Element) {
			elemName = reader.LocalName;
			if (elemName.Equals("speed")) {
				speed = new Velocity();
				// Velocity is decoded with asGroup false, so it handles its own start and end
				// tags.
				speed.Decode(reader, false);
				reader.MoveToContent();
				if ((reader.NodeType != XmlNodeType.Element) &&
				    (reader.NodeType != XmlNodeType.EndElement)) {
					throw new System.Xml.XmlException("tag expected");
				}
			}
			else {
				throw new Asn1XmlUnexpElemExc(elemName);
			}
		}
		else {
			throw new Asn1MissingRequiredException("speed");
		}
		// Anything here other than the outer end tag is an extra element and fails; otherwise the
		// end tag is consumed.
		if (!asGroup) {
			if (reader.NodeType == XmlNodeType.Element) {
				throw new Asn1XmlUnexpElemExc(reader.LocalName);
			}
			reader.Read();
		}
	}

	/// <summary>
	/// Writes the outer element under the given or default name, then each member as a named child,
	/// raising the nesting level around the children.
	/// </summary>
	public override void Encode(
		Asn1XerEncoder buffer,
		String elemName)
	{
		if (elemName == null) {
			elemName = "TransmissionAndSpeed";
		}
		buffer.EncodeStartElement(elemName);
		buffer.IncrLevel();
		buffer.Context.EventDispatcher.StartElement("transmisson", -1);
		transmisson.Encode(buffer, "transmisson");
		buffer.Context.EventDispatcher.EndElement("transmisson", -1);
		buffer.Context.EventDispatcher.StartElement("speed", -1);
		speed.Encode(buffer, "speed");
		buffer.Context.EventDispatcher.EndElement("speed", -1);
		buffer.DecrLevel();
		buffer.EncodeEndElement(elemName);
	}
}


}
#pragma warning restore 675
