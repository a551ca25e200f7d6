/*
 * Holds a 16-bit set of bike-lane flags, seven of them named by position, and moves it through PER
 * and XER. The 16-bit size rule applies on each path. PER gets bounds 16..16 from Decode and
 * Encode, and the XML methods check Length after decoding and before encoding. DecodeDocument
 * reads a whole XML document, while Decode(XmlReader, bool) expects the reader to be on the
 * element already.
 */
using System;
using System.Collections;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
public class LaneAttributes_Bike : Asn1BitString , Asn1XerDecodeMethod
	{

public  static readonly int bikeRevocableLane = 0;
public  static readonly int pedestrianUseAllowed = 1;
public  static readonly int isBikeFlyOverLane = 2;
public  static readonly int fixedCycleTime = 3;
public  static readonly int biDirectionalCycleTimes = 4;
public  static readonly int isolatedByBarrier = 5;
public  static readonly int unsignalizedSegmentsPresent = 6;
/// <summary>
/// Returns the same string that Encode(Asn1XerEncoder, String) uses as the element name when none
/// is given.
/// </summary>
public string AsnTypeName
{
get {
		return "LaneAttributes-Bike";
}
}


static LaneAttributes_Bike()
{
	_SetKey2(_DSRCValues._rtkey);
}

public LaneAttributes_Bike () 
    : base()
{

		mValue = new byte [2];
		this[16] = false;
		trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}

public LaneAttributes_Bike (byte[] data)
    : this (data.Length * 8, data)
{
}
 
public LaneAttributes_Bike (int numbits_, byte[] data)
    : base (numbits_, data)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Bike (bool[] bitValues)
    : base (bitValues)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Bike (string value_)
    : base (value_)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Bike (BitArray bitArray)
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
	// IsStartElement moves to the next content node before testing, so leading whitespace or an
	// XML declaration is skipped.
	if (!reader.IsStartElement())
	{
		throw new Asn1Exception("start tag expected");
	}
	Decode(reader, false);
}

public  void Decode(XmlReader reader, bool asGroup)
{
	
	String temp_string;
		
	// Reads the element's full text content and moves the reader past its end tag.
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
	    elemName = "LaneAttributes-Bike";
	    
	// Encoding can change this instance: a value under 16 bits has bit 15 written as false before
	// it is written out.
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
