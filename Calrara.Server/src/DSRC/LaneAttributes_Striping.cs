/*
 * Holds a 16-bit set of striping flags with six named positions and codes it in PER and XER. Every
 * XML path forces the length to 16, and PER always passes bounds 16..16 to the base. Decoding a
 * whole document goes through DecodeDocument, which positions the reader and then delegates to
 * Decode(XmlReader, bool).
 */
using System;
using System.Collections;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
public class LaneAttributes_Striping : Asn1BitString , Asn1XerDecodeMethod
	{

/// <summary>
/// Positions 0 through 5 are named. Bits 6 through 15 have no constant.
/// </summary>
public  static readonly int stripeToConnectingLanesRevocableLane = 0;
public  static readonly int stripeDrawOnLeft = 1;
public  static readonly int stripeDrawOnRight = 2;
public  static readonly int stripeToConnectingLanesLeft = 3;
public  static readonly int stripeToConnectingLanesRight = 4;
public  static readonly int stripeToConnectingLanesAhead = 5;
public string AsnTypeName
{
get {
		return "LaneAttributes-Striping";
}
}


static LaneAttributes_Striping()
{
	_SetKey2(_DSRCValues._rtkey);
}

public LaneAttributes_Striping () 
    : base()
{

		// Two zeroed bytes give 16 cleared bits as the starting value.
		mValue = new byte [2];
		this[16] = false;
		trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}

public LaneAttributes_Striping (byte[] data)
    : this (data.Length * 8, data)
{
}
 
public LaneAttributes_Striping (int numbits_, byte[] data)
    : base (numbits_, data)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Striping (bool[] bitValues)
    : base (bitValues)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Striping (string value_)
    : base (value_)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Striping (BitArray bitArray)
    : base (bitArray)
{
	_SetKey2(_DSRCValues._rtkey);
}

public override void Decode(Asn1PerDecodeBuffer buffer)
{
	
	// Lower and upper size bounds of 16 fix the PER length.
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
	// DecodeXER fills the bits from the text. The length check follows, because the text may hold
	// fewer or more than 16 bits.
	this.DecodeXER (temp_string, null);
	if (this.Length < 16) {
		this.Set(15, false);
	} else
	if (this.Length > 16) {
		throw new Asn1ConsVioException ("Length", this.Length);
	}
	
	
}

public override void Encode (Asn1XerEncoder buffer, String elemName)
{
	if (elemName == null)
	    elemName = "LaneAttributes-Striping";
	    
	// Before writing, a short value gets bit 15 written as false and a long one throws, so a
	// 17-bit value never reaches base.Encode.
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
