/*
 * Wraps one integer limited to 0..527040, with PER and XER encode and decode. PER passes the
 * bounds to the base integer codec, and XER checks the range explicitly in both directions.
 */
namespace DSRC
{
   using System;
   using System.Xml;
   using Com.Garlabex.Asn1.Runtime;

public class MinuteOfTheYear : Asn1Integer, Asn1XerDecodeMethod
{
    public string AsnTypeName
    {
        get { return ("MinuteOfTheYear"); }
    }

    static MinuteOfTheYear()
    {
        Asn1Type._SetKey2(_DSRCValues._rtkey);
    }

    public MinuteOfTheYear()
    {
    }

    public MinuteOfTheYear(long value_)
        : base (value_)
    {
    }

    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
        // The same bounds are passed in Encode, so PER encode and decode agree on the range.
        base.Decode(buffer, 0, 527040);
    }

    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
        base.Encode(buffer, 0, 527040);
    }

    public void DecodeDocument(XmlReader reader)
    {
        reader.Read();
        /* check for start tag */
        if (!reader.IsStartElement()) {
            throw new Asn1Exception("start tag expected");
        }
        Decode(reader, false);
    }

    public void Decode(XmlReader reader, bool asGroup)
    {
        // Reads and consumes the element text, parses it, then checks the range; "-1" or "527041"
        // throws Asn1ConsVioException.
        String _s = reader.ReadElementContentAsString();
        this.DecodeXER(_s, null);
        if (mValue < 0 || mValue > 527040)
        {
            throw new Asn1ConsVioException("mValue", mValue);
        }
    }

    public override void Encode(Asn1XerEncoder buffer, String elemName)
    {
        // The check runs before the base encoder, so an out-of-range value writes no element.
        if (mValue < 0 || mValue > 527040)
        {
            throw new Asn1ConsVioException("mValue", mValue);
        }
        base.Encode(buffer, elemName);
    }
}

}
