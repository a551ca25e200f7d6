/*
 * Holds a latitude difference as an integer limited to -131071..131072, where 131072 is the
 * unavailable code and ±10 marks one microdegree as the constants state, and converts it to and
 * from PER and XER. The PER methods pass the range to the integer base, while the XER methods
 * check it explicitly after parsing or before writing.
 */
namespace Spatem {

using System;
using Com.Garlabex.Asn1.Runtime;

// Integer --
public class DeltaLatitude : Asn1Integer, Asn1XerDecodeMethod {

	/// <summary> oneMicrodegreeSouth (-10) </summary>
	public const int oneMicrodegreeSouth = -10;
	/// <summary> oneMicrodegreeNorth (10) </summary>
	public const int oneMicrodegreeNorth = 10;
	/// <summary> unavailable (131072) </summary>
	public const int unavailable = 131072;

	public String AsnTypeName {
		get { return "DeltaLatitude"; }
	}


	static DeltaLatitude() {
		Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
	}


	public DeltaLatitude ()
		: base()
	{ }

	public DeltaLatitude (long value_)
		: base(value_)
	{ }


	public override void Decode (Asn1PerDecodeBuffer buffer) {
		// cons=-131071..131072
		base.Decode (buffer, -131071, 131072);
	}

  	/// <exclude/>
	public override void Encode (Asn1PerEncodeBuffer buffer) {
		// cons=-131071..131072
		base.Encode (buffer, -131071, 131072);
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
		// Parsing happens before the range check, so a value such as 131073 already sits in mValue
		// when the constraint exception is raised.
		DecodeXER (text, null);
		// cons=-131071..131072
		if (mValue < -131071 || mValue > 131072)
			throw new Asn1ConsVioException ("mValue", mValue);
	}


	/// <exclude/>
	public override void Encode (Asn1XerEncoder buffer, String elemName) {
		// cons=-131071..131072
		if (mValue < -131071 || mValue > 131072)
			throw new Asn1ConsVioException ("mValue", mValue);
		// Reached only for values within -131071..131072; anything else throws before output.
		base.Encode (buffer, elemName);
	}

}; // DeltaLatitude

} // End namespace
