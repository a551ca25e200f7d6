/*
 * Represents a 16-bit sidewalk flag set in which only positions 0 to 3 carry names. It encodes and
 * decodes through PER with a fixed size of 16 and through XER text. Decoding from XML needs
 * DecodeDocument to reach the root start tag first, and then Decode(XmlReader, bool) reads the
 * content. Both XML directions allow no value longer than 16 bits.
 */
using System;
using System.Collections;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
public class LaneAttributes_Sidewalk : Asn1BitString , Asn1XerDecodeMethod
	{

/// <summary>
/// Names cover positions 0 to 3 only. Bits 4 through 15 are unnamed.
/// </summary>
public  static readonly int sidewalk_RevocableLane = 0;
public  static readonly int bicyleUseAllowed = 1;
public  static readonly int isSidewalkFlyOverLane = 2;
public  static readonly int walkBikes = 3;
public string AsnTypeName
{
get {
		return "LaneAttributes-Sidewalk";
}
}


static LaneAttributes_Sidewalk()
{
	_SetKey2(_DSRCValues._rtkey);
}

public LaneAttributes_Sidewalk () 
    : base()
{

		mValue = new byte [2];
		this[16] = false;
		trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}

public LaneAttributes_Sidewalk (byte[] data)
    : this (data.Length * 8, data)
{
}
 
public LaneAttributes_Sidewalk (int numbits_, byte[] data)
    : base (numbits_, data)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Sidewalk (bool[] bitValues)
    : base (bitValues)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Sidewalk (string value_)
    : base (value_)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Sidewalk (BitArray bitArray)
    : base (bitArray)
{
	_SetKey2(_DSRCValues._rtkey);
}

public override void Decode(Asn1PerDecodeBuffer buffer)
{
	
	// Fixed size 16..16 matches the XML length rule below, so both encodings carry the same width.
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
	// An XER value under 16 bits gets bit 15 written as false, and one over 16 throws
	// Asn1ConsVioException naming Length.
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
	    elemName = "LaneAttributes-Sidewalk";
	    
	// The same length rule as decoding applies before writing, and a short value on this instance
	// is changed in place.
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
