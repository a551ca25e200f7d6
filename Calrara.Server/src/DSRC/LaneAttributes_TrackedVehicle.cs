/*
 * Represents a 16-bit flag set for tracked-vehicle lanes, with five positions named with the spec_
 * prefix. It is coded in PER as exactly 16 bits and in XER as element text whose length is checked
 * after reading and before writing. A value shorter than 16 bits gets a false bit at index 15, and
 * a longer one raises Asn1ConsVioException.
 */
using System;
using System.Collections;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
public class LaneAttributes_TrackedVehicle : Asn1BitString , Asn1XerDecodeMethod
	{

/// <summary>
/// Positions 0 to 4 are named. Bits 5 through 15 have none.
/// </summary>
public  static readonly int spec_RevocableLane = 0;
public  static readonly int spec_commuterRailRoadTrack = 1;
public  static readonly int spec_lightRailRoadTrack = 2;
public  static readonly int spec_heavyRailRoadTrack = 3;
public  static readonly int spec_otherRailType = 4;
public string AsnTypeName
{
get {
		return "LaneAttributes-TrackedVehicle";
}
}


static LaneAttributes_TrackedVehicle()
{
	_SetKey2(_DSRCValues._rtkey);
}

public LaneAttributes_TrackedVehicle () 
    : base()
{

		// A new value holds 16 cleared bits in two zeroed bytes.
		mValue = new byte [2];
		this[16] = false;
		trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}

public LaneAttributes_TrackedVehicle (byte[] data)
    : this (data.Length * 8, data)
{
}
 
public LaneAttributes_TrackedVehicle (int numbits_, byte[] data)
    : base (numbits_, data)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_TrackedVehicle (bool[] bitValues)
    : base (bitValues)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_TrackedVehicle (string value_)
    : base (value_)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_TrackedVehicle (BitArray bitArray)
    : base (bitArray)
{
	_SetKey2(_DSRCValues._rtkey);
}

public override void Decode(Asn1PerDecodeBuffer buffer)
{
	
	// The bounds 16..16 make the PER form a fixed 16-bit string.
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
		
	// Reads the text of the current element. The reader must already be on that element's start
	// tag, as DecodeDocument arranges.
	temp_string = reader.ReadElementContentAsString ();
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
	    elemName = "LaneAttributes-TrackedVehicle";
	    
	// Example: an 11-bit value gets bit 15 written as false here before encoding, while a 16-bit
	// value passes through unchanged.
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
