/*
 * Wraps an integer constrained to 0..255. It encodes in PER with those bounds and in XER as
 * element text. The XML decoder checks the range after parsing, and the encoder checks it before
 * writing.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
public class LaneConnectionID : Asn1Integer , Asn1XerDecodeMethod
	{
public string AsnTypeName
{
get {
		return "LaneConnectionID";
}
}


static LaneConnectionID()
{
	_SetKey2(_DSRCValues._rtkey);
}

public LaneConnectionID () 
    : base()
{

}

public LaneConnectionID (long value_)
    : base (value_)
{
}


public override void Decode(Asn1PerDecodeBuffer buffer)
{
	// Bounds 0..255 give the constrained PER integer form.
	base.Decode (buffer, 0L /*lb*/,255L /*ub*/);
	
}


public override void Encode (Asn1PerEncodeBuffer buffer)
{
	
	base.Encode(buffer, 0L /*lb*/,255L /*ub*/);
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
	// Example: 255 passes, while 256 or -1 throws Asn1ConsVioException naming mValue. The check
	// runs after DecodeXER, so the value is already stored when it throws.
	if ((this.mValue < 0L) || (this.mValue > 255L))
		throw new Asn1ConsVioException ("mValue", this.mValue);
}

public override void Encode (Asn1XerEncoder buffer, String elemName)
{
	// The range is checked again before writing, because the value can be set out of range through
	// the long constructor.
	if ((this.mValue < 0L) || (this.mValue > 255L))
		throw new Asn1ConsVioException ("mValue", this.mValue);
	base.Encode (buffer, elemName);
}

}
}
