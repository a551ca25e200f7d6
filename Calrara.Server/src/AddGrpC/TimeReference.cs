using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace AddGrpC {
 /// <summary>
 /// Integer limited to 0..65535, with oneMilliSec defined as one unit.
 /// </summary>
 public class TimeReference:Asn1Integer ,Asn1XerDecodeMethod {

	static TimeReference() {
		Asn1Type._SetKey2(_AddGrpCValues._rtkey);
	}

	public TimeReference () {
	}

	public TimeReference (long value_) : base (value_) {
	}

	public const int oneMilliSec = 1;

	public String AsnTypeName {
		get {
			return "TimeReference"; 
   		}
	}

	/*
		Decode function
	*/
	public override void Decode (Asn1PerDecodeBuffer buffer) {
		// The fixed range gives a 16-bit constrained encoding. A value outside it fails in the
		// runtime.
		base.Decode(buffer, 0, 65535);
	}

	/*
		Encode function
	*/
	public override void Encode (Asn1PerEncodeBuffer buffer) {
		base.Encode(buffer, 0, 65535);
	}

	// decode routine using XML Encoding Rules
	public void DecodeDocument (XmlReader reader) {
		reader.Read();
		if (!reader.IsStartElement()) {
			throw new Asn1Exception("start tag expected");
		}
		this.Decode(reader, false);
	}

	// decode routine using XML Encoding Rules
	public void Decode(XmlReader reader, bool asGroup) {
		string content = reader.ReadElementContentAsString();
		base.DecodeXER(content, null);
		// XML input is range-checked here, because the base text decode does not apply the bounds.
		if (((mValue < 0) || (mValue > 65535))) {
			throw new Asn1ConsVioException("mValue", mValue);
		}

	} // end of Decode()

	// encode Routine, XML Encoding Rules
	public override void Encode (Asn1XerEncoder buffer, String elemName) {
		// Checked before anything is written, so an out-of-range value leaves no partial element.
		if (((mValue < 0) || (mValue > 65535))) {
			throw new Asn1ConsVioException("mValue", mValue);
		}
		base.Encode(buffer, elemName);
	} // end of Encode()
} // end of Class TimeReference



} // end of namespace AddGrpC
