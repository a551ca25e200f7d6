/*
 * Holds a fixed 16-bit set of barrier flags, with bit positions named by the static fields, and
 * converts it to and from PER and XER. The PER methods pass size bounds 16..16 to the base bit
 * string. The XML methods read or write the element text and hold the length at exactly 16 bits. A
 * shorter value gets a false bit written at index 15, and a longer one throws
 * Asn1ConsVioException.
 */
using System;
using System.Collections;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
public class LaneAttributes_Barrier : Asn1BitString , Asn1XerDecodeMethod
	{

/// <summary>
/// Bit positions count from 0. Positions 10 through 15 of the 16-bit value have no named constant.
/// </summary>
public  static readonly int median_RevocableLane = 0;
public  static readonly int median = 1;
public  static readonly int whiteLineHashing = 2;
public  static readonly int stripedLines = 3;
public  static readonly int doubleStripedLines = 4;
public  static readonly int trafficCones = 5;
public  static readonly int constructionBarrier = 6;
public  static readonly int trafficChannels = 7;
public  static readonly int lowCurbs = 8;
public  static readonly int highCurbs = 9;
public string AsnTypeName
{
get {
		return "LaneAttributes-Barrier";
}
}


static LaneAttributes_Barrier()
{
	_SetKey2(_DSRCValues._rtkey);
}

public LaneAttributes_Barrier () 
    : base()
{

		// Two zero-filled bytes hold the 16 bits, so a new instance starts with every flag false.
		mValue = new byte [2];
		this[16] = false;
		trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}

/// <summary>
/// The bit count is the byte count times 8, so two bytes give 16 bits and three give 24.
/// </summary>
public LaneAttributes_Barrier (byte[] data)
    : this (data.Length * 8, data)
{
}
 
public LaneAttributes_Barrier (int numbits_, byte[] data)
    : base (numbits_, data)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Barrier (bool[] bitValues)
    : base (bitValues)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Barrier (string value_)
    : base (value_)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Barrier (BitArray bitArray)
    : base (bitArray)
{
	_SetKey2(_DSRCValues._rtkey);
}

public override void Decode(Asn1PerDecodeBuffer buffer)
{
	
	// Equal lower and upper bounds of 16 fix the PER size at exactly 16 bits.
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
	// Example: XER text holding 3 bits gets a false bit written at index 15, while 17 bits throws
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
	if (elemName == null)
	    elemName = "LaneAttributes-Barrier";
	    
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
