/*
 * Represents an ASN.1 OID-IRI value as a character string and encodes and decodes it through the
 * UTF-8 string routines for BER, PER and OER buffers and streams. Each encoder works on a
 * whitespace-stripped local copy of mValue, so the stored string is left as it was. Decoders store
 * the decoded text unchanged. Explicit BER tagging uses the tag from GetTag, and the protected
 * constructors let a derived type supply another type code.
 */
using System;
using Com.Garlabex.Asn1.Runtime;

namespace Com.Garlabex.Asn1.Runtime
{
  /// <summary>
  /// Asn1OID_IRI class
  /// </summary>
    [Serializable]
  public class Asn1OID_IRI  :  Asn1CharString
  {

    protected Asn1OID_IRI(short typeCode) : base(typeCode)
    {
    }

    public Asn1OID_IRI() : base(Asn1Type.OID_IRI_TAG)
    {
    }

    protected Asn1OID_IRI(System.String data, short typeCode) : base(data, typeCode)
    {
    }

    public Asn1OID_IRI(System.String data)
      : base(data, Asn1Type.OID_IRI_TAG)
    {
    }
	
    /// <summary>
    /// Universal, primitive tag built on the OID-IRI type code; it is shared by every instance as
    /// the explicit BER tag.
    /// </summary>
    public static readonly Asn1Tag _TAG = new Asn1Tag(Asn1Tag.UNIV, Asn1Tag.PRIM, Asn1Type.OID_IRI_TAG);
    
    /// <summary>
    /// Virtual so a derived type can report its own number; the PER decoders store it in the
    /// buffer's TypeCode after reading the value.
    /// </summary>
    protected virtual short GetTagNumber()
    {
      return Asn1Type.OID_IRI_TAG;
    }

    protected virtual Asn1Tag GetTag()
    {
      return _TAG;
    }

    public override void Decode(Asn1BerDecodeBuffer buffer,
                                bool explicitTagging, int implicitLength)
    {
       // With implicit tagging no tag is passed, and implicitLength goes to the UTF-8 decoder
       // unchanged.
       Asn1Tag expectedTag = (explicitTagging) ? GetTag() : null;
       mValue = Asn1UTF8String.Decode(buffer, expectedTag, implicitLength);
    }
    public override int Encode(Asn1BerEncodeBuffer buffer,
                                bool explicitTagging)
    {
      // Only the local copy receives the stripped result, so mValue itself keeps any whitespace
      // after encoding.
      String value_copy = mValue;
      value_copy = Asn1Util.StripWhitespace(value_copy);

      Asn1Tag tag = (explicitTagging) ? GetTag() : null;
       return Asn1UTF8String.Encode(buffer, tag, value_copy);
    }
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
      mValue = Asn1UTF8String.DecodeUTF8(buffer);

      buffer.TypeCode = GetTagNumber();
    }

    public virtual void Decode(Asn1PerDecodeBuffer buffer, long lower, long upper)
    {
      mValue = Asn1UTF8String.DecodeUTF8(buffer);

      buffer.TypeCode = GetTagNumber();
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)
    {
      String value_copy = mValue;
      value_copy = Asn1Util.StripWhitespace(value_copy);
      Asn1UTF8String.Encode(buffer, value_copy);
    }

    public virtual void Encode (Asn1PerEncodeBuffer buffer, long lower, long upper)
    {
      String value_copy = mValue;
      value_copy = Asn1Util.StripWhitespace(value_copy);
      Asn1UTF8String.Encode(buffer,  value_copy);
    }

    public override void Decode(Asn1OerDecodeBuffer buffer)
    {
      mValue = Asn1UTF8String.DecodeUTF8(buffer);
    }

    public override void Encode(Asn1OerEncodeBuffer buffer)
    {
      String value_copy = mValue;
      value_copy = Asn1Util.StripWhitespace(value_copy);
      Asn1UTF8String.Encode(buffer, value_copy);
    }
    public override void Encode(Asn1BerOutputStream outs,
                                                bool explicitTagging)
    {
       String value_copy = mValue;
      value_copy = Asn1Util.StripWhitespace(value_copy);

      Asn1Tag tag = (explicitTagging) ? GetTag() : null;
       Asn1UTF8String.Encode(outs, tag, value_copy);
    }
    public override void Encode(Asn1PerOutputStream outs)
    {
      // Writes through the PER buffer overload into the stream's own buffer, and calls CheckSize
      // on the stream only once the whole value is in that buffer.
      Encode(outs.buffer);
      outs.CheckSize(false);
    }

    public void Encode(Asn1PerOutputStream outs, long lower, long upper)
    {
      Encode(outs.buffer, lower, upper);
			outs.CheckSize(false); 
    }
  }
}
