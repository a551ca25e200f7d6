/*
 * Holds an 8-bit set of vehicle-lane flags, all eight positions named, with an extensible PER
 * form. Before the bits, PER writes one extension bit. False means a fixed 8-bit string follows,
 * and true means the base class's unconstrained form follows. The XML paths allow at most 8 bits,
 * so the extended PER form only comes from values built at other lengths through the constructors.
 */
using System;
using System.Collections;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
public class LaneAttributes_Vehicle : Asn1BitString , Asn1XerDecodeMethod
	{

public  static readonly int isVehicleRevocableLane = 0;
public  static readonly int isVehicleFlyOverLane = 1;
public  static readonly int hovLaneUseOnly = 2;
public  static readonly int restrictedToBusUse = 3;
public  static readonly int restrictedToTaxiUse = 4;
public  static readonly int restrictedFromPublicUse = 5;
public  static readonly int hasIRbeaconCoverage = 6;
public  static readonly int permissionOnRequest = 7;
public string AsnTypeName
{
get {
		return "LaneAttributes-Vehicle";
}
}


static LaneAttributes_Vehicle()
{
	_SetKey2(_DSRCValues._rtkey);
}

public LaneAttributes_Vehicle () 
    : base()
{

		// One zeroed byte holds the 8 bits, so every flag starts false.
		mValue = new byte [1];
		this[8] = false;
		trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}

public LaneAttributes_Vehicle (byte[] data)
    : this (data.Length * 8, data)
{
}
 
public LaneAttributes_Vehicle (int numbits_, byte[] data)
    : base (numbits_, data)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Vehicle (bool[] bitValues)
    : base (bitValues)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Vehicle (string value_)
    : base (value_)
{
	trimZeroBits = true;
	_SetKey2(_DSRCValues._rtkey);
}
public LaneAttributes_Vehicle (BitArray bitArray)
    : base (bitArray)
{
	_SetKey2(_DSRCValues._rtkey);
}

public override void Decode(Asn1PerDecodeBuffer buffer)
{
	bool extBit;
	// The extension bit must be read first, since it selects which layout the remaining bits use.
	extBit = buffer.DecodeBit("extbit");
	if (!extBit)
		base.Decode(buffer, 8L  /*lb*/,8L /*ub*/);
	else
		base.Decode(buffer);
}

public override void Encode (Asn1PerEncodeBuffer buffer)
{
	bool extBit;
	
	// Example: a value built from two bytes has 16 bits, so extBit is true and base.Encode(buffer)
	// writes it unconstrained. An 8-bit value writes bit 0 and then exactly 8 bits.
	if (this.numbits == 8)
		extBit = false;
	else
		extBit = true;
		
	buffer.EncodeBit(extBit, "extbit");
	if (extBit)
		base.Encode(buffer);
	else
		base.Encode(buffer, 8L /*lb*/,8L /*ub*/);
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
	// The XER limit is 8, not 16. A 3-bit value gets a false bit written at index 7, and a 9-bit
	// one throws.
	if (this.Length < 8) {
		this.Set(7, false);
	} else
	if (this.Length > 8) {
		throw new Asn1ConsVioException ("Length", this.Length);
	}
	
	
}

public override void Encode (Asn1XerEncoder buffer, String elemName)
{
	if (elemName == null)
	    elemName = "LaneAttributes-Vehicle";
	    
	if (this.Length < 8) {
		this.Set(7, false);
	} else
	if (this.Length > 8) {
		throw new Asn1ConsVioException ("Length", this.Length);
	}
	
	base.Encode (buffer, elemName);
	
}

}
}
