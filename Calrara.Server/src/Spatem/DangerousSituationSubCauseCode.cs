namespace Spatem {

using System;
using Com.Garlabex.Asn1.Runtime;

// Integer --
public class DangerousSituationSubCauseCode : Asn1Integer, Asn1XerDecodeMethod {

	/// <summary> unavailable (0) </summary>
	public const int unavailable = 0;
	/// <summary> emergencyElectronicBrakeEngaged (1) </summary>
	public const int emergencyElectronicBrakeEngaged = 1;
	/// <summary> preCrashSystemEngaged (2) </summary>
	public const int preCrashSystemEngaged = 2;
	/// <summary> espEngaged (3) </summary>
	public const int espEngaged = 3;
	/// <summary> absEngaged (4) </summary>
	public const int absEngaged = 4;
	/// <summary> aebEngaged (5) </summary>
	public const int aebEngaged = 5;
	/// <summary> brakeWarningEngaged (6) </summary>
	public const int brakeWarningEngaged = 6;
	/// <summary> collisionRiskWarningEngaged (7) </summary>
	public const int collisionRiskWarningEngaged = 7;

	/// <summary>
	/// Name reported for this type; the class declares 0..255 as its range, wider than the named
	/// constants 0..7.
	/// </summary>
	public String AsnTypeName {
		get { return "DangerousSituationSubCauseCode"; }
	}


	static DangerousSituationSubCauseCode() {
		Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
	}


	public DangerousSituationSubCauseCode ()
		: base()
	{ }

	public DangerousSituationSubCauseCode (long value_)
		: base(value_)
	{ }


	/// <summary>
	/// Packed form uses the constrained range 0..255, so any value in it is accepted, not only the
	/// named codes above.
	/// </summary>
	public override void Decode (Asn1PerDecodeBuffer buffer) {
		// cons=0..255
		base.Decode (buffer, 0, 255);
	}

  	/// <exclude/>
	public override void Encode (Asn1PerEncodeBuffer buffer) {
		// cons=0..255
		base.Encode (buffer, 0, 255);
	}


	public void DecodeDocument (System.Xml.XmlReader reader) {
		// force XmlReader to read first token 
		reader.Read();
		if (!reader.IsStartElement())
			throw new Asn1Exception ("start tag expected");
		// decode
		Decode (reader, false);
	}

	/// <summary>
	/// The XML path reads the text then checks the range itself, since the text decode has no
	/// bounds; 256 throws a constraint violation.
	/// </summary>
	public void Decode (System.Xml.XmlReader reader, bool asGroup) {
		String text = reader.ReadElementContentAsString(); 
		DecodeXER (text, null);
		// cons=0..255
		if (mValue < 0 || mValue > 255)
			throw new Asn1ConsVioException ("mValue", mValue);
	}


	/// <exclude/>
	public override void Encode (Asn1XerEncoder buffer, String elemName) {
		// cons=0..255
		if (mValue < 0 || mValue > 255)
			throw new Asn1ConsVioException ("mValue", mValue);
		// The range is checked before writing so an out-of-range value never reaches the XML
		// output.
		base.Encode (buffer, elemName);
	}

}; // DangerousSituationSubCauseCode

} // End namespace
