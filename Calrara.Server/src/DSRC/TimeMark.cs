/*
 * Wraps an integer constrained to 0..36001. The PER methods pass those bounds to the base integer
 * codec; the XML methods parse or write the value and throw Asn1ConsVioException outside them.
 */
namespace DSRC {
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

public class TimeMark : Asn1Integer , Asn1XerDecodeMethod {
	public String AsnTypeName {
		get {
			return "TimeMark";
		}
	}

	static TimeMark() {
	     _SetKey2(_DSRCValues._rtkey);
	}

	public TimeMark () {}

	public TimeMark (long value_) : base(value_) {}

	public override void Decode(Asn1PerDecodeBuffer buffer) {
		Decode(buffer, 0L, 36001L);
	}

	public override void Encode(Asn1PerEncodeBuffer buffer) {
        Encode(buffer, 0L, 36001L);
	}

    public void DecodeDocument(XmlReader reader)
                     {            reader.Read();
        if (!reader.IsStartElement()) {
            throw new Asn1Exception("start tag expected");
        }
        Decode(reader, false);
    }

	public void Decode(XmlReader reader, bool asGroup)
					 {		String tempString = reader.ReadElementContentAsString();
		DecodeXER(tempString);
		if ((mValue < 0) || (mValue > 36001) ) {
			throw new Asn1ConsVioException("mValue", mValue);
		}
	}

	/// <summary>
	/// The range is checked before anything is written, so -1 or 36002 throws without emitting an
	/// element.
	/// </summary>
	public override void Encode(Asn1XerEncoder buffer, String elemName) {
		if ((mValue < 0) || (mValue > 36001) ) {
			throw new Asn1ConsVioException("mValue", mValue);
		}	
		base.Encode(buffer, elemName);
	}
}
} //namespace DSRC
;
