/*
 * Models a 16-bit crosswalk flag set with nine named positions, 0 through 8. It is coded in PER
 * with a fixed 16-bit size and in XER as element text. Constructors start from zeroed defaults,
 * bytes, a bit count with bytes, a bool array, a string or a BitArray, and each reaches a call to
 * _SetKey2 with the shared _DSRCValues key, as the static constructor does. The XML decoder and
 * encoder hold the length at 16 by extending short values and throwing on long ones.
 */
using System;
using System.Collections;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
public class LaneAttributes_Crosswalk : Asn1BitString , Asn1XerDecodeMethod
	{

/// <summary>
/// Positions 9 through 15 have no name here.
/// </summary>
public  static readonly int crosswalkRevocableLane = 0;
public  static readonly int bicyleUseAllowed = 1;
public  static readonly int isXwalkFlyOverLane = 2;
public  static readonly int fixedCycleTime = 3;
public  static readonly int biDirectionalCycleTimes = 4;
public  static readonly int hasPushToWalkButton = 5;
public  static readonly int audioSupport = 6;
public  static readonly int rfSignalRequestPresent = 7;
public  static readonly int unsignalizedSegmentsPresent = 8;
public string AsnTypeName
{
get {
		return "LaneAttributes-Crosswalk";
}
}


static LaneAttributes_Crosswalk()
{
	_SetKey2(_DSRCValues._rtkey);
}

public LaneAttributes_Crosswalk () 
    : base()
{

		mValue = new byte [2];
		this[16] = false;
		trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}

public LaneAttributes_Crosswalk (byte[] data)
    : this (data.Length * 8, data)
{
}
 
public LaneAttributes_Crosswalk (int numbits_, byte[] data)
    : base (numbits_, data)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Crosswalk (bool[] bitValues)
    : base (bitValues)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Crosswalk (string value_)
    : base (value_)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Crosswalk (BitArray bitArray)
    : base (bitArray)
{
	_SetKey2(_DSRCValues._rtkey);
}

public override void Decode(Asn1PerDecodeBuffer buffer)
{
	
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
		// Thrown when there is no start tag to decode, for example on an empty document, where
		// Read finds no node.
		throw new Asn1Exception("start tag expected");
	}
	Decode(reader, false);
}

public  void Decode(XmlReader reader, bool asGroup)
{
	
	String temp_string;
		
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
	    elemName = "LaneAttributes-Crosswalk";
	    
	// A 20-bit value throws here, before base.Encode writes anything to the buffer.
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
