/*
 * Wraps one ASN.1 INTEGER restricted to 0 through 65535 and reads or writes it as PER bits or XML
 * text. The Asn1Integer base class does the numeric work, and this type only adds the range.
 */
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace DSRC {
using Asn1Integer = Com.Garlabex.Asn1.Runtime.Asn1Integer;
using Asn1MessageBufferBase = Com.Garlabex.Asn1.Runtime.Asn1MessageBufferBase;
using Asn1PerDecodeBuffer = Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer;
using Asn1PerEncodeBuffer = Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer;
using Asn1Type = Com.Garlabex.Asn1.Runtime.Asn1Type;
using Asn1XerDecodeMethod = Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod;

public class IntersectionID : Com.Garlabex.Asn1.Runtime.Asn1Integer, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
{
public string AsnTypeName {

get {return "IntersectionID";}
}
static IntersectionID() {_SetKey2 (_DSRCValues._rtkey);}

public IntersectionID() : base()
{
}

public IntersectionID(long value_) : base(value_)
{
}

public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
{
  // With bounds given, the value is a constrained whole number. A range of 65536 values takes 16
  // bits, so 300 is sent as a 16-bit 300.
  base.Decode(buffer, 0, 65535);
}

public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
{
  base.Encode(buffer, 0, 65535);
}

public void DecodeDocument(System.Xml.XmlReader reader)
{
  reader.Read();
  if (!reader.IsStartElement())
  {
    throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
  }
  this.Decode(reader, false);
}

public void Decode(System.Xml.XmlReader reader, bool asGroup)
{
  // Reads the element's text and moves past its end tag, so asGroup plays no part here.
  string elemStr = reader.ReadElementContentAsString();
  DecodeXER (elemStr, null);
  // The check runs after DecodeXER has stored the value, so text like 70000 ends up in mValue and
  // then throws Asn1ConsVioException.
  if ((mValue < 0) || (mValue > 65535))
  {
    throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", mValue);
  }
}

public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName)
{
  // Checks before calling the base encoder, so an out-of-range value writes nothing.
  if ((mValue < 0) || (mValue > 65535))
  {
    throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", mValue);
  }
  base.Encode (buffer, elemName);
}

}

} //end namespace DSRC
