using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace Spatem
{
    /// <summary>
    /// Integer with a PER range of 0 to 4398046511104 - 1, that is 2^42 - 1, so a value needs 42
    /// bits in aligned or unaligned PER. Values outside the range are rejected on both XML encode
    /// and XML decode.
    /// </summary>
    public class TimestampIts : Asn1Integer, Asn1XerDecodeMethod
    {
        public const int utcStartOf2004 = 0;
        public const int oneMillisecAfterUTCStartOf2004 = 1;

        /** See {@link Asn1Object#getAsnTypeName} */
        public string AsnTypeName
        {
            get
            {
                return "TimestampIts"; 
            }
        }


        static TimestampIts()
        {
	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public TimestampIts () : base () { }
        public TimestampIts (long value_) : base (value_) { }

        public override void Decode (Asn1PerDecodeBuffer buffer)
        { 
            // The upper bound is 4398046511104 - 1 = 4398046511103; it must stay identical to the
            // Encode bound, or encoded data would not decode back.
            base.Decode (buffer, (long)0, (long)4398046511104L-1);
        }

        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            base.Encode (buffer, (long)0, (long)4398046511104L-1);
        }


        /// <summary>Decodes an instance of this class from the specified XML decode buffer.</summary>
        ///
        /// <param name="reader">XML decode buffer to use.</param>
        public void DecodeDocument (System.Xml.XmlReader reader)
        {

            reader.Read();
            if(!reader.IsStartElement())
                throw new Asn1Exception("start tag expected");

            // The reader is moved onto the first start tag first, because Decode reads the content
            // of the element the reader currently sits on.
            Decode(reader, false);
        }

        /** See {@link Asn1XerDecodeMethod#decode(XmlReader, bool)} */
        public void Decode (XmlReader reader, bool asGroup)
        {

            // The element text is read as a whole string, so an empty element yields an empty
            // string for DecodeXER to parse.
            string _s = reader.ReadElementContentAsString();
            DecodeXER (_s,null); 

            /* Check constraint: mValue >= (long)0 and mValue <= (long)4398046511104L-1 */ 
            if (mValue < (long)0L || mValue > (long)4398046511104L-1)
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
            /* Check constraint: mValue >= (long)0 and mValue <= (long)4398046511104L-1 */ 
            if (mValue < (long)0L || mValue > (long)4398046511104L-1)
            {
                throw new Asn1ConsVioException ("mValue", mValue); 
            }
            base.Encode (buffer, elemName);
        }
    }
}
