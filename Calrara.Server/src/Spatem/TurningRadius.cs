using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace Spatem
{
    /// <summary>
    /// Range 1 to 255, where 255 is the named unavailable value and 0 is not allowed.
    /// </summary>
    public class TurningRadius : Asn1Integer, Asn1XerDecodeMethod
    {
        public const int point4Meters = 1;
        public const int unavailable = 255;

        /** See {@link Asn1Object#getAsnTypeName} */
        public string AsnTypeName
        {
            get
            {
                return "TurningRadius"; 
            }
        }


        static TurningRadius()
        {
	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public TurningRadius () : base () { }
        public TurningRadius (long value_) : base (value_) { }

        public override void Decode (Asn1PerDecodeBuffer buffer)
        { 
            // The range 1 to 255 holds 255 values, so PER stores value - 1 in 8 bits. These bounds
            // must match Encode.
            base.Decode (buffer, (long)1, (long)255);
        }

        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            base.Encode (buffer, (long)1, (long)255);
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

            // The value is read as element text and then checked against the same 1 to 255 range
            // used for PER.
            string _s = reader.ReadElementContentAsString();
            DecodeXER (_s,null); 

            /* Check constraint: mValue >= (long)1 and mValue <= (long)255 */ 
            if (mValue < (long)1L || mValue > (long)255L)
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
            /* Check constraint: mValue >= (long)1 and mValue <= (long)255 */ 
            if (mValue < (long)1L || mValue > (long)255L)
            {
                throw new Asn1ConsVioException ("mValue", mValue); 
            }
            base.Encode (buffer, elemName);
        }
    }
}
