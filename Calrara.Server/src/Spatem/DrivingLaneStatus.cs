/*
 * Holds a variable-length bit string of 1 to 14 bits and converts it to and from PER and XER.
 * Every constructor except the BitArray one sets trimZeroBits. PER calls hand the 1..14 size
 * bounds to the bit-string base, while the XER methods check the length themselves and apply
 * Set(0, false) to an empty string instead of rejecting it.
 */
namespace Spatem {

using System;
using Com.Garlabex.Asn1.Runtime;

// BIT STRING --
public class DrivingLaneStatus : Asn1BitString, Asn1XerDecodeMethod {

	/// <summary>
	/// Bit positions assigned in the static constructor: 1 for the outermost lane and 2 for the
	/// second lane from outside.
	/// </summary>
	public static readonly int outermostLaneClosed;
	public static readonly int secondLaneFromOutsideClosed;

	public String AsnTypeName {
		get { return "DrivingLaneStatus"; }
	}


	static DrivingLaneStatus () {
		// SIZE(1..14)
		outermostLaneClosed = 1;
		secondLaneFromOutsideClosed = 2;
		Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
	}

	public DrivingLaneStatus ()
		: base()
	{ 
		// Starts with a two-byte buffer of 16 bit positions; the indexer then clears position 14,
		// which is (2*8)-2.
		this.mValue = new byte[2];
		this[(2*8)-2] = false;
		this.trimZeroBits = true;
		Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
	}

	/// <summary>
	/// The bit count is the byte count times eight, so a 2-byte array gives 16 bits before any
	/// trimming.
	/// </summary>
	public DrivingLaneStatus (byte[] data)
		: this((data.Length << 3), data)
	{ }

	public DrivingLaneStatus (int numbits_, byte[] data)
		: base(numbits_, data)
	{
		this.trimZeroBits = true; // variable-length
		Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
	}

	public DrivingLaneStatus (bool[] bitValues)
		: base(bitValues)
	{
		this.trimZeroBits = true; // variable-length
		Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
	}

	public DrivingLaneStatus (String value_)
		: base(value_)
	{
		this.trimZeroBits = true; // variable-length
		Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
	}

	public DrivingLaneStatus (System.Collections.BitArray bitArray)
		: base(bitArray)
	{ 
		Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
	}


	/// <exclude/>
	public override void Decode (Asn1PerDecodeBuffer buffer) {
		// cons=1..14
		base.Decode (buffer, 1, 14);
	}


	/// <exclude/>
	public override void Encode (Asn1PerEncodeBuffer buffer) {
		// cons=1..14
		base.Encode (buffer, 1, 14);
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
		// After parsing, an empty result has Set(0, false) applied to meet the lower bound, while
		// more than 14 bits throws Asn1ConsVioException.
		DecodeXER (text, null);
		// cons=1..14
		if (Length < 1)
			Set (0, false);
		else if (Length > 14)
			throw new Asn1ConsVioException ("Length", Length);
	}


	/// <exclude/>
	public override void Encode (Asn1XerEncoder buffer, String elemName) {
		if (elemName == null)
			elemName = "DrivingLaneStatus";
		// cons=1..14
		if (Length < 1)
			Set (0, false);
		else if (Length > 14)
			throw new Asn1ConsVioException ("Length", Length);
		// Reached after the same size check as the XER decode, so 15 or more bits throw before
		// anything is written.
		base.Encode (buffer, elemName);
	}

}; // DrivingLaneStatus

} // End namespace
