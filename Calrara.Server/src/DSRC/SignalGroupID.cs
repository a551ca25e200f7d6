/*
 * Integer limited to 0 to 255. It is coded in PER with those bounds and in XML as element text,
 * and the range is checked after XML decoding and before XML encoding.
 */
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
  public class SignalGroupID : Asn1Integer, Asn1XerDecodeMethod
  {
    public string AsnTypeName
    {
      get { return "SignalGroupID"; }
    }

    static SignalGroupID ()
    {
      Asn1Type._SetKey2 (_DSRCValues._rtkey);
    }

    public SignalGroupID ()
    {
    }

    public SignalGroupID (long value_) : base (value_)
    {
    }

    public override void Decode (Asn1PerDecodeBuffer buffer)
    {
      // Passing the bounds makes the base class code a constrained integer over 256 values, which
      // fits in eight bits.
      base.Decode (buffer, 0, 255);
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)
    {
      base.Encode (buffer, 0, 255);
    }

    public void DecodeDocument (XmlReader reader)
    {
      reader.Read ();
      if (!reader.IsStartElement ())
      {
        throw new Asn1Exception ("start tag expected");
      }
      Decode (reader, false);
    }

    public void Decode (XmlReader reader, bool asGroup)
    {
      // Reads the element's text and moves past its end tag; for example, text 300 parses and then
      // fails the range check below.
      string s = reader.ReadElementContentAsString ();
      DecodeXER (s, null);
      if (mValue < 0 || mValue > 255)
        throw new Asn1ConsVioException ("mValue", mValue);
    }

    public override void Encode (Asn1XerEncoder buffer, string elemName)
    {
      // The range is checked before anything is written, so an out-of-range value leaves the
      // encoder untouched.
      if (mValue < 0 || mValue > 255)
        throw new Asn1ConsVioException ("mValue", mValue);
      base.Encode (buffer, elemName);
    }
  }
}
