/*
 * Wraps an integer that must lie from 0 to 255. For PER these bounds are passed to the base
 * integer codec. For XML the range is checked here, both after decoding and before encoding.
 */
namespace DSRC {
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

public class RequestID :
	Asn1Integer, Asn1XerDecodeMethod {

	  
	//  Statics

	public String AsnTypeName {
		get {
			return "RequestID";
		}
	}
	
	//  Static Constructor

	static RequestID ()
	{
		_SetKey2 (_DSRCValues._rtkey);
	}

	//  Constructors

	public RequestID () 
	{
	}

	public RequestID (long value_) : base (value_) 
	{
	}

	public override void Decode (Asn1PerDecodeBuffer buffer) 
	{
		base.Decode (buffer, (long)0, (long)255);
	}
    
	public override void Encode (Asn1PerEncodeBuffer buffer) 
	{
		base.Encode (buffer, (long)0, (long)255);
	}
    
	public void DecodeDocument (XmlReader reader) 
	{
		reader.Read ();
        	if (!reader.IsStartElement ()) {
		      throw new Asn1Exception ("start tag expected");
		}

		Decode (reader, false);
	}
  

	public void Decode (XmlReader reader, bool asGroup) 
	{
		// Reads the element's text and moves past its end tag. The value is checked only after
		// DecodeXER, so text such as 256 fails with Asn1ConsVioException.
		string s = reader.ReadElementContentAsString ();
    
		DecodeXER (s, (string)null);
    
		if (mValue < 0 || mValue > 255 ) {
			throw new Asn1ConsVioException ("mValue", mValue);
		}
	}

	public override void Encode (Asn1XerEncoder buffer, String elemName)  
	{
		// The check runs before any output, so an out-of-range value such as -1 writes nothing.
		if (mValue < 0 || mValue > 255 ) {
			throw new Asn1ConsVioException ("mValue", mValue);
		}

		base.Encode (buffer, elemName);
	}
} // RequestID
} // DSRC
