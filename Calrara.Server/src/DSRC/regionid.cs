/*
 * Holds RegionId, an ASN.1 INTEGER limited to 0..255. It is encoded and decoded in PER by passing
 * that range to the base class, and in XER as element text checked against the same range.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;


namespace DSRC
{
    public class RegionId : Asn1Integer,
                            Asn1XerDecodeMethod
    {
    
        /* [RtType=Asn1CompactedRootType] */

        /* [RtType=Asn1SimpleTypeWithContainedSubtypes] */
        public String AsnTypeName
        {
            get
            {
                return "RegionId";
            }
        }

        static RegionId(){
        
            Asn1Type._SetKey2(_DSRCValues._rtkey);
            
        }

        //<summary>Zero argument constructor.</summary>
        public RegionId()
        {
        }
        
        //<summary>Constructor taking initial value.</summary>
        public RegionId(long value_) : base(value_)
        {
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // Passes the range 0..255 to the base decoder, and Encode passes the same range.
            base.Decode(buffer, 0, 255);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, 0, 255);
        }

        public void DecodeDocument(XmlReader reader)
        {
            reader.Read(); /* read document -- find root element */
            if (!reader.IsStartElement())
                throw new Asn1Exception("start tag expected");
            Decode(reader, false);
        }

        public void Decode(XmlReader reader, bool asGroup)
        {
            String token;
            // ReadElementContentAsString takes the element's text and moves past its end tag.
            // DecodeXER parses that text and the range is checked afterwards, so "300" is parsed
            // and then throws Asn1ConsVioException.
            token = reader.ReadElementContentAsString();
            DecodeXER(token, null);
            if (mValue < 0 || mValue > 255)
                throw new Asn1ConsVioException("mValue", mValue);
        }

        public override void Encode(Asn1XerEncoder buffer, String elemName)
        {
            // The range is checked before anything is written, so an out-of-range value such as -1
            // emits no element.
            if (mValue < 0 || mValue > 255)
                throw new Asn1ConsVioException("mValue", mValue);
            base.Encode(buffer, elemName);
        }
    }
}
