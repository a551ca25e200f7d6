using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace Spatem
{
    /// <summary>
    /// Duration in the range 0 to 86400; 0 is the named timeOfDetection. The bounds are shared by
    /// PER and XML.
    /// </summary>
    public class ValidityDuration : Asn1Integer, Asn1XerDecodeMethod
    {
        public const int timeOfDetection = 0;
        public const int oneSecondAfterDetection = 1;

        /** See {@link Asn1Object#getAsnTypeName} */
        public string AsnTypeName
        {
            get
            {
                return "ValidityDuration"; 
            }
        }


        static ValidityDuration()
        {
	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public ValidityDuration () : base () { }
        public ValidityDuration (long value_) : base (value_) { }

        public override void Decode (Asn1PerDecodeBuffer buffer)
        { 
            // The range 0 to 86400 holds 86401 values, which need 17 bits in PER. These bounds
            // must match Encode.
            base.Decode (buffer, (long)0, (long)86400);
        }

        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            base.Encode (buffer, (long)0, (long)86400);
        }


        /// <summary>Decodes an instance of this class from the specified XML decode buffer.</summary>
        ///
        /// <param name="reader">XML decode buffer to use.</param>
        public void DecodeDocument (System.Xml.XmlReader reader)
        {

            reader.Read();
            if(!reader.IsStartElement())
                throw new Asn1Exception("start tag expected");

            Decode(reader, false);
        }

        /** See {@link Asn1XerDecodeMethod#decode(XmlReader, bool)} */
        public void Decode (XmlReader reader, bool asGroup)
        {

            // The XML text is parsed, then checked against the 0 to 86400 range, and values above
            // 86400 throw.
            string _s = reader.ReadElementContentAsString();
            DecodeXER (_s,null); 

            /* Check constraint: mValue >= (long)0 and mValue <= (long)86400 */ 
            if (mValue < (long)0L || mValue > (long)86400)
            {
                throw new Asn1ConsVioException ("mValue", mValue); 
            }
        }

        /// <summary>Encodes this object using the specified XER encoder.</summary>
        ///
        /// <param name="buffer">XER encoder to use.</param>
        /// <param name="elemName">Element name to use; null if the default type name is to be uses.</param>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            /* Check constraint: mValue >= (long)0 and mValue <= (long)86400 */ 
            if (mValue < (long)0L || mValue > (long)86400)
            {
                throw new Asn1ConsVioException ("mValue", mValue); 
            }
            base.Encode (buffer, elemName);
        }
    }
}
