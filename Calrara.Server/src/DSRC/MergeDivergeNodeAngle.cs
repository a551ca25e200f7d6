/*
 * Wraps one integer limited to -180..180, with PER and XER encode and decode. PER passes the
 * bounds to the base integer codec, and XER checks the range explicitly on both decode and encode.
 */
namespace DSRC
{
   using System;
   using System.Xml;
   using Com.Garlabex.Asn1.Runtime;

public class MergeDivergeNodeAngle : Asn1Integer, Asn1XerDecodeMethod
{
    public string AsnTypeName
    {
        get { return ("MergeDivergeNodeAngle"); }
    }

    static MergeDivergeNodeAngle()
    {
        Asn1Type._SetKey2(_DSRCValues._rtkey);
    }

    public MergeDivergeNodeAngle()
    {
    }

    public MergeDivergeNodeAngle(long value_)
        : base (value_)
    {
    }

    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
        // The same -180 and 180 bounds are passed in Encode, so both directions use the same value
        // range.
        base.Decode(buffer, -180, 180);
    }

    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
        base.Encode(buffer, -180, 180);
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
        // Reads the element's text and consumes the element, parses it with DecodeXER, and only
        // then checks the range; the text "181" parses but throws Asn1ConsVioException.
        String _s = reader.ReadElementContentAsString();
        this.DecodeXER(_s, null);
        if (mValue < -180 || mValue > 180)
        {
            throw new Asn1ConsVioException("mValue", mValue);
        }
    }

    public override void Encode(Asn1XerEncoder buffer, String elemName)
    {
        if (mValue < -180 || mValue > 180)
        {
            throw new Asn1ConsVioException("mValue", mValue);
        }
        base.Encode(buffer, elemName);
    }
}

}
