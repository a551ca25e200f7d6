/*
 * Holds a 16-bit set of parking-lane flags and codes it in PER and XER. Named positions run from 0
 * to 6. PER always uses a fixed 16-bit size. The XML decoder checks and adjusts the length after
 * DecodeXER has filled the value, and the encoder does the same before it delegates to the base
 * class.
 */
using System;
using System.Collections;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
public class LaneAttributes_Parking : Asn1BitString , Asn1XerDecodeMethod
	{

/// <summary>
/// Named positions 0 to 6 leave bits 7 through 15 without a constant.
/// </summary>
public  static readonly int parkingRevocableLane = 0;
public  static readonly int parallelParkingInUse = 1;
public  static readonly int headInParkingInUse = 2;
public  static readonly int doNotParkZone = 3;
public  static readonly int parkingForBusUse = 4;
public  static readonly int parkingForTaxiUse = 5;
public  static readonly int noPublicParkingUse = 6;
public string AsnTypeName
{
get {
		return "LaneAttributes-Parking";
}
}


static LaneAttributes_Parking()
{
	_SetKey2(_DSRCValues._rtkey);
}

public LaneAttributes_Parking () 
    : base()
{

		// Zero-filled storage for 16 bits, so no parking flag is set until the caller sets one.
		mValue = new byte [2];
		this[16] = false;
		trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}

public LaneAttributes_Parking (byte[] data)
    : this (data.Length * 8, data)
{
}
 
public LaneAttributes_Parking (int numbits_, byte[] data)
    : base (numbits_, data)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Parking (bool[] bitValues)
    : base (bitValues)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Parking (string value_)
    : base (value_)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Parking (BitArray bitArray)
    : base (bitArray)
{
	_SetKey2(_DSRCValues._rtkey);
}

public override void Decode(Asn1PerDecodeBuffer buffer)
{
	
	// Both bounds are 16, so the decoder expects exactly 16 bits from the buffer.
	base.Decode(buffer, 16L /*lb*/,16L /*ub*/);
}


public override void Encode (Asn1PerEncodeBuffer buffer)
{
	
	base.Encode(buffer, 16L /*lb*/,16L /*ub*/);
}



public  void DecodeDocument(XmlReader reader)
{
	reader.Read();
	if (!reader.IsStartElement())
	{
		throw new Asn1Exception("start tag expected");
	}
	Decode(reader, false);
}

public  void Decode(XmlReader reader, bool asGroup)
{
	
	String temp_string;
		
	temp_string = reader.ReadElementContentAsString ();
	this.DecodeXER (temp_string, null);
	// Example: text that yields 5 bits gets a false bit written at index 15, while 18 bits throws
	// Asn1ConsVioException.
	if (this.Length < 16) {
		this.Set(15, false);
	} else
	if (this.Length > 16) {
		throw new Asn1ConsVioException ("Length", this.Length);
	}
	
	
}

public override void Encode (Asn1XerEncoder buffer, String elemName)
{
	// A null name falls back to the ASN.1 type name, the same string AsnTypeName returns.
	if (elemName == null)
	    elemName = "LaneAttributes-Parking";
	    
	if (this.Length < 16) {
		this.Set(15, false);
	} else
	if (this.Length > 16) {
		throw new Asn1ConsVioException ("Length", this.Length);
	}
	
	base.Encode (buffer, elemName);
	
}

}
}
