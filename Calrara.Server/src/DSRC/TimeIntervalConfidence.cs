/*
 * Wraps an integer constrained to 0..15. The PER methods pass those bounds to the base integer
 * codec; the XML methods parse or write the value and throw Asn1ConsVioException when it lies
 * outside them.
 */
namespace DSRC {
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

public class TimeIntervalConfidence : Asn1Integer , Asn1XerDecodeMethod {
	public String AsnTypeName {
		get {
			return "TimeIntervalConfidence";
		}
	}

	static TimeIntervalConfidence() {
	     _SetKey2(_DSRCValues._rtkey);
	}

	public TimeIntervalConfidence () {}

	public TimeIntervalConfidence (long value_) : base(value_) {}

	public override void Decode(Asn1PerDecodeBuffer buffer) {
		Decode(buffer, 0L, 15L);
	}

	public override void Encode(Asn1PerEncodeBuffer buffer) {
		Encode(buffer, 0L, 15L);
	}

    public void DecodeDocument(XmlReader reader)
                     {            reader.Read();
        if (!reader.IsStartElement()) {
            throw new Asn1Exception("start tag expected");
        }
        Decode(reader, false);
    }

	/// <summary>
	/// Reads the whole element text and parses it with DecodeXER before checking the range, so
	/// content of 16 is already stored in mValue when the exception is thrown.
	/// </summary>
	public void Decode(XmlReader reader, bool asGroup)
					 {		String tempString = reader.ReadElementContentAsString();
		DecodeXER(tempString);
		if ((mValue < 0) || (mValue > 15) ) {
			throw new Asn1ConsVioException("mValue", mValue);
		}
	}

	public override void Encode(Asn1XerEncoder buffer, String elemName) {
		if ((mValue < 0) || (mValue > 15) ) {
			throw new Asn1ConsVioException("mValue", mValue);
		}	
		base.Encode(buffer, elemName);
	}
}
} //namespace DSRC
;
