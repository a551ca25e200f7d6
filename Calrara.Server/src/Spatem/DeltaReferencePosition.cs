/*
 * Groups a latitude, longitude and altitude difference into one three-member sequence and converts
 * it to and from PER and XER. All three members are required: PER encoding throws on a null
 * member, and XER decoding throws when an element is missing, out of order or extra, while each
 * member applies its own range check. Both decode paths begin with Init so values from an earlier
 * decode cannot survive, and the context's event dispatcher is told when each member starts and
 * ends during PER decoding and during both encodes.
 */
namespace Spatem {

using System;
using Com.Garlabex.Asn1.Runtime;

// Sequence --
public class DeltaReferencePosition : Asn1Seq, Asn1XerDecodeMethod {

	public DeltaLatitude deltaLatitude;
	public DeltaLongitude deltaLongitude;
	public DeltaAltitude deltaAltitude;

	public String AsnTypeName {
		get { return "DeltaReferencePosition"; }
	}


	static DeltaReferencePosition() {
		Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
	}

	public DeltaReferencePosition ()
		: base()
	{
		// Leaves all three members null, so they must be assigned before encoding; PER Encode
		// rejects a null member with Asn1MissingRequiredException.
		Init ();
	}

	public DeltaReferencePosition (
		DeltaLatitude deltaLatitude_, 
		DeltaLongitude deltaLongitude_, 
		DeltaAltitude deltaAltitude_ 
	)
		: base()
	{
		// Stores the given objects without any range check; limits are applied only when the
		// members are encoded.
		this.deltaLatitude = deltaLatitude_;
		this.deltaLongitude = deltaLongitude_;
		this.deltaAltitude = deltaAltitude_;
	}

	public DeltaReferencePosition (
		long deltaLatitude_, 
		long deltaLongitude_, 
		long deltaAltitude_ 
	)
		: base()
	{
		// Wraps raw numbers without range checks, so a latitude of 200000 is accepted here and
		// only rejected when encoded.
		this.deltaLatitude = new DeltaLatitude (deltaLatitude_); 
		this.deltaLongitude = new DeltaLongitude (deltaLongitude_); 
		this.deltaAltitude = new DeltaAltitude (deltaAltitude_); 
	}

	public void Init () {
		deltaLatitude = null;
		deltaLongitude = null;
		deltaAltitude = null;
	}


	/// <summary>
	/// Must stay in step with the index switches in GetElementValue and GetElementName, which cover
	/// indices 0 to 2.
	/// </summary>
	public override int GetElementCount() {
		return 3;
	}

	public override object GetElementValue (int index) {
		switch (index) {
		case 0:	return deltaLatitude;
		case 1:	return deltaLongitude;
		case 2:	return deltaAltitude;
		}
		// Any index outside 0..2 yields null rather than an exception.
		return null;
	}

	public override String GetElementName (int index) {
		switch (index) {
		case 0:	return "deltaLatitude";
		case 1:	return "deltaLongitude";
		case 2:	return "deltaAltitude";
		}
		return null;
	}


	public override void Decode (Asn1PerDecodeBuffer buffer) {
		// Resets first, so a failure part way through leaves the later members null instead of
		// holding values from an earlier decode.
		Init ();

		// deltaLatitude --
		buffer.Context.EventDispatcher.StartElement ("deltaLatitude", -1);
		// Members are read in declaration order with no presence check, since all three are
		// required; the order must match Encode.
		deltaLatitude = new DeltaLatitude();
		deltaLatitude.Decode(buffer);
		buffer.Context.EventDispatcher.EndElement ("deltaLatitude", -1);

		// deltaLongitude --
		buffer.Context.EventDispatcher.StartElement ("deltaLongitude", -1);
		deltaLongitude = new DeltaLongitude();
		deltaLongitude.Decode(buffer);
		buffer.Context.EventDispatcher.EndElement ("deltaLongitude", -1);

		// deltaAltitude --
		buffer.Context.EventDispatcher.StartElement ("deltaAltitude", -1);
		deltaAltitude = new DeltaAltitude();
		deltaAltitude.Decode(buffer);
		buffer.Context.EventDispatcher.EndElement ("deltaAltitude", -1);
	}


	/// <exclude/>
	public override void Encode (Asn1PerEncodeBuffer buffer) {
		// deltaLatitude --
		if (deltaLatitude != null) {
			// A null member throws Asn1MissingRequiredException, but only after any earlier
			// members have already been written to the buffer.
			buffer.Context.EventDispatcher.StartElement ("deltaLatitude", -1);
			deltaLatitude.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement ("deltaLatitude", -1);
		}
		else
			throw new Asn1MissingRequiredException("deltaLatitude");

		// deltaLongitude --
		if (deltaLongitude != null) {
			buffer.Context.EventDispatcher.StartElement ("deltaLongitude", -1);
			deltaLongitude.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement ("deltaLongitude", -1);
		}
		else
			throw new Asn1MissingRequiredException("deltaLongitude");

		// deltaAltitude --
		if (deltaAltitude != null) {
			buffer.Context.EventDispatcher.StartElement ("deltaAltitude", -1);
			deltaAltitude.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement ("deltaAltitude", -1);
		}
		else
			throw new Asn1MissingRequiredException("deltaAltitude");
	}


	public void DecodeDocument (System.Xml.XmlReader reader) {
		// force XmlReader to read first token 
		reader.Read();
		if (!reader.IsStartElement())
			throw new Asn1Exception ("start tag expected");
		// decode
		Decode (reader, false);
	}

	public void Decode (System.Xml.XmlReader reader, bool asGroup) {
		Init ();
		// A self-closing outer element has no children, so the first required member is reported
		// missing.
		if (!asGroup && reader.IsEmptyElement) {
			throw new Asn1MissingRequiredException ("deltaLatitude");
		}
		else {
		String elemName = null;

			if (!asGroup) {
				// Steps past the outer start tag to the first child; in group mode the caller has
				// already placed the reader on it.
				reader.Read();
				reader.MoveToContent(); 
				if (reader.NodeType != System.Xml.XmlNodeType.Element &&
					reader.NodeType != System.Xml.XmlNodeType.EndElement)
					throw new System.Xml.XmlException ("tag expected");
			}

			// deltaLatitude --
			if (reader.NodeType == System.Xml.XmlNodeType.Element) {
				// Children must appear in exact order; a differently named element here raises
				// Asn1XmlUnexpElemExc instead of being skipped.
				elemName = reader.LocalName;
				if (elemName.Equals ("deltaLatitude")) {
					deltaLatitude = new DeltaLatitude();
					deltaLatitude.Decode (reader, false);
					// After the member has consumed its own element, MoveToContent skips
					// whitespace so the next check sees the following tag.
					reader.MoveToContent(); 
					if (reader.NodeType != System.Xml.XmlNodeType.Element &&
						reader.NodeType != System.Xml.XmlNodeType.EndElement)
						throw new System.Xml.XmlException ("tag expected");
				}
				else
					throw new Asn1XmlUnexpElemExc (elemName);
			}
			else
				throw new Asn1MissingRequiredException ("deltaLatitude");

			// deltaLongitude --
			if (reader.NodeType == System.Xml.XmlNodeType.Element) {
				elemName = reader.LocalName;
				if (elemName.Equals ("deltaLongitude")) {
					deltaLongitude = new DeltaLongitude();
					deltaLongitude.Decode (reader, false);
					reader.MoveToContent(); 
					if (reader.NodeType != System.Xml.XmlNodeType.Element &&
						reader.NodeType != System.Xml.XmlNodeType.EndElement)
						throw new System.Xml.XmlException ("tag expected");
				}
				else
					throw new Asn1XmlUnexpElemExc (elemName);
			}
			else
				throw new Asn1MissingRequiredException ("deltaLongitude");

			// deltaAltitude --
			if (reader.NodeType == System.Xml.XmlNodeType.Element) {
				elemName = reader.LocalName;
				if (elemName.Equals ("deltaAltitude")) {
					deltaAltitude = new DeltaAltitude();
					deltaAltitude.Decode (reader, false);
					reader.MoveToContent(); 
					if (reader.NodeType != System.Xml.XmlNodeType.Element &&
						reader.NodeType != System.Xml.XmlNodeType.EndElement)
						throw new System.Xml.XmlException ("tag expected");
				}
				else
					throw new Asn1XmlUnexpElemExc (elemName);
			}
			else
				throw new Asn1MissingRequiredException ("deltaAltitude");
			if (!asGroup) {
				// An element still open after the three members is an unknown extra; otherwise the
				// outer end tag is consumed.
				if (reader.NodeType == System.Xml.XmlNodeType.Element)
					throw new Asn1XmlUnexpElemExc (reader.LocalName);
				reader.Read();
			}
		}
	}


	/// <exclude/>
	public override void Encode (Asn1XerEncoder buffer, String elemName) {
		// Default tag name used when the caller passes none.
		if (elemName == null)
			elemName = "DeltaReferencePosition";
		buffer.EncodeStartElement(elemName);
		// IncrLevel and DecrLevel bracket the children so they are written one level below the
		// outer element.
		buffer.IncrLevel();
		buffer.Context.EventDispatcher.StartElement ("deltaLatitude", -1);
		// Each member checks its own range before writing, so an out-of-range value stops encoding
		// part way through the output.
		deltaLatitude.Encode(buffer, "deltaLatitude");
		buffer.Context.EventDispatcher.EndElement ("deltaLatitude", -1);
		buffer.Context.EventDispatcher.StartElement ("deltaLongitude", -1);
		deltaLongitude.Encode(buffer, "deltaLongitude");
		buffer.Context.EventDispatcher.EndElement ("deltaLongitude", -1);
		buffer.Context.EventDispatcher.StartElement ("deltaAltitude", -1);
		deltaAltitude.Encode(buffer, "deltaAltitude");
		buffer.Context.EventDispatcher.EndElement ("deltaAltitude", -1);
		buffer.DecrLevel();
		buffer.EncodeEndElement(elemName);
	}

}; // DeltaReferencePosition

} // End namespace
