/*
 * Models an eight-bit ASN.1 BIT STRING whose first six positions have named indexes, and converts
 * it to and from PER and XER. The PER paths pass fixed bounds of eight bits to the base type. The
 * XER paths pad a shorter value to eight bits and reject a longer one.
 */
#pragma warning disable 675
namespace DSRC{

using System;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

public class TransitVehicleStatus : Asn1BitString, Asn1XerDecodeMethod
{

	public string AsnTypeName {get {return "TransitVehicleStatus";}}


	public static readonly int loading;
	public static readonly int anADAuse;
	public static readonly int aBikeLoad;
	public static readonly int doorOpen;
	public static readonly int charging;
	public static readonly int atStopLine;

	/// <summary>
	/// Indexes 0 through 5 are bit positions within the string; bits 6 and 7 have no name here.
	/// </summary>
	static TransitVehicleStatus() 
	{ 
		loading = 0;
		anADAuse = 1;
		aBikeLoad = 2;
		doorOpen = 3;
		charging = 4;
		atStopLine = 5;

		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}

	public TransitVehicleStatus() {
		mValue = new byte[1];    // Create value array
		this[8] = false;    // Remove extra added bit
		
		trimZeroBits = true;
		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}

	/// <summary>
	/// Every byte of data counts as significant, so a 1-byte array gives an 8-bit string.
	/// </summary>
	public TransitVehicleStatus(byte[] data) : this (data.Length * 8, data) {
	}
	
	public TransitVehicleStatus(int numbits_, byte[] data) : base(numbits_, data) { 
		trimZeroBits = true;
		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}

	public TransitVehicleStatus(bool[] bitValues) : base (bitValues) { 
		trimZeroBits = true;
		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}
	
	public TransitVehicleStatus(string value_) : base(value_) {
		trimZeroBits = true;
		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}

	public TransitVehicleStatus(System.Collections.BitArray bitArray) : base(bitArray) {
		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}

	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		// Both size bounds are 8, so the PER form always carries exactly eight bits, as PER does
		// for a fixed-size string.
		base.Decode(buffer, 8, 8);
	}

	public override void Encode(Asn1PerEncodeBuffer buffer) 
	{
		base.Encode(buffer, 8, 8);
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
		// The whole element text goes to the base XER parser, so Length becomes however many bits
		// the text held.
		string buflet = reader.ReadElementContentAsString();
		base.DecodeXER(buflet, null);
		if ( this.Length < 8  )
		{
			// Writing false at index 7 brings a short value, for example four bits, up to the
			// eight-bit size without changing any set bit.
			Set(7, false);
			return;
		}
		if ( this.Length > 8 )
		{
			throw new Asn1ConsVioException("Length", this.Length);
		}
	}

	public override void Encode(
		Asn1XerEncoder buffer,
		String elemName)
	{
		if (elemName == null) {
			elemName = "TransitVehicleStatus";
		}
		// This is the same size rule as XER decoding: pad up to eight bits and reject more than
		// eight, before the base writes the element.
		if ( this.Length < 8  )
		{
			Set(7, false);
		}
		else if ( this.Length > 8 )
		{
			throw new Asn1ConsVioException("Length", this.Length);
		}
		base.Encode(buffer, elemName);
	}
}


}
#pragma warning restore 675
