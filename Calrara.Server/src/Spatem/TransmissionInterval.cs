using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace Spatem
{
    /// <summary>
    /// Interval in the range 1 to 10000; the constants mark the two ends, 1 and 10000. Zero is
    /// rejected.
    /// </summary>
    public class TransmissionInterval : Asn1Integer, Asn1XerDecodeMethod
    {
        public const int oneMilliSecond = 1;
        public const int tenSeconds = 10000;

        /** See {@link Asn1Object#getAsnTypeName} */
        public string AsnTypeName
        {
            get
            {
                return "TransmissionInterval"; 
            }
        }


        static TransmissionInterval()
        {
	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public TransmissionInterval () : base () { }
        public TransmissionInterval (long value_) : base (value_) { }

        public override void Decode (Asn1PerDecodeBuffer buffer)
        { 
            // The range 1 to 10000 holds 10000 values, so PER stores value - 1 in 14 bits. These
            // bounds must match Encode.
            base.Decode (buffer, (long)1, (long)10000);
        }

        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            base.Encode (buffer, (long)1, (long)10000);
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

            // The XML text is parsed first and checked afterwards, so an out-of-range value throws
            // only after DecodeXER has set mValue.
            string _s = reader.ReadElementContentAsString();
            DecodeXER (_s,null); 

            /* Check constraint: mValue >= (long)1 and mValue <= (long)10000 */ 
            if (mValue < (long)1L || mValue > (long)10000)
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
            /* Check constraint: mValue >= (long)1 and mValue <= (long)10000 */ 
            if (mValue < (long)1L || mValue > (long)10000)
            {
                throw new Asn1ConsVioException ("mValue", mValue); 
            }
            base.Encode (buffer, elemName);
        }
    }
}
