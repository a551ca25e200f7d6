/*
 * Holds a signed altitude difference as an integer limited to -12700..12800, the top value being
 * the unavailable code, and converts it to and from PER and XER. PER calls hand both bounds to the
 * integer base, while the XER methods parse or write element text and check the same range
 * themselves.
 */
namespace Spatem {

using System;
using Com.Garlabex.Asn1.Runtime;

// Integer --
public class DeltaAltitude : Asn1Integer, Asn1XerDecodeMethod {

	/// <summary> oneCentimeterDown (-1) </summary>
	public const int oneCentimeterDown = -1;
	/// <summary> oneCentimeterUp (1) </summary>
	public const int oneCentimeterUp = 1;
	/// <summary> unavailable (12800) </summary>
	public const int unavailable = 12800;

	public String AsnTypeName {
		get { return "DeltaAltitude"; }
	}


	static DeltaAltitude() {
		Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
	}


	public DeltaAltitude ()
		: base()
	{ }

	public DeltaAltitude (long value_)
		: base(value_)
	{ }


	/// <summary>
	/// Both bounds go to the base PER routine, so the range here must stay equal to the one checked
	/// in the XER methods below.
	/// </summary>
	public override void Decode (Asn1PerDecodeBuffer buffer) {
		// cons=-12700..12800
		base.Decode (buffer, -12700, 12800);
	}

  	/// <exclude/>
	public override void Encode (Asn1PerEncodeBuffer buffer) {
		// cons=-12700..12800
		base.Encode (buffer, -12700, 12800);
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
		String text = reader.ReadElementContentAsString(); 
		// The text is parsed into mValue before the range check, so an out-of-range number such as
		// 12801 is already stored when the exception is thrown.
		DecodeXER (text, null);
		// cons=-12700..12800
		if (mValue < -12700 || mValue > 12800)
			throw new Asn1ConsVioException ("mValue", mValue);
	}


	/// <exclude/>
	public override void Encode (Asn1XerEncoder buffer, String elemName) {
		// cons=-12700..12800
		if (mValue < -12700 || mValue > 12800)
			throw new Asn1ConsVioException ("mValue", mValue);
		// Reached only when mValue lies within -12700..12800; a value such as -12701 throws before
		// any XML is written.
		base.Encode (buffer, elemName);
	}

}; // DeltaAltitude

} // End namespace
